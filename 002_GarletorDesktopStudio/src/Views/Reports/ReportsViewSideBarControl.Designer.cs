namespace Garletor.Desktop.Studio.Views.Reports
{
	partial class ReportsViewSideBarControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsViewSideBarControl));
			this._tree = new System.Windows.Forms.TreeView();
			this._imageList = new System.Windows.Forms.ImageList(this.components);
			this._languagesRadioButton = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this._groupBox = new System.Windows.Forms.GroupBox();
			this._groupBoxReports = new System.Windows.Forms.GroupBox();
			this._groupBox.SuspendLayout();
			this._groupBoxReports.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tree
			// 
			resources.ApplyResources(this._tree, "_tree");
			this._tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._tree.HideSelection = false;
			this._tree.ImageList = this._imageList;
			this._tree.Name = "_tree";
			this._tree.ShowRootLines = false;
			this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
			// 
			// _imageList
			// 
			this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this._imageList, "_imageList");
			this._imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _languagesRadioButton
			// 
			resources.ApplyResources(this._languagesRadioButton, "_languagesRadioButton");
			this._languagesRadioButton.Checked = true;
			this._languagesRadioButton.Name = "_languagesRadioButton";
			this._languagesRadioButton.TabStop = true;
			this._languagesRadioButton.UseVisualStyleBackColor = true;
			this._languagesRadioButton.CheckedChanged += new System.EventHandler(this._languagesRadioButton_CheckedChanged);
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// _groupBox
			// 
			resources.ApplyResources(this._groupBox, "_groupBox");
			this._groupBox.Controls.Add(this._languagesRadioButton);
			this._groupBox.Controls.Add(this.radioButton2);
			this._groupBox.Name = "_groupBox";
			this._groupBox.TabStop = false;
			// 
			// _groupBoxReports
			// 
			resources.ApplyResources(this._groupBoxReports, "_groupBoxReports");
			this._groupBoxReports.Controls.Add(this._tree);
			this._groupBoxReports.Name = "_groupBoxReports";
			this._groupBoxReports.TabStop = false;
			// 
			// ReportsViewSideBarControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._groupBoxReports);
			this.Controls.Add(this._groupBox);
			this.Name = "ReportsViewSideBarControl";
			this._groupBox.ResumeLayout(false);
			this._groupBox.PerformLayout();
			this._groupBoxReports.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TreeView _tree;
		private System.Windows.Forms.ImageList _imageList;
		private System.Windows.Forms.RadioButton _languagesRadioButton;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.GroupBox _groupBox;
		private System.Windows.Forms.GroupBox _groupBoxReports;
	}
}
