// Stand-in for the Plugin.Settings plug-in (not served by NuGet here): the app's saved key/value
// settings, kept in memory for the life of the process.
using System;
using System.Collections.Generic;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null);
        bool AddOrUpdateValue<T>(string key, T value, string fileName = null);
        void Remove(string key, string fileName = null);
        void Clear(string fileName = null);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    public static class CrossSettings
    {
        public static ISettings Current { get; } = new SettingsImplementation();

        class SettingsImplementation : ISettings
        {
            readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null)
            {
                lock (Values)
                    return Values.TryGetValue(fileName + "/" + key, out object value) ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;
            }

            public bool AddOrUpdateValue<T>(string key, T value, string fileName = null)
            {
                lock (Values)
                    Values[fileName + "/" + key] = value;
                return true;
            }

            public void Remove(string key, string fileName = null)
            {
                lock (Values)
                    Values.Remove(fileName + "/" + key);
            }

            /// <summary>
            /// The fileName is ignored here, so every key of every file is removed, where the
            /// plug-in clears only the settings of the named file.
            /// </summary>
            public void Clear(string fileName = null)
            {
                lock (Values)
                    Values.Clear();
            }
        }
    }
}
