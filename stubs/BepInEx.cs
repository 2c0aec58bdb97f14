// Stand-in for the BepInEx mod loader (a host): the plug-in base class, its attributes, its log
// source and a config entry, as far as the plug-ins here use them.
using System;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// Named after the plug-in, as its BepInPlugin attribute gives it.
        /// </summary>
        protected Logging.ManualLogSource Logger { get; }

        protected BaseUnityPlugin()
        {
            Logger = new Logging.ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string Name { get; }

        /// <summary>
        /// Only the name is kept: the plug-in's log source is named after it.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency,
            SoftDependency
        }

        public string DependencyGUID { get; }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency)
        {
            this.DependencyGUID = DependencyGUID;
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }
    }
}

namespace BepInEx.Configuration
{
    /// <summary>
    /// A setting that the player may change at any time; readers see the change at their next read.
    /// </summary>
    public class ConfigEntry<T>
    {
        public T Value { get; set; }

        public ConfigEntry(T defaultValue)
        {
            Value = defaultValue;
        }
    }
}
