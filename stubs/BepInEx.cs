// Stand-in for the BepInEx mod loader.
using BepInEx.Configuration;

namespace BepInEx
{
    public class PluginInfo
    {
        public string Location;
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        public ConfigFile Config = new();
        public PluginInfo Info => new() { Location = GetType().Assembly.Location };
    }

    public class BepInPlugin(string guid, string name, string version) : Attribute;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency(string guid, BepInDependency.DependencyFlags flags = 0) : Attribute
    {
        public enum DependencyFlags { SoftDependency = 2 }
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        public static Dictionary<string, PluginInfo> PluginInfos = new();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value;
    }

    public class ConfigFile
    {
        /// <summary>
        /// Always yields the default and ignores section, key and description, whereas BepInEx
        /// loads any value already saved in the config file.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new() { Value = defaultValue };
    }
}
