using System;
using System.Diagnostics;
using Drarovex.Interop.TagEditor;
using Garletor.ProjectApi;
using Garletor.Interop.ConfigurablePlugins;

namespace Garletor.Plugins.TagEditorPlugins
{
#if GARLETOR_BUILD
    internal class PluginInfo : IDisposable
#else
    public class PluginInfo : IDisposable
#endif
    {
        private static log4net.ILog     _log = log4net.LogManager.GetLogger(typeof(PluginInfo));
        
        private IPlugin     _tePlugin;
        private IProject    _project;
        private bool        _enabled;
        private bool        _isSupported;
        private bool        _isConfigurable;
        private bool        _hasConfigUi;
        private object      _instance;

        public PluginInfo(IPlugin tePlugin, IProject project)
            : this(tePlugin, project, tePlugin.IsActive)
        {
        }

        public PluginInfo(IPlugin tePlugin, IProject project, bool enabled)
        {
            _tePlugin = tePlugin;
            _project = project;
            _enabled = enabled;
            _log.Debug(_tePlugin.Name + ": " + _tePlugin.IsDotNetPlugin.ToString());
            if (_tePlugin.IsDotNetPlugin)
            {
                _instance = CreateDotNetInstance();
                _isSupported = true;
                IConfigurablePlugin plugin = _instance as IConfigurablePlugin;
                _isConfigurable = (plugin != null);
                _hasConfigUi = (plugin != null && plugin.HasConfigUi);
            }
            else
            {
                TagEditorVerificationPlugin plugin = new TagEditorVerificationPlugin(_project, _tePlugin);
                if (plugin.IsSupported)
                {
                    _instance = plugin;
                    _isSupported = plugin.IsSupported;
                    _isConfigurable = _isSupported && plugin.IsConfigurable;
                    _hasConfigUi = (_isConfigurable && plugin.HasConfigUi);
                }
                else
                {
                    plugin.Dispose();
                    _isSupported = false;
                    _isConfigurable = false;
                    _hasConfigUi = false;
                }
            }
        }

        private object CreateDotNetInstance()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(_tePlugin.DotNetAssemblyUri);
            if (assembly == null)
                throw new Exception("Failed to load assembly: " + _tePlugin.DotNetAssemblyUri);
            object plugin = assembly.CreateInstance(_tePlugin.DotNetTypeName);
            if (plugin == null)
                throw new Exception("Failed to create instance of type: " + _tePlugin.DotNetTypeName);
            return plugin;
        }

        public IProject Project
        {
            get { return _project; }
            set { _project = value; }
        }

        public string Name
        {
            get
            {
                if (_tePlugin == null)
                    return string.Empty;
                return _tePlugin.Name;
            }
        }

        public string Id
        {
            get
            {
                if (_tePlugin == null)
                    return string.Empty;
                return _tePlugin.PluginId;
            }
        }

        public bool IsConfigurable
        {
            get
            {
                return _isConfigurable;
            }
        }

        public bool HasConfigUi
        {
            get
            {
                return _hasConfigUi;
            }
        }

        public bool IsSupported
        {
            get
            {
                return _isSupported;
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public object CreateInstance()
        {
            if (_instance != null)
            {
                object instance = _instance;
                _instance = null;
                return instance;
            }
            else
            {
                if (_tePlugin.IsDotNetPlugin)
                {
                    return this.CreateDotNetInstance();
                }
                else
                {
                    return new TagEditorVerificationPlugin(_project, _tePlugin);
                }
            }
        }

        /// <summary>
        /// Should only be called if plugin already instantiated.
        /// </summary>
        internal object GetLastInstance()
        {
            if (_instance != null)
                return _instance;
            else
                return _instance = CreateInstance();
        }

        public void Dispose()
        {
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_tePlugin))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_tePlugin);
                }
                _tePlugin = null;
            }
            catch (Exception)
            {
                // just igore
            }

            if (_instance != null && _instance is IDisposable)
                ((IDisposable)_instance).Dispose();
            _instance = null;
        }
    }
}
