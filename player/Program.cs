using System;
using System.IO;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Loads the named scene, then reads one command a line from standard input until quit or its end.
    /// </summary>
    public static class Program
    {
        public const string DataFolderSetting = "MOTION_VIEWER_DATA";

        public static int Main(string[] args)
        {
            Application.persistentDataPath = Environment.GetEnvironmentVariable(DataFolderSetting)
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MotionViewer");
            Screen.SetResolution(1920, 1080, true);
            var root = Scenes.Load(args.Length > 0 ? args[0] : "Main");
            if (root == null)
            {
                Console.Error.WriteLine("usage: player [Main|Title]");
                return 1;
            }
            var host = new Host(root);
            string line;
            while ((line = Console.ReadLine()) != null && host.Execute(line))
            {
            }
            return 0;
        }
    }
}
