// Stand-in for the tag editor's verification plug-in manager (Drarovex.Interop.TagEditor.PlugInManager
// of the native COM server). It registers the program's own .NET verification plug-ins that are
// installed beside it, takes further .NET registrations, keeps whether each plug-in is active in the
// current user's registry, and keeps the plug-ins' settings in a settings store that is loaded from
// and saved to SettingsFilePath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Garletor.Interop.ConfigurablePlugins;
using Microsoft.Win32;

namespace Drarovex.Interop.TagEditor
{
    internal sealed class PluginManager : PlugInManager
    {
        private const string VerificationCategoryId = "{8AC3B6B0-B698-11d5-8911-00B0D0777F8B}";

        /// <summary>
        /// The program's verification plug-ins: id, name, assembly and type.
        /// </summary>
        private static readonly string[][] InstalledPlugins =
        {
            new[] { "{F8554967-6104-4FFD-8DA4-B38BF1B06076}", "Generic Tag Verifier",
                "Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier",
                "Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier.Verifier" },
            new[] { "{FB5A9718-BE1C-4823-8B0D-28412F3C89BC}", "XML Validator",
                "Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator",
                "Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator.Validator" },
        };

        private readonly ApplicationClass _application;
        private readonly PluginList _plugins;
        private readonly IPluginSettingStore _settingStore = new PluginSettingStore();

        public PluginManager(ApplicationClass application)
        {
            _application = application;
            _plugins = new PluginList(application);
            SettingsFilePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Path.Combine("TagEditor", "PlugInSettings.xml"));

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string[] plugin in InstalledPlugins)
            {
                string assembly = Path.Combine(folder, plugin[2] + ".dll");
                if (File.Exists(assembly))
                {
                    RegisterDotNetVerificationPlugin(plugin[0], plugin[1], assembly, plugin[3]);
                }
            }
        }

        public Plugins RegisteredPlugins
        {
            get { return _plugins; }
        }

        public string SettingsFilePath { get; set; }

        public IPluginSettingStore SettingStore
        {
            get { return _settingStore; }
        }

        /// <summary>
        /// Reads the settings file when there is one; the store is left as it is otherwise.
        /// </summary>
        public void LoadSettingsFile()
        {
            if (!String.IsNullOrEmpty(SettingsFilePath) && File.Exists(SettingsFilePath))
            {
                _settingStore.LoadSettingsFile(SettingsFilePath);
            }
        }

        public void SaveSettingsFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SettingsFilePath)));
            _settingStore.SaveSettingsFile(SettingsFilePath);
        }

        /// <summary>
        /// Registers a .NET plug-in, or returns the one already registered under that id.
        /// </summary>
        public PlugIn RegisterDotNetVerificationPlugin(string PluginId, string PluginName, string AssemblyName, string TypeName)
        {
            PlugIn plugin = _plugins[PluginId];
            if (plugin == null)
            {
                plugin = new RegisteredPlugin(_application, PluginId, PluginName, VerificationCategoryId, AssemblyName, TypeName);
                _plugins.Add(plugin);
            }
            return plugin;
        }

        public void UnregisterPlugin(PlugIn PlugIn)
        {
            _plugins.Remove(PlugIn);
        }
    }

    internal sealed class PluginList : Plugins
    {
        private readonly Application _application;
        private readonly List<PlugIn> _plugins = new List<PlugIn>();

        public PluginList(Application application)
        {
            _application = application;
        }

        /// <summary>
        /// Index is a 1-based position or a plug-in id.
        /// </summary>
        public IPlugin this[object Index]
        {
            get
            {
                string id = Index as string;
                if (id == null)
                {
                    return _plugins[Convert.ToInt32(Index) - 1];
                }
                return _plugins.Find(p => String.Equals(p.PluginId, id, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal PlugIn this[string id]
        {
            get { return (PlugIn)this[(object)id]; }
        }

        public int Count
        {
            get { return _plugins.Count; }
        }

        public Application Application
        {
            get { return _application; }
        }

        public IEnumerator GetEnumerator()
        {
            return _plugins.GetEnumerator();
        }

        internal void Add(PlugIn plugin)
        {
            _plugins.Add(plugin);
        }

        internal void Remove(PlugIn plugin)
        {
            _plugins.Remove(plugin);
        }
    }

    /// <summary>
    /// A registered .NET plug-in; it is active until it is switched off, which the current user's
    /// registry keeps from one run to the next.
    /// </summary>
    internal sealed class RegisteredPlugin : PlugIn
    {
        private const string PluginsKey = "Software\\Drarovex\\TagEditor\\PlugIns\\";
        private const string ActiveValue = "Active";

        private readonly Application _application;

        public RegisteredPlugin(Application application, string id, string name, string categoryId, string assemblyUri, string typeName)
        {
            _application = application;
            PluginId = id;
            Name = name;
            CategoryId = categoryId;
            DotNetAssemblyUri = assemblyUri;
            DotNetTypeName = typeName;
        }

        public Application Application
        {
            get { return _application; }
        }

        public bool IsActive
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PluginsKey + PluginId))
                {
                    return key == null || Convert.ToInt32(key.GetValue(ActiveValue, 1)) != 0;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PluginsKey + PluginId))
                {
                    key.SetValue(ActiveValue, value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
        }
        public string PluginId { get; private set; }
        public string Name { get; private set; }
        public string CategoryId { get; private set; }

        public string CategoryName
        {
            get { return "Verification"; }
        }

        public bool IsDotNetPlugin
        {
            get { return true; }
        }

        public string DotNetAssemblyUri { get; private set; }
        public string DotNetTypeName { get; private set; }
    }
}
