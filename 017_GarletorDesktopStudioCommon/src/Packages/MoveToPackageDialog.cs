/*
 * Lets the user choose another package to move files to. The caller sets Data and CurrentPackage
 * before showing the dialog. OnLoad fills the drop-down with every package in Data except the
 * current one. On OK the chosen package is exposed through NewPackage, which otherwise stays null.
 */
using System.ComponentModel;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public class MoveToPackageDialog : System.Windows.Forms.Form
	{
		private CreateProjectPackageWizardData _data;
		private PackageData _currentPackage;
		private PackageData _newPackage;
		private IProjectFile[] _files;
		private IContainer components;
		private ButtonPanel _buttonPanel;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _packageLabel;
		private System.Windows.Forms.ComboBox _packagesComboBox;

		public MoveToPackageDialog()
		{
			InitializeComponent();
		}

		public CreateProjectPackageWizardData Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public IProjectFile[] Files
		{
			get { return _files; }
			set { this._files = value; }
		}

		public PackageData CurrentPackage
		{
			get { return _currentPackage; }
			set { _currentPackage = value; }
		}

		public PackageData NewPackage
		{
			get { return _newPackage; }
		}

		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad( e );

			foreach ( PackageData packageData in _data.Packages )
			{
				// The comparison is by reference, so only that exact object is left out, even if
				// another package has the same name.
				if ( packageData != _currentPackage )
				{
					_packagesComboBox.Items.Add( packageData );
				}
			}
			// Preselects the first entry. With no other package the list is empty and this
			// assignment throws.
			_packagesComboBox.SelectedIndex = 0;
		}

		private void _buttonPanel_ButtonClicked( System.Windows.Forms.Button sender, Buttons buttonType )
		{
			if ( buttonType == Buttons.OK )
			{
				// The caller reads NewPackage after the dialog closes to learn where the files go.
				_newPackage = _packagesComboBox.SelectedItem as PackageData;
			}
		}

		protected override void OnHelpRequested( System.Windows.Forms.HelpEventArgs hevent )
		{
			base.OnHelpRequested( hevent );
			Garletor.Desktop.Common.Help.ShowHelp( this, Help.HIDD_MOVING_FILES_TO_A_PACKAGE );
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveToPackageDialog));
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._packageLabel = new System.Windows.Forms.Label();
			this._packagesComboBox = new System.Windows.Forms.ComboBox();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._packageLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._packagesComboBox, 1, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _packageLabel
			// 
			resources.ApplyResources(this._packageLabel, "_packageLabel");
			this._packageLabel.Name = "_packageLabel";
			// 
			// _packagesComboBox
			// 
			resources.ApplyResources(this._packagesComboBox, "_packagesComboBox");
			this._packagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._packagesComboBox.FormattingEnabled = true;
			this._packagesComboBox.Name = "_packagesComboBox";
			// 
			// MoveToPackageDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoveToPackageDialog";
			this.ShowInTaskbar = true;
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
