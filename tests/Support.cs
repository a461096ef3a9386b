using System;
using System.IO;
using _myProject.Script._DataBase;
using Dranonor.Extensions.UnityEngine;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts on an empty engine and a save folder of its own, and leaves both clean.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "viewer-tests-" + Guid.NewGuid().ToString("N"));
        protected GameObject Root;
        private Host _host;

        protected EngineTest()
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = DataPath;
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        }

        protected static string Capture(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>Loads a scene of the player with the save data back at its defaults.</summary>
        protected void Load(string scene)
        {
            var save = MasterLoader.SaveData;
            var defaults = new SaveData();
            save.playBgmNo = defaults.playBgmNo;
            save.charaVolumeList = defaults.charaVolumeList;
            save.charaVoiceVolumeList = defaults.charaVoiceVolumeList;
            save.charaScaleList = defaults.charaScaleList;
            save.charaPostionList = defaults.charaPostionList;
            Root = Scenes.Load(scene);
            _host = new Host(Root);
        }

        /// <summary>Runs the player's commands and gives back what they printed.</summary>
        protected string Run(params string[] lines) => Capture(() =>
        {
            foreach (var line in lines) _host.Execute(line);
        });

        protected T Find<T>(string path)
        {
            var found = Root;
            foreach (var name in path.Split('/')) found = found.FindDeep(name, true);
            return found.GetComponent<T>();
        }

        /// <summary>A new object under an inactive root, activated once its fields are set.</summary>
        protected static GameObject Build(string name, out GameObject root)
        {
            root = new GameObject(name + "Root");
            root.SetActive(false);
            var built = new GameObject(name);
            built.transform.parent = root.transform;
            return built;
        }
    }
}
