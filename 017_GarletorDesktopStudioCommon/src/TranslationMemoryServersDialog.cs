using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Lists the application's translation memory servers.
	/// </summary>
	public class TranslationMemoryServersDialog : ServerListDialog<ITranslationMemoryServer>
	{
		protected override string ServerColumnName
		{
			get { return StringResources.TranslationMemoryServersDialog_ServerColumn; }
		}

		protected override ITranslationMemoryServer[] Servers
		{
			get { return ServerManager.Application.TranslationMemoryServers; }
		}

		protected override bool ShowAddEditDialog( ITranslationMemoryServer server )
		{
			using ( AddEditTranslationMemoryServerDialog dlg = new AddEditTranslationMemoryServerDialog() )
			{
				// A null server means adding a new one; otherwise the given server is edited.
				dlg.AddServer = server == null;
				if ( server != null )
				{
					dlg.Server = server;
				}
				return dlg.ShowDialog( this ) == DialogResult.OK;
			}
		}

		protected override string ReallyDeleteServerQuestion
		{
			get { return StringResources.TranslationMemoryServersDialog_Questions_ReallyDeleteServer; }
		}

		protected override void RemoveServer( ITranslationMemoryServer server )
		{
			// Removes the server from the application's list, not only from this dialog.
			ServerManager.Application.RemoveTranslationMemoryServer( server );
		}

		protected override uint HelpId
		{
			get { return 2036u; }
		}
	}
}
