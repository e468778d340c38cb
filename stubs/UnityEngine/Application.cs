// Stand-in of the Unity engine (not Unity itself).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string dataPath;

        // A folder that exists; tests point it at a temporary one.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CardBattle");
                }
                return dataPath;
            }
            set
            {
                // Unity's persistentDataPath has no setter; here setting it creates the folder and
                // moves the prefs file.
                Directory.CreateDirectory(value);
                dataPath = value;
            }
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class JsonUtility
    {
        private static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Random
    {
        // Tests may replace it with a seeded one.
        public static System.Random Generator = new System.Random();

        // max excluded
        public static int Range(int min, int max)
        {
            return max <= min ? min : Generator.Next(min, max);
        }

        // max included
        public static float Range(float min, float max)
        {
            return min + (float)(Generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    /// <summary>
    /// Only G and W exist here, unlike Unity's full KeyCode set.
    /// </summary>
    public enum KeyCode
    {
        G,
        W
    }

    public static class Input
    {
        // True while the host holds the key.
        public static bool GetKey(KeyCode key)
        {
            return Engine.HeldKeys.Contains(key);
        }
    }
}
