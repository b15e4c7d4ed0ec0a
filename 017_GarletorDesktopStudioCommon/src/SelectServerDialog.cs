/*
 * Lets the user choose one server from the application's server list, shown in a read-only
 * drop-down, and offers an edit button that opens a separate servers dialog and then refills the
 * list. The constructor builds the controls and then calls LoadServers. Each list entry is a
 * ServerItem that wraps one server, and SelectedServer maps between those entries and the servers
 * they hold.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.Core;
using Garletor.Desktop;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class SelectServerDialog : System.Windows.Forms.Form
	{
        private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.ComboBox _serversComboBox;
        private System.Windows.Forms.Button _editButton;

        #region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor. 
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectServerDialog));
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.messageLabel = new System.Windows.Forms.Label();
            this._serversComboBox = new System.Windows.Forms.ComboBox();
            this._editButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 11;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this.messageLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._serversComboBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._editButton, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this._tableLayoutPanel.SetColumnSpan(this.messageLabel, 2);
            this.messageLabel.Name = "messageLabel";
            // 
            // _serversComboBox
            // 
            resources.ApplyResources(this._serversComboBox, "_serversComboBox");
            this._serversComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._serversComboBox.FormattingEnabled = true;
            this._serversComboBox.Name = "_serversComboBox";
            // 
            // _editButton
            // 
            resources.ApplyResources(this._editButton, "_editButton");
            this._editButton.Name = "_editButton";
            this._editButton.UseVisualStyleBackColor = true;
            this._editButton.Click += new System.EventHandler(this._editButton_Click);
            // 
            // SelectServerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectServerDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
       
        public SelectServerDialog()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Reads as null when no entry is selected. Writing searches the entries for the same
        /// server reference; if none matches, the current selection is left as it is.
        /// </summary>
        public IServer SelectedServer 
        {
            get
            {
                ServerItem item = _serversComboBox.SelectedItem as ServerItem;
                if (item == null)
                {
                    return null;
                }
                else
                {
                    return item.Server;
                }
            }
            set
            {
                for( int i = 0; i < _serversComboBox.Items.Count; i++ )
                {
                    // Every entry is a ServerItem because LoadServers adds nothing else, and this
                    // cast relies on that.
                    ServerItem item = (ServerItem)_serversComboBox.Items[i];
                    if (item.Server == value)
                    {
                        _serversComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a server so the combo box takes its display text from ToString while
        /// SelectedServer can still return the server itself.
        /// </summary>
        private class ServerItem 
        {
            private IServer _server;

            public ServerItem(IServer server)
            {
                _server = server;
            }

            public IServer Server
            {
                get
                {
                    return _server;
                }
            }

	        /// <summary>
	        /// The local server is shown as the "no server" text instead of its name; every other
	        /// server is shown by its Name.
	        /// </summary>
	        public override string ToString()
	        {
		        if( Server is ILocalServer )
		        {
			        return StringResources.SelectServerDialog_NoServer;
		        }
		        else {
			        return Server.Name;
		        }
	        }

        }

        #region Initialization

        private void Init()
        {
            LoadServers();
        }

        /// <summary>
        /// Saves the current selection, rebuilds the list from the application's servers, then
        /// restores the selection by reference. Clearing the items resets the selection, so if the
        /// saved server is no longer in the list, nothing ends up selected. On the first load
        /// nothing is selected yet, so the first entry is chosen, which needs at least one server
        /// in the list.
        /// </summary>
        private void LoadServers()
        {
            IServer selectedServer = this.SelectedServer;
            _serversComboBox.Items.Clear();
            foreach (IServer server in ServerManager.Application.Servers)
            {
                _serversComboBox.Items.Add(new ServerItem(server));
            }

            if (selectedServer != null)
            {
                this.SelectedServer = selectedServer;
            }
            else
            {
                _serversComboBox.SelectedIndex = 0;            
            }
        }

        /// <summary>
        /// The servers dialog is modal. The list is rebuilt only when that dialog returns OK, so a
        /// cancelled edit leaves the list unchanged.
        /// </summary>
        private void _editButton_Click(object sender, EventArgs e)
        {
            using (ServersDialog dialog = new ServersDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.LoadServers();
                }
            }
        }
        #endregion

        private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Buttons buttonType)
        {
        }

        /// <summary>
        /// Runs the default help handling first, then opens the help topic for this dialog.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_SELECTING_A_SYNERGY_SERVER);
        }
    }
}
