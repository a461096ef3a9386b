/*
 * Writes objects to JSON files and reads them back with DataContractJsonSerializer, so JSON keys
 * follow the DataMember names. Paths are either relative to the persistent data folder or used as
 * given.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using UnityEngine;

namespace Dranonor
{
    /// <summary>
    /// DataContract の名前で JSON に保存・読込する
    /// </summary>
    public static class NJsonSave
    {
        /// <summary>
        /// persistent が true のとき path は Application.persistentDataPath からの相対パス
        /// </summary>
        private static string FullPath(string path, bool persistent)
        {
            return persistent ? Path.Combine(Application.persistentDataPath, path) : path;
        }

        public static void SaveData<T>(string path, T data, bool persistent)
        {
            var fullPath = FullPath(path, persistent);
            // GetFullPath turns a bare name such as "audio.json" into a path with a folder, so
            // GetDirectoryName has a folder to create.
            NDirectory.SafeCreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fullPath)));
            // File.Create truncates an existing file, so each save replaces the whole content.
            using (var stream = File.Create(fullPath))
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, data);
            }
        }

        /// <summary>
        /// ファイルが無いときは null を返す
        /// </summary>
        public static T LoadData<T>(string path, bool persistent) where T : class
        {
            var fullPath = FullPath(path, persistent);
            // A missing file gives null and the caller picks a default; a file that fails to parse
            // lets the serializer's exception reach the caller.
            if (!File.Exists(fullPath)) return null;
            using (var stream = File.OpenRead(fullPath))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
