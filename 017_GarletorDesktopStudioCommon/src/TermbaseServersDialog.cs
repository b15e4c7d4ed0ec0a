/*
 * Supplies the termbase details that ServerListDialog needs: the column title, the server array
 * from ServerManager.Application, the delete question, the removal call and the help topic.
 */
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Lists the application's termbase servers.
	/// </summary>
	public class TermbaseServersDialog : ServerListDialog<ITermbaseServer>
	{
		protected override string ServerColumnName
		{
			get { return StringResources.TermbaseServersDialog_ServerColumn; }
		}

		protected override ITermbaseServer[] Servers
		{
			get { return ServerManager.Application.TermbaseServers; }
		}

		protected override bool ShowAddEditDialog( ITermbaseServer server )
		{
			using ( AddEditTermbaseServerDialog dlg = new AddEditTermbaseServerDialog() )
			{
				// A null server opens the editor in add mode; otherwise the given server is
				// edited. Returns true only when the user confirms with OK.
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
			get { return StringResources.TermbaseServersDialog_Questions_ReallyDeleteServer; }
		}

		protected override void RemoveServer( ITermbaseServer server )
		{
			ServerManager.Application.RemoveTermbaseServer( server );
		}

		protected override uint HelpId
		{
			get { return Help.HIDD_TERMBASE_SERVERS; }
		}
	}
}
