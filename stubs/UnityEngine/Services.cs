// Stand-in for the Unity engine (UnityEngine): logging, input, saved settings, randomness, maths,
// bundled resources and audio sources (which keep time but make no sound).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error, Log, Exception }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Write(exception, LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            string text = type == LogType.Log ? Convert.ToString(message) : type + ": " + message;
            Console.WriteLine(text);
            Application.logMessageReceived?.Invoke(Convert.ToString(message), string.Empty, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static LogCallback logMessageReceived;
    }

    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape }

    public static class Input
    {
        /// <summary>
        /// True during the frame in which the host pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process. As in Unity, a key holds one type of value and
    /// reading it as another type gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min, included, to max, left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// Reads a bundled resource from the Resources folder beside the program, as Unity reads one
    /// from Assets/Resources.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file))
            {
                return null;
            }
            return new TextAsset(File.ReadAllText(file)) as T;
        }
    }

    /// <summary>
    /// Keeps the time a sound starts; it plays for clipLength seconds of game time, or until
    /// stopped where it loops. There is no sound data, so the host gives the length of its clip.
    /// </summary>
    public class AudioSource : Behaviour
    {
        float startTime = float.NaN;

        public bool loop;
        public float clipLength = 1;

        public bool isPlaying
        {
            get { return Time.time + 0.0001f >= startTime && (loop || Time.time < startTime + clipLength); }
        }

        public void Play()
        {
            startTime = Time.time;
        }

        public void PlayDelayed(float delay)
        {
            startTime = Time.time + delay;
        }

        public void Stop()
        {
            startTime = float.NaN;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Replaces the loaded scene at the end of the frame; an unknown name is logged as an
        /// error and nothing loads.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
        }

        internal static void RaiseSceneLoaded(string sceneName)
        {
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
