// Stand-in for the Unity engine's services (not Unity's code): Time, Input, Debug, PlayerPrefs,
// Application and the scene table that Application.LoadLevel reads, which the host fills.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, where Unity sends the message to its console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory; Save writes them to the file Engine.Reset was given.</summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store = new Store();
        private static string path;

        internal static void Open(string file)
        {
            path = file;
            store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
        }

        public static bool HasKey(string key) =>
            store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);

        public static int GetInt(string key) => store.Ints.GetValueOrDefault(key);
        public static float GetFloat(string key) => store.Floats.GetValueOrDefault(key);
        public static string GetString(string key) => store.Strings.GetValueOrDefault(key, "");

        public static void SetInt(string key, int value) => Set(store.Ints, key, value);
        public static void SetFloat(string key, float value) => Set(store.Floats, key, value);
        public static void SetString(string key, string value) => Set(store.Strings, key, value);

        private static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            store.Ints.Remove(key);
            store.Floats.Remove(key);
            store.Strings.Remove(key);
            values[key] = value;
        }

        public static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(store));
        }
    }

    public static class Application
    {
        public static string bundleIdentifier { get; set; }
        public static int loadedLevel { get; internal set; } = -1;
        public static event Action quitting;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => SceneManager.pending = index;
        public static void LoadLevel(string name) => SceneManager.pending = name;

        public static float GetStreamProgressForLevel(int levelIndex) => SceneManager.scenes.ContainsKey(levelIndex) ? 1 : 0;

        /// <summary>
        /// Only prints the address, where Unity opens it in the browser or the app that handles it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

        /// <summary>
        /// Prints and raises quitting but leaves the process running, where a Unity player shuts
        /// down.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("[quit]");
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The build's scene table: index, name and what builds the scene's objects.</summary>
    public static class SceneManager
    {
        internal static readonly SortedDictionary<int, (string name, Action build)> scenes =
            new SortedDictionary<int, (string name, Action build)>();
        internal static object pending;

        public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);

        internal static bool LoadPending()
        {
            if (pending == null) return false;
            int index = -1;
            foreach (var scene in scenes)
                if (scene.Key.Equals(pending) || scene.Value.name.Equals(pending)) index = scene.Key;
            pending = null;
            // A name or index missing from the table is dropped without a word, where Unity logs
            // an error.
            if (index < 0) return false;
            foreach (GameObject o in Engine.objects.ToArray())
                if (o.transform.parent == null && !o.kept) o.Destroy();
            Application.loadedLevel = index;
            Console.WriteLine("[scene " + index + "] " + scenes[index].name);
            int before = Engine.objects.Count;
            Engine.building = true;
            scenes[index].build();
            Engine.building = false;
            foreach (GameObject o in Engine.objects.GetRange(before, Engine.objects.Count - before))
                if (o.transform.parent == null) Engine.Refresh(o);
            return true;
        }
    }
}
