using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Lists one kind of the application's servers (termbase or translation memory servers).
	/// Every add, edit or remove goes through ServerManager, and the list is then rebound. Each
	/// kind gives its servers, its add/edit dialog, its texts and its help topic; the layout comes
	/// from the resources of the kind's dialog.
	/// </summary>
	public abstract class ServerListDialog<TServer> : Form where TServer : class
	{
		private System.ComponentModel.IContainer components;
		private ButtonPanel buttonPanel1;
		private DataList serversList;
		private Button addButton;
		private Button editButton;
		private Button removeButton;

		protected ServerListDialog()
		{
			InitializeComponent();

			DataListColumn column = new DataListColumn();
			column.Name = ServerColumnName;
			column.DataMember = "Name";
			column.MinWidth = 50;
			
			serversList.Columns.Add( column );
			serversList.StretchLastColumn = true;

			ReloadServerList();
		}

		public TServer SelectedServer
		{
			get
			{
				if ( serversList.SelectedRows.Count > 0 )
				{
					// Uses the first selected row only; null when nothing is selected.
					return (TServer) serversList.SelectedRows[0].DataObject.Obj;
				}
				return null;
			}
		}

		private void ReloadServerList()
		{
			// Rebinding after each change keeps the rows in step with the application's server
			// list.
			serversList.DataSource = Servers;
			enableControls();
		}

		/// <summary>The name of the list's only column.</summary>
		protected abstract string ServerColumnName { get; }

		protected abstract TServer[] Servers { get; }

		/// <summary>Shows the kind's add dialog (server null) or edit dialog; true when it was confirmed.</summary>
		protected abstract bool ShowAddEditDialog( TServer server );

		protected abstract string ReallyDeleteServerQuestion { get; }

		protected abstract void RemoveServer( TServer server );

		protected abstract uint HelpId { get; }

		/// <summary>
		/// Matches by reference and returns null when the server is bound to no row.
		/// </summary>
		private DataListRow GetServerRow( TServer server )
		{
			foreach ( DataListRow row in serversList.Rows )
			{
				if ( row.DataObject.Obj == server )
				{
					return row;
				}
			}
			return null;
		}

		private void enableControls()
		{
			// Edit and remove both act on SelectedServer, so they are enabled only for exactly one
			// selected row.
			removeButton.Enabled = ( serversList.SelectedRows.Count == 1 );
			editButton.Enabled = ( serversList.SelectedRows.Count == 1 );
		}

		private void serversList_SelectedRowsChanged( DataList sender )
		{
			enableControls();
		}

		private void addButton_Click( object sender, EventArgs e )
		{
			if ( ShowAddEditDialog( null ) )
			{
				ReloadServerList();
			}
		}

		private void editButton_Click( object sender, EventArgs e )
		{
			if ( ShowAddEditDialog( this.SelectedServer ) )
			{
				ReloadServerList();
			}
		}

		private void removeButton_Click( object sender, EventArgs e )
		{
			// Asks first; answering No leaves the server list untouched.
			if ( MessageHelper.AskYesNoQuestion( this, ReallyDeleteServerQuestion ) == DialogResult.Yes )
			{
				RemoveServer( this.SelectedServer );
				ReloadServerList();
			}
		}

		protected override void OnHelpRequested( HelpEventArgs hevent )
		{
			base.OnHelpRequested( hevent );
			Garletor.Desktop.Common.Help.ShowHelp( this, HelpId );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetType());
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			this.buttonPanel1 = new Garletor.Desktop.Common.ButtonPanel();
			this.serversList = new Garletor.Desktop.Common.DataList();
			this.addButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonPanel1
			// 
			this.buttonPanel1.ButtonHeight = 23;
			this.buttonPanel1.ButtonMargin = 8;
			this.buttonPanel1.ButtonRightMargin = 8;
			this.buttonPanel1.ButtonTopMargin = 8;
			this.buttonPanel1.ButtonWidth = 75;
			resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
			this.buttonPanel1.Name = "buttonPanel1";
			// 
			// serversList
			// 
			resources.ApplyResources(this.serversList, "serversList");
			this.serversList.BackColor = System.Drawing.Color.White;
			this.serversList.CanManageViews = false;
			this.serversList.EditAction = Garletor.Desktop.Common.EditAction.ClickOnRow;
			this.serversList.GridLines = false;
			this.serversList.GridLinesColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.serversList.HoldPopupUntilPermanentSelectionChange = false;
			this.serversList.Name = "serversList";
			this.serversList.ShouldDrawFocusRectangle = true;
			this.serversList.ShowFilterControl = false;
			this.serversList.ShowHeader = true;
			this.serversList.StatusMessenger = null;
			defaultTrailingColumnRenderer1.Flat = false;
			this.serversList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
			this.serversList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this.serversList_SelectedRowsChanged);
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// editButton
			// 
			resources.ApplyResources(this.editButton, "editButton");
			this.editButton.Name = "editButton";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// ServerListDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.serversList);
			this.Controls.Add(this.buttonPanel1);
			this.Name = GetType().Name;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
