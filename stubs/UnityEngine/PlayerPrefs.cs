// Stand-in for Unity's PlayerPrefs: the saved keys live in a plain text file, one
// "key<TAB>i|s<TAB>value" a line, written on each change so that progress survives a restart.
// The file is PLAYERPREFS_PATH when that environment variable is set, else PlayerPrefs.txt in the
// working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, object> data;

        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

        static Dictionary<string, object> Data
        {
            get
            {
                if (loadedPath == path) return data;
                loadedPath = path;
                data = new Dictionary<string, object>();
                if (File.Exists(path))
                {
                    foreach (var fields in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
                        data[fields[0]] = fields[1] == "i" ? int.Parse(fields[2]) : fields[2];
                }
                return data;
            }
        }

        static void Save() =>
            File.WriteAllLines(path, Data.Select(pair => $"{pair.Key}\t{(pair.Value is int ? "i" : "s")}\t{pair.Value}"));

        public static int GetInt(string key, int defaultValue = 0) =>
            Data.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static string GetString(string key) => Data.TryGetValue(key, out var value) && value is string text ? text : "";

        public static void SetInt(string key, int value)
        {
            Data[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }
    }
}
