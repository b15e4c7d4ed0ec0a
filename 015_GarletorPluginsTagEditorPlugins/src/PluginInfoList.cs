/*
 * Builds a list of the plugins registered with the TagEditor plugin manager, keeping only those
 * whose PluginInfo reports IsSupported. When a project is given, enabled flags are restored from,
 * and saved to, the project's user-defined settings as XML. Without a project, Save pushes the
 * flags onto the TagEditor plugins' IsActive instead. Plugin configuration lives in a lazily
 * created settings store, loaded from the project or from the plugin manager's settings file. Each
 * time that store is built, or the target language changes, the termbase fields of one fixed
 * plugin are overwritten from the project. Callers construct, Load, adjust Enabled or
 * ShowConfigUi, Save, then Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using log4net;
using Garletor.Core.Globalization;
using Garletor.Interop.ConfigurablePlugins;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Drarovex.Interop.TagEditor;
using ExecutionEngine = Drarovex.Interop.TagEditor.ApplicationClass;

namespace Garletor.Plugins.TagEditorPlugins
{
    /// <summary>
    /// Delegate type for ErrorLoadingPlugin event
    /// </summary>
    public delegate void PluginErrorEventHandler(String name, Exception ex);

    /// <summary>
    /// List of OpenPluginFramework instances
    /// </summary>
    public class PluginInfoList : List<PluginInfo>, IDisposable
    {
        /// <summary>
        /// Project settings key to store plugin settings
        /// </summary>
        public const String PLUGINSETTINGS_SETTING = "VerificationPlugins.Settings";

        /// <summary>
        /// Project settings key to store plugin enabling settings
        /// </summary>
        public const String PLUGINLIST_SETTING = "VerificationPlugins.PluginList";

        /// <summary>
        /// Element and attribute names of the enabled-list XML that Save writes and Load reads
        /// back, e.g. &lt;VerificationPluginList&gt;&lt;Plugin id="..." name="..."
        /// enabled="True"/&gt;&lt;/VerificationPluginList&gt;.
        /// </summary>
        private const String PLUGINLIST_ELEMENT = "VerificationPluginList";
        private const String PLUGINLISTITEM_ELEMENT = "Plugin";
        private const String PLUGINID_ATTRIBUTE = "id";
        private const String PLUGINENABLED_ATTRIBUTE = "enabled";
        private const String PLUGINNAME_ATTRIBUTE = "name";

        #region Private data members

        private IServer _server;
        private IProject _project;
        /// <summary>
        /// May be null when no application was supplied; the TagEditor property then creates one on
        /// first use.
        /// </summary>
        private Drarovex.Interop.TagEditor.IApplication _tagEditor;
        /// <summary>
        /// Decides whether Dispose quits and releases the TagEditor application; all four
        /// constructors set it to false.
        /// </summary>
        private bool _tagEditorOwned;
        /// <summary>
        /// Stays null until PluginSettingsStore is first read, so the DefaultTargetLanguage setter
        /// only reapplies settings to a store that already exists.
        /// </summary>
        private IPluginSettingStore _lazyPluginSettingsStore;
        private FileTypes _lazyFileTypes;
        /// <summary>
        /// When this is not IsValid, the terminology settings fall back to the project's first
        /// target language.
        /// </summary>
        private Language _defaultTargetLanguage = new Language();

        #endregion
        #region Event handlers

        /// <summary>
        /// Raised by Load once for each registered plugin whose PluginInfo constructor throws; that
        /// plugin is then skipped.
        /// </summary>
        public event PluginErrorEventHandler ErrorLoadingPlugin;

        #endregion

        #region Construction

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="project">Project to use settings from</param>
        public PluginInfoList(IProject project)
        {
            // Reads project.Server first, so a null project throws here.
            _server = project.Server;
            _project = project;

            // Takes the shared server application; if it is null, the TagEditor property creates a
            // new one lazily.
            _tagEditor = TagEditorServer.Application;
            _tagEditorOwned = false;

        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="project">Project to use settings from</param>
        /// <param name="tagEditor">TagEditor to use</param>
        public PluginInfoList(IProject project, Drarovex.Interop.TagEditor.IApplication tagEditor)
        {
            _server = project.Server;
            _project = project;

            _tagEditor = tagEditor;
            _tagEditorOwned = false;
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="server">Server to use settings from</param>
        public PluginInfoList(IServer server)
        {
            _server = server;
            // With no project, Load skips the enabled-flag restore and Save updates TagEditor
            // directly. Settings come from the plugin manager's file, and no terminology settings
            // are applied.
            _project = null;

            _tagEditor = TagEditorServer.Application;
            _tagEditorOwned = false;
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="server">Server to use settings from</param>
        /// <param name="tagEditor">TagEditor to use instead of default one</param>
        public PluginInfoList(IServer server, Drarovex.Interop.TagEditor.IApplication tagEditor)
        {
            _server = server;
            _project = null;

            _tagEditor = tagEditor;
            _tagEditorOwned = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Find (DotNet) Open plugins (both enabled and disabled) and make instances for them
        /// </summary>
        /// <remarks>
        /// Open plugins store their type in TagEditor config file. If this doesn't happen in the future
        /// we can iterate GAC for assenblies that implement the correct interface.
        /// </remarks>
        public void Load()
        {
            // First: find installed Open plugins and create instances
            foreach (IPlugin tePlugin in TagEditor.PlugInManager.RegisteredPlugins)
            {
                // Starts as null so the catch block can skip to the next plugin without touching a
                // half-built instance.
                PluginInfo plugin = null;
                try
                {
                    _log.Debug("-- " + tePlugin.Name + ":");
                    _log.Debug(tePlugin.Name + ": " + tePlugin.PluginId);
                    _log.Debug(tePlugin.Name + ": " + tePlugin.IsDotNetPlugin);
                    _log.Debug(tePlugin.Name + ": " + tePlugin.IsActive);

                    plugin = new PluginInfo(tePlugin, _project);
                }
                catch (Exception ex)
                {
                    _log.Error(String.Format("Error loading plugin '{0}'.", tePlugin.Name), ex);

                    if (ErrorLoadingPlugin != null)
                    {
                        ErrorLoadingPlugin(tePlugin.Name, ex);
                    }
                    // One failing plugin does not stop the rest from loading.
                    continue;
                }

                // Unsupported plugins are disposed at once, so the list disposes in Dispose only
                // the instances it keeps.
                if (plugin.IsSupported)
                {
                    Add(plugin);
                }
                else
                {
                    plugin.Dispose();
                }
            }

            // Enabled flags are restored only from project settings; without a project they stay
            // as PluginInfo set them.
            if (_project != null)
            {
                // OK, now the plugin list must be recalled: which are active ?
                string settingsXml = _project.DefaultSettings.GetUserDefinedSettingsXml(PLUGINLIST_SETTING);
                if (settingsXml != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(settingsXml);

                    // For <VerificationPluginList><Plugin id="A"
                    // enabled="False"/></VerificationPluginList>, plugin A is disabled. A missing
                    // enabled attribute yields an empty string, which Convert.ToBoolean rejects
                    // with a FormatException.
                    foreach (XmlElement plugElement in doc.SelectNodes(String.Format("/{0}/{1}", PLUGINLIST_ELEMENT, PLUGINLISTITEM_ELEMENT)))
                    {
                        String pluginID = plugElement.GetAttribute(PLUGINID_ATTRIBUTE);
                        bool pluginEnabled = Convert.ToBoolean(plugElement.GetAttribute(PLUGINENABLED_ATTRIBUTE));

                        PluginInfo plugin = this[pluginID];
                        // Ids stored in settings that match no loaded plugin are ignored.
                        if (plugin != null)
                        {
                            plugin.Enabled = pluginEnabled;
                        }
                    }
                }
            }
        }

        #endregion

        public Language DefaultTargetLanguage 
        {
            set 
            {
                // Re-running the well-known settings on an existing store updates its termbase
                // target index for the new language. A store not yet built picks the language up
                // when it is created.
                _defaultTargetLanguage = value;
            
                if (_lazyPluginSettingsStore != null)
                {
                    ApplyWellknownSettings(_lazyPluginSettingsStore);
                }
            } 
            get 
            {
                return _defaultTargetLanguage;
            } 
        }

        #region Lazy members

        private Drarovex.Interop.TagEditor.IApplication TagEditor
        {
            get
            {
                // Also reached after Dispose has cleared the reference, in which case a fresh
                // ExecutionEngine is started.
                if (_tagEditor == null)
                {
                    _tagEditor = new ExecutionEngine();
                }
                return _tagEditor;
            }
        }
        /// <summary>
        /// Access the OpenPluginFramework instances by id
        /// </summary>
        public PluginInfo this[string pluginId]
        {
            get
            {
                // Linear search with ordinal string equality; returns the first match, or null
                // when none has the id.
                foreach (PluginInfo plugin in this)
                {
                    if (plugin.Id == pluginId)
                    {
                        return plugin;
                    }
                }

                return null;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public bool ShowConfigUi(PluginInfo plugin, Control parent)
        {
            // A fresh instance is created per call and disposed by the using block if it
            // implements IDisposable; a null instance is allowed by using.
            object openPluginFactory = plugin.CreateInstance();
            using (openPluginFactory as IDisposable)
            {
                if (openPluginFactory == null)
                {
                    return false;
                }

                IConfigurablePlugin configurablePlugin = openPluginFactory as IConfigurablePlugin;
                if (configurablePlugin == null)
                {
                    return false;
                }

                // Reading PluginSettingsStore here may build and load the store. The plugin gets
                // its own section of it plus the known file types before the dialog opens.
                configurablePlugin.UseSettings(PluginSettingsStore.GetPluginSettings(configurablePlugin), FileTypes);

                // The parent window handle is narrowed to a 32-bit int; only a true result from
                // the dialog leads to saving.
                if (configurablePlugin.ShowConfigUi(parent.Handle.ToInt32()))
                {
                    if (_project != null)
                    {
                        // The whole store's XML is written, so all plugins' settings are saved,
                        // not only this one's.
                        _project.DefaultSettings.SetUserDefinedSettingsXml(PLUGINSETTINGS_SETTING, PluginSettingsStore.SettingsXml);
                        return true;
                    }
                    else
                    {
                        // Without a project the settings go to the plugin manager's file, and
                        // control falls through to return false.
                        PluginSettingsStore.SaveSettingsFile(TagEditor.PlugInManager.SettingsFilePath);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Manager for plugin (i.e. configurtion) settings
        /// </summary>
        public IPluginSettingStore PluginSettingsStore
        {
            get
            {
                if (_lazyPluginSettingsStore == null)
                {
                    // A new store starts empty; it is filled from project XML or from the settings
                    // file when either exists.
                    _lazyPluginSettingsStore = new PluginSettingStore();

                    if (_project != null)
                    {
                        string settingsXml = _project.DefaultSettings.GetUserDefinedSettingsXml(PLUGINSETTINGS_SETTING);
                        if (settingsXml != null)
                        {
                            _lazyPluginSettingsStore.SettingsXml = settingsXml;
                        }
                    }
                    else
                    {
                        // A missing settings file leaves the store empty rather than failing.
                        if (File.Exists(TagEditor.PlugInManager.SettingsFilePath))
                        {
                            _lazyPluginSettingsStore.LoadSettingsFile(TagEditor.PlugInManager.SettingsFilePath);
                        }
                    }
                    // Applied after loading so the project-derived termbase fields override
                    // whatever was stored.
                    ApplyWellknownSettings(_lazyPluginSettingsStore);
                }
                return _lazyPluginSettingsStore;
            }
        }

        public FileTypes FileTypes
        {
            get
            {
                if (_lazyFileTypes == null)
                {
                    // Uses the project's known file types when a project is set, otherwise the
                    // server's; cached for the life of this list.
                    _lazyFileTypes = new FileTypes(_project != null ? _project.KnownFileTypes : _server.KnownFileTypes);
                }

                return _lazyFileTypes;
            }
        }

        #endregion

        #region Public methods
        public void Save()
        {
            if (_project != null)
            {
                // Serialises every plugin in list order, including disabled ones, so Load can
                // restore each flag.
                StringWriter settingsWriter = new StringWriter();

                XmlTextWriter writer = new XmlTextWriter(settingsWriter);
                writer.WriteStartDocument();
                writer.WriteStartElement(PLUGINLIST_ELEMENT);

                foreach (PluginInfo plugin in this)
                {
                    writer.WriteStartElement(PLUGINLISTITEM_ELEMENT);
                    writer.WriteAttributeString(PLUGINID_ATTRIBUTE, plugin.Id);
                    writer.WriteAttributeString(PLUGINNAME_ATTRIBUTE, plugin.Name);
                    // bool.ToString gives "True" or "False", which Convert.ToBoolean in Load reads
                    // back; the name attribute is written but Load does not read it.
                    writer.WriteAttributeString(PLUGINENABLED_ATTRIBUTE, plugin.Enabled.ToString());
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Flush pushes buffered output into the StringWriter before its text is taken.
                writer.Flush();

                _project.DefaultSettings.SetUserDefinedSettingsXml(PLUGINLIST_SETTING, settingsWriter.ToString());
            }
            else
            {
                // Without a project nothing is persisted here; the flags are applied directly to
                // TagEditor's registered plugins.
                UpdateActiveTagEditorPlugins();
            }
        }

        /// <summary>
        /// Copies each listed plugin's Enabled onto the matching registered TagEditor plugin;
        /// registered plugins with no PluginInfo in the list keep their IsActive.
        /// </summary>
        public void UpdateActiveTagEditorPlugins()
        {
            foreach (IPlugin tePlugin in TagEditor.PlugInManager.RegisteredPlugins)
            {
                PluginInfo plugin = this[tePlugin.PluginId];
                if (plugin != null)
                {
                    tePlugin.IsActive = plugin.Enabled;
                }
            }

            // With a project, the manager's settings file path is cleared and its store loaded
            // from project XML, then termbase fields are reapplied. Save does not call this when a
            // project is set.
            if (_project != null)
            {
                TagEditor.PlugInManager.SettingsFilePath = string.Empty;
                TagEditor.PlugInManager.SettingStore.SettingsXml = _project.DefaultSettings.GetUserDefinedSettingsXml(PLUGINSETTINGS_SETTING);
                ApplyWellknownSettings(TagEditor.PlugInManager.SettingStore);
            }
        }

        public void Dispose()
        {
            #region Release COM references
            // Each kept PluginInfo is disposed, then Clear removes them so the list holds no
            // disposed items.
            foreach (PluginInfo plugin in this)
            {
                plugin.Dispose();
            }
            Clear();

            // Only an owned application is quit and has its COM reference released.
            if (_tagEditorOwned)
            {
                _tagEditor.Quit();
                if (System.Runtime.InteropServices.Marshal.IsComObject(_tagEditor))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_tagEditor);
                }
                _tagEditor = null;
            }
            // The reference is dropped in every case, so later TagEditor access starts a new
            // application.
            _tagEditor = null;
            #endregion
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Single entry point for settings forced onto a store; at present it only covers the
        /// terminology verifier.
        /// </summary>
        private void ApplyWellknownSettings(IPluginSettingStore store)
        {
            ApplyWellknownTerminologyVerifierSettings(store);
        }

        private void ApplyWellknownTerminologyVerifierSettings(IPluginSettingStore store)
        {
            // Termbase data comes from the project, so with no project the store is left
            // unchanged.
            if (_project == null)
                return;

            Language lng = DefaultTargetLanguage.IsValid ? DefaultTargetLanguage : _project.TargetLanguages[0];
            // Returns null unless a plugin with this id is in the list and enabled.
            IConfigurablePlugin plugin = GetConfigurablePluginById("{17AC3640-74BC-4C6A-AAAA-73A5CB200534}");
            // Needs a master termbase with indexes for both the source language and the chosen
            // target language; otherwise the store is left unchanged.
            if (plugin != null && _project.MasterTermbase != null &&
                _project.MasterTermbaseIndexes.ContainsKey(_project.SourceLanguage) &&
                _project.MasterTermbaseIndexes.ContainsKey(lng))
            {
                var psettings = store.GetPluginSettings(plugin);
                // The plugin's whole configuration is held as one XML string under the key "all".
                string vsettings = psettings.GetValue("all");

                if (vsettings == null)
                {
                    // Default configuration used when none is stored; its four termbase fields are
                    // empty and filled in below.
                    vsettings = "<PlugInSettings>" +
@"                        <TermbaseSettings>
                            <Descriptor></Descriptor>
                            <TermbaseName></TermbaseName>
                            <SourceIndex></SourceIndex>
                            <TargetIndex></TargetIndex>
                        </TermbaseSettings>
                        <TuningSettings>
                            <MinMatchValue>70</MinMatchValue>
                            <SearchDepth>20</SearchDepth>
                        </TuningSettings>
                        <ExclusionSettings>
                            <ExcludeXtranslatedSegments>1</ExcludeXtranslatedSegments>
                            <ExcludeExactMatches>0</ExcludeExactMatches>
                            <ExcludeFuzzyMatches>0</ExcludeFuzzyMatches>
                            <ExcludeMatchValue>0</ExcludeMatchValue>
                        </ExclusionSettings>
                        <VerificationSettings>
                            <CheckSuspects>1</CheckSuspects>
                            <CheckOrphans>0</CheckOrphans>
                            <CheckForbiddens>0</CheckForbiddens>
                            <ForbiddenFieldLabel>Status</ForbiddenFieldLabel>
                            <ForbiddenValues>&gt;&gt;</ForbiddenValues>
                        </VerificationSettings>
                        <LogSettings>
                            <KeepLogFile>0</KeepLogFile>
                        </LogSettings>
                    </PlugInSettings>";
                }

                string descriptor = TipDescriptor.CreateTipDescriptor(_project, lng, false);
                string name = _project.MasterTermbase.Name;
                string srcIdx = _project.MasterTermbaseIndexes[_project.SourceLanguage];
                string trgIdx = _project.MasterTermbaseIndexes[lng];

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(vsettings);

                // The stored XML must contain these four elements under
                // /PlugInSettings/TermbaseSettings; if one is missing, SelectSingleNode returns
                // null and the assignment throws.
                XmlNode node = xmlDoc.SelectSingleNode("/PlugInSettings/TermbaseSettings/Descriptor");
                node.InnerText = descriptor;
                node = xmlDoc.SelectSingleNode("/PlugInSettings/TermbaseSettings/TermbaseName");
                node.InnerText = name;
                node = xmlDoc.SelectSingleNode("/PlugInSettings/TermbaseSettings/SourceIndex");
                node.InnerText = srcIdx;
                node = xmlDoc.SelectSingleNode("/PlugInSettings/TermbaseSettings/TargetIndex");
                node.InnerText = trgIdx;

                // Only the termbase fields change; the tuning, exclusion, verification and log
                // sections keep their stored values.
                vsettings = xmlDoc.OuterXml;
                psettings.SetValue("all", vsettings);
            }
        }

        private IConfigurablePlugin GetConfigurablePluginById(string id)
        {
            foreach (PluginInfo plugin in this)
            {
                if (plugin.Id == id && plugin.Enabled)
                {
                    // Uses the plugin's last created instance rather than creating a new one; a
                    // non-configurable instance gives null.
                    object verifierPlugin = plugin.GetLastInstance();
                    return verifierPlugin as IConfigurablePlugin;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Shared by all instances; Load writes plugin details at debug level and load failures at
        /// error level.
        /// </summary>
        private static ILog _log = LogManager.GetLogger(typeof(PluginInfoList));
    }
}
