using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using Drarovex.Translation.Verification.VerificationPlugInInterfaces;
using Drarovex.Interop.TagEditor;
using Drarovex.Interop.MessageCollection;
using Garletor.Interop.ConfigurablePlugins;
using Garletor.ProjectApi;

namespace Garletor.Plugins.TagEditorPlugins
{
#if GARLETOR_BUILD
    internal class TagEditorVerificationPlugin : Drarovex.Translation.Verification.VerificationPlugInInterfaces.IVerificationPlugIn, IConfigurablePlugin, ITargetVerificationPlugin, IDisposable
#else
    public class TagEditorVerificationPlugin : Drarovex.Translation.Verification.VerificationPlugInInterfaces.IVerificationPlugIn, IConfigurablePlugin, ITargetVerificationPlugin, IDisposable
#endif
    {
        private IProject _project;
        private IPlugin _tePlugin;
        private bool _disposed;
        private static readonly Guid ComponentCategoryID = new Guid("{8AC3B6B0-B698-11d5-8911-00B0D0777F8B}");
        private Guid _clsid;
        private IConfigurablePlugin _confPlugin;
        private ITeamworksVerificationPlugin _twPlugin;
        private ITargetVerificationPlugin _targetPlugin;

        /// <summary>
        /// Convenience helper function: Try to dispose a given object, and ignore all exceptions
        /// that might occur.
        /// </summary>
        /// <param name="o"></param>
        private static void TryDisposeObject(object o)
        {
            try
            {
                if (o is IDisposable)
                {
                    ((IDisposable)o).Dispose();
                }
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Create a new instance of this class which delegateds to
        /// the com-based object of the specified plug-in.
        /// </summary>
        /// <param name="project">Project information used to construct file-type specific context to be
        /// passed to the plug-in when it is asked to verify the file.  Can be null in which case only
        /// limited context will be passed.</param>
        /// <param name="tePlugin">The plug-in whose com object we will delegate to.</param>
        public TagEditorVerificationPlugin(IProject project, IPlugin tePlugin)
        {
            _project = project;
            _tePlugin = tePlugin;

            _clsid = new Guid(tePlugin.PluginId);
            object comObject = Activator.CreateInstance(Type.GetTypeFromCLSID(_clsid));
            _confPlugin = comObject as IConfigurablePlugin;
            _twPlugin = comObject as ITeamworksVerificationPlugin;
            _targetPlugin = comObject as ITargetVerificationPlugin;
        }

        // This destructor will run only if the Dispose method
        // does not get called.
        ~TagEditorVerificationPlugin()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose all managed resources.
                    TryDisposeObject(_confPlugin);
                    _confPlugin = null;
                    _twPlugin = null;
                }
            }
            _disposed = true;
        }

        public Guid CLSID
        {
            get
            {
                return _clsid;
            }
        }

        public bool IsSupported
        {
            get
            {
                return (_twPlugin != null);
            }
        }

        public bool IsConfigurable
        {
            get
            {
                return (_confPlugin != null);
            }
        }

        public string Name
        {
            get 
            {
                return _tePlugin.Name;
            }
        }

        public object WrappedComObject
        {
            get
            {
                return _confPlugin;
            }
        }

        #region IVerificationPlugIn Members

        public bool IsFileSupported(string bilingualFilePath, string targetFilePath, string sourceFilePath)
        {
            if (!IsSupported)
                throw new InvalidOperationException();

            string file = GetVerifiableFile(bilingualFilePath, sourceFilePath);
            return _twPlugin.IsFileSupported(file, targetFilePath, sourceFilePath);
        }

        public IMessages Verify(string bilingualFilePath, string targetFilePath, string sourceFilePath)
        {
            if (!IsSupported)
                throw new InvalidOperationException();

            IMessages messages = new MessagesClass();
            string file = GetVerifiableFile(bilingualFilePath, sourceFilePath);
            _twPlugin.Verify(file, targetFilePath, sourceFilePath, messages as Messages);
            return messages;
        }

        private string GetVerifiableFile(string bilingualFilePath, string sourceFilePath)
        {
            string ttxFile = bilingualFilePath;
            bool isDTP = false;
            if (_project != null)
            {
                if (!File.Exists(ttxFile + ".ttx"))
                {
                    foreach (Garletor.Core.Globalization.Language lang in _project.TargetLanguages)
                    {
                        ITranslatableFile transFile = _project.GetTranslatableFile(Path.GetFileName(sourceFilePath), lang);
                        if (transFile.IsITD)
                        {
                            isDTP = true;
                            break;
                        }
                    }
                }
                else
                {
                    isDTP = true;
                }
            }
            if (isDTP && _tePlugin != null)
            {
                ttxFile += ".ttx";
                if (!File.Exists(ttxFile))
                {
                    Document document = _tePlugin.Application.Documents.Open(bilingualFilePath, null);
                    try
                    {
                        _tePlugin.Application.ActiveDocument.SaveTtxCopyAs(ttxFile);
                    }
                    finally
                    {
                        document.Close(false);
                    }
                }
            }
            return ttxFile;
        }

        #endregion

        #region IConfigurablePlugin Members

        public System.String Guid
        {
            get
            {
                if (_confPlugin == null)
                    return null;
                return _confPlugin.Guid;
            }
        }

        public bool ShowConfigUi(int ParentHwnd)
        {
            if (!IsSupported || !IsConfigurable)
                throw new InvalidOperationException();

            return (_confPlugin != null && _confPlugin.ShowConfigUi(ParentHwnd));
        }

        public void UseSettings(PluginSettings Settings, Garletor.Interop.ConfigurablePlugins.FileTypes Filters)
        {
            if (!IsSupported || !IsConfigurable)
                throw new InvalidOperationException();

            if (_confPlugin != null)
                _confPlugin.UseSettings(Settings, Filters);
        }

        public bool HasConfigUi
        {
            get
            {
                if (!IsSupported || !IsConfigurable)
                    return false;

                return (_confPlugin != null && _confPlugin.HasConfigUi);
            }
        }

        #endregion

        #region ITargetVerificationPlugin Members

        public bool IsTargetPlugin
        {
            get 
            {
                return (_targetPlugin != null);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
