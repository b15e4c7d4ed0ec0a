using Drarovex.Interop.TagEditor;
using System.Collections.Generic;

namespace Garletor.Plugins.TagEditorPlugins
{
#if GARLETOR_BUILD
    internal class TagEditorPluginListState
#else
    public class TagEditorPluginListState
#endif
    {
		IApplication                   _tagEditor;
		Dictionary<string, IPlugin>    _activePluginsBackup;
        
        public TagEditorPluginListState(IApplication tagEditor)
        {
            _tagEditor = tagEditor;
			_activePluginsBackup = new Dictionary<string, IPlugin>();

			IPlugins plugins = _tagEditor.PlugInManager.RegisteredPlugins;
			foreach (IPlugin plugin in plugins)
			{
				if (plugin.IsActive)
					_activePluginsBackup[plugin.PluginId] = plugin;
			}
        }

		public void RestoreActivePlugins()
		{
			IPlugins plugins = _tagEditor.PlugInManager.RegisteredPlugins;
			foreach (IPlugin plugin in plugins)
			{
				plugin.IsActive = _activePluginsBackup.ContainsKey(plugin.PluginId);
			}
		}
    }
}
