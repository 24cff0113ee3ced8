// Stand-in for the game engine's PlayerPrefs (the engine is not rebuilt): whole numbers by key, kept
// in memory; Save writes them to PlayerPrefs.txt in the working folder, read back at the next start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string FilePath => Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();

        public static void Save() => File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int split = line.LastIndexOf('=');
                if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
            }
        }
    }
}
