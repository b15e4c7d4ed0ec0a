using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;
namespace Garletor.Desktop.Studio.Settings
{
	public partial class PickMultipleValuesDialog : System.Windows.Forms.Form
	{
		private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.ListBox _listBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickMultipleValuesDialog));
			this._listBox = new System.Windows.Forms.ListBox();
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _listBox
			// 
			resources.ApplyResources(this._listBox, "_listBox");
			this._listBox.Name = "_listBox";
			this._listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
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
			// _label
			// 
			resources.ApplyResources(this._label, "_label");
			this._label.Name = "_label";
			// 
			// PickMultipleValuesDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._label);
			this.Controls.Add(this._buttonPanel);
			this.Controls.Add(this._listBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PickMultipleValuesDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
