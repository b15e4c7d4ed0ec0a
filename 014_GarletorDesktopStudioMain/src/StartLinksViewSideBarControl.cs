/*
 * Builds a white side panel with three stacked groups of link labels and icons: tutorials,
 * documentation PDFs and program shortcuts. The designer code lays out the controls and wires each
 * label's LinkClicked handler, then the constructor assigns shared icons and collapses shortcut
 * rows whose programs the AppUtil checks report as missing. Tutorial and guide links build paths
 * from AppUtil folders and pass them to FileUtil.OpenFile. Guide links first resolve a
 * UI-language-specific file through FindLocalizedFile. Shortcut links read install folders from
 * HKEY_LOCAL_MACHINE on every click and start the executable with Process.Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Microsoft.Win32;
using Process=System.Diagnostics.Process;

namespace Garletor.Desktop.Studio.Main
{
	public class StartLinksViewSideBarControl : System.Windows.Forms.UserControl
	{
		#region member variables
		/// <summary>
		/// Owns the designer-created components, including _imageList, so that Dispose can release
		/// them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _tutorialsGroupBox;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.GroupBox _userGuidesGroupBox;
		private System.Windows.Forms.TableLayoutPanel _tutorialsTableLayoutPanel;
		private System.Windows.Forms.PictureBox _tutorial2PictureBox;
		private System.Windows.Forms.LinkLabel _tutorial1LinkLabel;
		private System.Windows.Forms.LinkLabel _tutorial2LinkLabel;
		private System.Windows.Forms.PictureBox _tutorial1PictureBox;
		private System.Windows.Forms.ImageList _imageList;
		private System.Windows.Forms.TableLayoutPanel _guidestableLayoutPanel;
		private System.Windows.Forms.PictureBox _guide3PictureBox;
		private System.Windows.Forms.LinkLabel _guide3LinkLabel;
		private System.Windows.Forms.PictureBox _guide4PictureBox;
		private System.Windows.Forms.LinkLabel _guide4LinkLabel;
		private System.Windows.Forms.PictureBox _tutorial3PictureBox;
		private System.Windows.Forms.LinkLabel _tutorial3LinkLabel;
		private System.Windows.Forms.PictureBox _guide2PictureBox;
		private System.Windows.Forms.LinkLabel _guide2LinkLabel;
		private System.Windows.Forms.PictureBox _guide5PictureBox;
		private System.Windows.Forms.LinkLabel _guide5LinkLabel;
		private System.Windows.Forms.GroupBox _shortcutsGroupBox;
		private System.Windows.Forms.TableLayoutPanel _shortcutsTableLayoutPanel;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel _teShortcutLinkLabel;
		private System.Windows.Forms.LinkLabel _twbShortcutLinkLabel;
		private System.Windows.Forms.LinkLabel _waShortcutLinkLabel;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.LinkLabel _mtShortcutLinkLabel;
		private System.Windows.Forms.LinkLabel _stfShortcutLinkLabel;
		private System.Windows.Forms.LinkLabel _psloShortcutLinkLabel;
		private System.Windows.Forms.PictureBox pictureBox6;
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (StartLinksViewSideBarControl));
			this._tutorialsGroupBox = new System.Windows.Forms.GroupBox();
			this._tutorialsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._tutorial3PictureBox = new System.Windows.Forms.PictureBox();
			this._tutorial2PictureBox = new System.Windows.Forms.PictureBox();
			this._tutorial1LinkLabel = new System.Windows.Forms.LinkLabel();
			this._tutorial3LinkLabel = new System.Windows.Forms.LinkLabel();
			this._tutorial2LinkLabel = new System.Windows.Forms.LinkLabel();
			this._tutorial1PictureBox = new System.Windows.Forms.PictureBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._userGuidesGroupBox = new System.Windows.Forms.GroupBox();
			this._guidestableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._guide3PictureBox = new System.Windows.Forms.PictureBox();
			this._guide2PictureBox = new System.Windows.Forms.PictureBox();
			this._guide3LinkLabel = new System.Windows.Forms.LinkLabel();
			this._guide2LinkLabel = new System.Windows.Forms.LinkLabel();
			this._guide4LinkLabel = new System.Windows.Forms.LinkLabel();
			this._guide4PictureBox = new System.Windows.Forms.PictureBox();
			this._guide5PictureBox = new System.Windows.Forms.PictureBox();
			this._guide5LinkLabel = new System.Windows.Forms.LinkLabel();
			this._shortcutsGroupBox = new System.Windows.Forms.GroupBox();
			this._shortcutsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this._teShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this._twbShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this._waShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this._mtShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this._psloShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this._stfShortcutLinkLabel = new System.Windows.Forms.LinkLabel();
			this._imageList = new System.Windows.Forms.ImageList(this.components);
			this._tutorialsGroupBox.SuspendLayout();
			this._tutorialsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this._tutorial3PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this._tutorial2PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this._tutorial1PictureBox)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this._userGuidesGroupBox.SuspendLayout();
			this._guidestableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this._guide3PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this._guide2PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this._guide4PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this._guide5PictureBox)).BeginInit();
			this._shortcutsGroupBox.SuspendLayout();
			this._shortcutsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox4)).BeginInit();
			this.SuspendLayout();
			// 
			// _tutorialsGroupBox
			// 
			resources.ApplyResources(this._tutorialsGroupBox, "_tutorialsGroupBox");
			this._tutorialsGroupBox.Controls.Add(this._tutorialsTableLayoutPanel);
			this._tutorialsGroupBox.Name = "_tutorialsGroupBox";
			this._tutorialsGroupBox.TabStop = false;
			// 
			// _tutorialsTableLayoutPanel
			// 
			resources.ApplyResources(this._tutorialsTableLayoutPanel, "_tutorialsTableLayoutPanel");
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial3PictureBox, 0, 2);
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial2PictureBox, 0, 1);
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial1LinkLabel, 1, 0);
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial3LinkLabel, 1, 2);
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial2LinkLabel, 1, 1);
			this._tutorialsTableLayoutPanel.Controls.Add(this._tutorial1PictureBox, 0, 0);
			this._tutorialsTableLayoutPanel.Name = "_tutorialsTableLayoutPanel";
			// 
			// _tutorial3PictureBox
			// 
			resources.ApplyResources(this._tutorial3PictureBox, "_tutorial3PictureBox");
			this._tutorial3PictureBox.Name = "_tutorial3PictureBox";
			this._tutorial3PictureBox.TabStop = false;
			// 
			// _tutorial2PictureBox
			// 
			resources.ApplyResources(this._tutorial2PictureBox, "_tutorial2PictureBox");
			this._tutorial2PictureBox.Name = "_tutorial2PictureBox";
			this._tutorial2PictureBox.TabStop = false;
			// 
			// _tutorial1LinkLabel
			// 
			resources.ApplyResources(this._tutorial1LinkLabel, "_tutorial1LinkLabel");
			this._tutorial1LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._tutorial1LinkLabel.Name = "_tutorial1LinkLabel";
			this._tutorial1LinkLabel.TabStop = true;
			this._tutorial1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._tutorial1LinkLabel_LinkClicked);
			// 
			// _tutorial3LinkLabel
			// 
			resources.ApplyResources(this._tutorial3LinkLabel, "_tutorial3LinkLabel");
			this._tutorial3LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._tutorial3LinkLabel.Name = "_tutorial3LinkLabel";
			this._tutorial3LinkLabel.TabStop = true;
			this._tutorial3LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._tutorial3LinkLabel_LinkClicked);
			// 
			// _tutorial2LinkLabel
			// 
			resources.ApplyResources(this._tutorial2LinkLabel, "_tutorial2LinkLabel");
			this._tutorial2LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._tutorial2LinkLabel.Name = "_tutorial2LinkLabel";
			this._tutorial2LinkLabel.TabStop = true;
			this._tutorial2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._tutorial2LinkLabel_LinkClicked);
			// 
			// _tutorial1PictureBox
			// 
			resources.ApplyResources(this._tutorial1PictureBox, "_tutorial1PictureBox");
			this._tutorial1PictureBox.Name = "_tutorial1PictureBox";
			this._tutorial1PictureBox.TabStop = false;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._userGuidesGroupBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._tutorialsGroupBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._shortcutsGroupBox, 0, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _userGuidesGroupBox
			// 
			resources.ApplyResources(this._userGuidesGroupBox, "_userGuidesGroupBox");
			this._userGuidesGroupBox.Controls.Add(this._guidestableLayoutPanel);
			this._userGuidesGroupBox.Name = "_userGuidesGroupBox";
			this._userGuidesGroupBox.TabStop = false;
			// 
			// _guidestableLayoutPanel
			// 
			resources.ApplyResources(this._guidestableLayoutPanel, "_guidestableLayoutPanel");
			this._guidestableLayoutPanel.Controls.Add(this._guide3PictureBox, 0, 1);
			this._guidestableLayoutPanel.Controls.Add(this._guide2PictureBox, 0, 0);
			this._guidestableLayoutPanel.Controls.Add(this._guide3LinkLabel, 1, 1);
			this._guidestableLayoutPanel.Controls.Add(this._guide2LinkLabel, 1, 0);
			this._guidestableLayoutPanel.Controls.Add(this._guide4LinkLabel, 1, 2);
			this._guidestableLayoutPanel.Controls.Add(this._guide4PictureBox, 0, 2);
			this._guidestableLayoutPanel.Controls.Add(this._guide5PictureBox, 0, 3);
			this._guidestableLayoutPanel.Controls.Add(this._guide5LinkLabel, 1, 3);
			this._guidestableLayoutPanel.Name = "_guidestableLayoutPanel";
			// 
			// _guide3PictureBox
			// 
			resources.ApplyResources(this._guide3PictureBox, "_guide3PictureBox");
			this._guide3PictureBox.Name = "_guide3PictureBox";
			this._guide3PictureBox.TabStop = false;
			// 
			// _guide2PictureBox
			// 
			resources.ApplyResources(this._guide2PictureBox, "_guide2PictureBox");
			this._guide2PictureBox.Name = "_guide2PictureBox";
			this._guide2PictureBox.TabStop = false;
			// 
			// _guide3LinkLabel
			// 
			resources.ApplyResources(this._guide3LinkLabel, "_guide3LinkLabel");
			this._guide3LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._guide3LinkLabel.Name = "_guide3LinkLabel";
			this._guide3LinkLabel.TabStop = true;
			this._guide3LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._guide3LinkLabel_LinkClicked);
			// 
			// _guide2LinkLabel
			// 
			resources.ApplyResources(this._guide2LinkLabel, "_guide2LinkLabel");
			this._guide2LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._guide2LinkLabel.Name = "_guide2LinkLabel";
			this._guide2LinkLabel.TabStop = true;
			this._guide2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._guide2LinkLabel_LinkClicked);
			// 
			// _guide4LinkLabel
			// 
			resources.ApplyResources(this._guide4LinkLabel, "_guide4LinkLabel");
			this._guide4LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._guide4LinkLabel.Name = "_guide4LinkLabel";
			this._guide4LinkLabel.TabStop = true;
			this._guide4LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._guide4LinkLabel_LinkClicked);
			// 
			// _guide4PictureBox
			// 
			resources.ApplyResources(this._guide4PictureBox, "_guide4PictureBox");
			this._guide4PictureBox.Name = "_guide4PictureBox";
			this._guide4PictureBox.TabStop = false;
			// 
			// _guide5PictureBox
			// 
			resources.ApplyResources(this._guide5PictureBox, "_guide5PictureBox");
			this._guide5PictureBox.Name = "_guide5PictureBox";
			this._guide5PictureBox.TabStop = false;
			// 
			// _guide5LinkLabel
			// 
			resources.ApplyResources(this._guide5LinkLabel, "_guide5LinkLabel");
			this._guide5LinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._guide5LinkLabel.Name = "_guide5LinkLabel";
			this._guide5LinkLabel.TabStop = true;
			this._guide5LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._guide5LinkLabel_LinkClicked);
			// 
			// _shortcutsGroupBox
			// 
			resources.ApplyResources(this._shortcutsGroupBox, "_shortcutsGroupBox");
			this._shortcutsGroupBox.Controls.Add(this._shortcutsTableLayoutPanel);
			this._shortcutsGroupBox.Name = "_shortcutsGroupBox";
			this._shortcutsGroupBox.TabStop = false;
			// 
			// _shortcutsTableLayoutPanel
			// 
			resources.ApplyResources(this._shortcutsTableLayoutPanel, "_shortcutsTableLayoutPanel");
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox6, 0, 5);
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox5, 0, 4);
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox1, 0, 1);
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox2, 0, 0);
			this._shortcutsTableLayoutPanel.Controls.Add(this._teShortcutLinkLabel, 1, 1);
			this._shortcutsTableLayoutPanel.Controls.Add(this._twbShortcutLinkLabel, 1, 0);
			this._shortcutsTableLayoutPanel.Controls.Add(this._waShortcutLinkLabel, 1, 2);
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox3, 0, 2);
			this._shortcutsTableLayoutPanel.Controls.Add(this.pictureBox4, 0, 3);
			this._shortcutsTableLayoutPanel.Controls.Add(this._mtShortcutLinkLabel, 1, 3);
			this._shortcutsTableLayoutPanel.Controls.Add(this._psloShortcutLinkLabel, 1, 5);
			this._shortcutsTableLayoutPanel.Controls.Add(this._stfShortcutLinkLabel, 1, 4);
			this._shortcutsTableLayoutPanel.Name = "_shortcutsTableLayoutPanel";
			// 
			// pictureBox6
			// 
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Image = ImageResources.Passolo_16;
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox5
			// 
			resources.ApplyResources(this.pictureBox5, "pictureBox5");
			this.pictureBox5.Image = ImageResources.Shortcut_Stf;
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ImageResources.Shortcut_TagEditor;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Image = ImageResources.Shortcut_Twb;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// _teShortcutLinkLabel
			// 
			resources.ApplyResources(this._teShortcutLinkLabel, "_teShortcutLinkLabel");
			this._teShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._teShortcutLinkLabel.Name = "_teShortcutLinkLabel";
			this._teShortcutLinkLabel.TabStop = true;
			this._teShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._teShortcutLinkLabel_LinkClicked);
			// 
			// _twbShortcutLinkLabel
			// 
			resources.ApplyResources(this._twbShortcutLinkLabel, "_twbShortcutLinkLabel");
			this._twbShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._twbShortcutLinkLabel.Name = "_twbShortcutLinkLabel";
			this._twbShortcutLinkLabel.TabStop = true;
			this._twbShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._twbShortcutLinkLabel_LinkClicked);
			// 
			// _waShortcutLinkLabel
			// 
			resources.ApplyResources(this._waShortcutLinkLabel, "_waShortcutLinkLabel");
			this._waShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._waShortcutLinkLabel.Name = "_waShortcutLinkLabel";
			this._waShortcutLinkLabel.TabStop = true;
			this._waShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._waShortcutLinkLabel_LinkClicked);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ImageResources.Shortcut_WinAlign;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ImageResources.Shortcut_MultiTerm;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// _mtShortcutLinkLabel
			// 
			resources.ApplyResources(this._mtShortcutLinkLabel, "_mtShortcutLinkLabel");
			this._mtShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._mtShortcutLinkLabel.Name = "_mtShortcutLinkLabel";
			this._mtShortcutLinkLabel.TabStop = true;
			this._mtShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._mtShortcutLinkLabel_LinkClicked);
			// 
			// _psloShortcutLinkLabel
			// 
			resources.ApplyResources(this._psloShortcutLinkLabel, "_psloShortcutLinkLabel");
			this._psloShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._psloShortcutLinkLabel.Name = "_psloShortcutLinkLabel";
			this._psloShortcutLinkLabel.TabStop = true;
			this._psloShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._psloShortcutLinkLabel_LinkClicked);
			// 
			// _stfShortcutLinkLabel
			// 
			resources.ApplyResources(this._stfShortcutLinkLabel, "_stfShortcutLinkLabel");
			this._stfShortcutLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._stfShortcutLinkLabel.Name = "_stfShortcutLinkLabel";
			this._stfShortcutLinkLabel.TabStop = true;
			this._stfShortcutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._stfShortcutLinkLabel_LinkClicked);
			// 
			// _imageList
			// 
			this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("_imageList.ImageStream")));
			this._imageList.TransparentColor = System.Drawing.Color.Transparent;
			this._imageList.Images.SetKeyName(0, "tutorial.ico");
			this._imageList.Images.SetKeyName(1, "acrobat.ico");
			// 
			// StartLinksViewSideBarControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "StartLinksViewSideBarControl";
			this._tutorialsGroupBox.ResumeLayout(false);
			this._tutorialsGroupBox.PerformLayout();
			this._tutorialsTableLayoutPanel.ResumeLayout(false);
			this._tutorialsTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this._tutorial3PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this._tutorial2PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this._tutorial1PictureBox)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._userGuidesGroupBox.ResumeLayout(false);
			this._userGuidesGroupBox.PerformLayout();
			this._guidestableLayoutPanel.ResumeLayout(false);
			this._guidestableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this._guide3PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this._guide2PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this._guide4PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this._guide5PictureBox)).EndInit();
			this._shortcutsGroupBox.ResumeLayout(false);
			this._shortcutsGroupBox.PerformLayout();
			this._shortcutsTableLayoutPanel.ResumeLayout(false);
			this._shortcutsTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox4)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent must run first, because every statement below dereferences controls
		/// that it creates.
		/// </summary>
		public StartLinksViewSideBarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Convert to Bitmap because there seems to be a problem when 
			// using Icon.ToBitmap and the picturebox border is larger than 0
			Bitmap tutorialBitmap = Util.IconToBitmap(new Icon(ImageResources.tutorial, 16, 16), 16, 16);
			// One bitmap instance is shared by all tutorial picture boxes and another by all guide
			// picture boxes, so replacing or disposing one image affects every box that shows it.
			Bitmap acrobatBitmap = Util.IconToBitmap(new Icon(ImageResources.acrobat, 16, 16), 16, 16);
			this._tutorial1PictureBox.Image = tutorialBitmap;
			this._tutorial2PictureBox.Image = tutorialBitmap;
			this._tutorial3PictureBox.Image = tutorialBitmap;

			this._guide2PictureBox.Image = acrobatBitmap;
			this._guide3PictureBox.Image = acrobatBitmap;
			this._guide4PictureBox.Image = acrobatBitmap;
			this._guide5PictureBox.Image = acrobatBitmap;

			// Index 3 is the shortcut row that InitializeComponent fills with _mtShortcutLinkLabel
			// and pictureBox4. Only the label is hidden; giving the row an absolute height of zero
			// collapses the row, so its icon no longer takes space.
			if (!Garletor.Desktop.Studio.Common.AppUtil.IsMultiTermInstalled)
			{
				_mtShortcutLinkLabel.Visible = false;
				_shortcutsTableLayoutPanel.RowStyles[3].SizeType = SizeType.Absolute;
				_shortcutsTableLayoutPanel.RowStyles[3].Height = 0.0f;
			}
			// Row 5 holds _psloShortcutLinkLabel and pictureBox6 and is collapsed in the same way
			// as row 3 above.
			if (!Garletor.Desktop.Studio.Common.AppUtil.IsPassoloInstalled)
			{
				_psloShortcutLinkLabel.Visible = false;
				_shortcutsTableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
				_shortcutsTableLayoutPanel.RowStyles[5].Height = 0.0f;
			}
		}
		#endregion

		#region LinkLabel LinkClicked delegates

		private void _tutorial1LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileUtil.OpenFile(Path.Combine(this.SynergyDocsFolder, "Tutorial.exe"));
		}

		private void _tutorial2LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The second argument wraps the document path in double quotes so that the spaces in
			// its file name reach the launched program as a single argument.
			FileUtil.OpenFile(
				Path.Combine(this.TranslationToolsTutorialsFolder, "demo32.exe"),
				"\"" + Path.Combine(this.TranslationToolsTutorialsFolder, "Translation in GARLETOR Drarovex.dbd") + "\"");
		}

		private void _tutorial3LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileUtil.OpenFile(Path.Combine(this.TranslationToolsTutorialsFolder, "winAlign_tutorial.exe"));
		}

		private void _guide2LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// FindLocalizedFile throws FileNotFoundException when no candidate exists, and this
			// handler does not catch it.
			FileUtil.OpenFile(FindLocalizedFile(this.SynergyDocsFolder, "Synergy.pdf"));
		}

		private void _guide3LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileUtil.OpenFile(FindLocalizedFile(this.TranslationToolsDocFolder, "TranslatorsWorkbench.pdf"));
		}

		private void _guide4LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileUtil.OpenFile(FindLocalizedFile(this.TranslationToolsDocFolder, "WinAlign.pdf"));
		}

		private void _guide5LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileUtil.OpenFile(FindLocalizedFile(this.TranslationToolsDocFolder, "FileFormatsRef.pdf"));
		}

		/// <summary>
		/// The shortcut handlers resolve the install folder on every click rather than caching it,
		/// so a change in the registry takes effect at the next click.
		/// </summary>
		private void _twbShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetTranslationToolsDir(), "TW4Win.exe"));
		}

		private void _teShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetTranslationToolsDir(), "TagEditor.exe"));
		}

		private void _waShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetTranslationToolsDir(), "WinAlign.exe"));
		}

		private void _mtShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetMultiTermDir(), "MultiTerm.exe"));
		}

		private void _stfShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetTranslationToolsDir(), "STaggerF.exe"));
		}

		private void _psloShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(Path.Combine(GetPassoloDir(), "Psl.exe"));
		}
		#endregion


		#region Properties
		/// <summary>
		/// These folder properties recompute their path on each access from AppUtil's current
		/// values.
		/// </summary>
		private string SynergyDocsFolder
		{
			get { return Path.Combine(AppUtil.ApplicationDirectory, "Docs"); }
		}

		private string TranslationToolsDocFolder
		{
			get { return Path.Combine(AppUtil.TranslationToolsFolder, "Doc"); }
		}

		private string TranslationToolsTutorialsFolder
		{
			get { return Path.Combine(AppUtil.TranslationToolsFolder, "Tutorials"); }
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Looks for localized version of documentation base on UI language
		/// </summary>
		private String FindLocalizedFile(string baseLocation, string baseName)
		{
			// Suffixes are tried in this order: the UI language, then English, then no suffix. For
			// a French UI this is "_fr", "_en", "".
			string[] exts = new string[] { "_" + ResourceHelper.UILanguage.TwoLetterISOLanguageName, "_en", "" };
			// Folders are tried in this order: the mapped language folder, "English", "en", then
			// baseLocation itself. For an English UI, "English" appears twice, so those probes
			// simply repeat.
			string[] lanDirs = new string[] { GetCurrentLanguageLocation(), "English", "en", "" };

			//try to find the file in the language's localized folder, then try English 
			// and finally Default folder (if such exists)
			foreach (string lanDir in lanDirs)
			{
				// The folder is the outer loop, so every suffix is tried in one folder before the
				// next folder. Example: French UI and "WinAlign.pdf" probe French/WinAlign_fr.pdf,
				// French/WinAlign_en.pdf, French/WinAlign.pdf, then English/WinAlign_fr.pdf, and
				// so on, ending with baseLocation/WinAlign.pdf (twelve candidates).
				foreach (string ext in exts)
				{
					string loc;
					// The empty entry stands for baseLocation itself, so no subfolder is appended.
					if (lanDir == "")
					{
						loc = baseLocation;
					}
					else
					{
						loc = Path.Combine(baseLocation, lanDir);
					}

					// The suffix is inserted between name and extension, so "Doc.pdf" with "_de"
					// becomes "Doc_de.pdf".
					string baseN = Path.GetFileNameWithoutExtension(baseName);
					string baseE = Path.GetExtension(baseName);
					string file = Path.Combine(loc, baseN + ext + baseE);
					if (File.Exists(file))
					{
						return file;
					}
				}
			}
			// Reached only after every folder and suffix combination has failed the File.Exists
			// check.
			throw new FileNotFoundException();
		}

		/// <summary>
		/// Not a very good implementation, but we cannot obviously count on how the fodlers are named
		/// </summary>
		private string GetCurrentLanguageLocation()
		{
			// Returns a folder name rather than a language code. ToLower makes the match
			// case-insensitive, and any language other than fr or de falls back to "English",
			// which is also the second folder FindLocalizedFile tries.
			switch (ResourceHelper.UILanguage.TwoLetterISOLanguageName.ToLower())
			{
				case "fr":
					return "French";
				case "de":
					return "German";
				case "en":
					return "English";
				default:
					return "English";
			}
		}

		private string GetTranslationToolsDir()
		{
			// The key is opened read-only from HKEY_LOCAL_MACHINE and closed as soon as the value
			// has been read.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\Translation Tools\8.0");
			string dir = rk.GetValue("InstallDir").ToString();
			rk.Close();

			// The executables are looked for in the "TT" subfolder of the registered install
			// directory, not in the directory itself.
			return Path.Combine(dir, "TT");
		}

		private string GetMultiTermDir()
		{
			// Unlike the other lookups, this one reads a value named "InstallPathClient", and the
			// value is returned without a subfolder appended.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\MultiTerm");
			string dir = rk.GetValue("InstallPathClient").ToString();
			rk.Close();

			return dir;
		}

		private string GetPassoloDir()
		{
			// The install directory value is returned as stored, and the caller appends the
			// executable name directly to it.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PASS Engineering\Passolo 2007\System");
			string dir = rk.GetValue("InstallDir").ToString();
			rk.Close();

			return dir;
		}

		#endregion
	}
}
