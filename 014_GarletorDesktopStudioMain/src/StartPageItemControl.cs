/*
 * A fixed 284 by 48 start-page entry showing a picture, a title link, a description and a small
 * help icon. The picture set through Image or Icon is kept as an original, and GetCurrentImage
 * derives what is displayed: the original while CanClickLink is true, otherwise a greyed copy.
 * Clicking the title raises Action, and clicking the help icon opens a HelpWindow over the main
 * form with this entry's title, help text and bitmap address.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class StartPageItemControl : UserControl
	{
		private const int SHOWTIME = 2000;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel _tableLayoutPanel;
		private PictureBox _pictureBox;
		private LinkLabel _titleLinkLabel;
		private Label _descriptionLabel;
		/// <summary>
		/// Icons are resized to this size to fit the 48-pixel-high control.
		/// </summary>
		private Size ICONSIZE = new Size(48,48);
		private Icon _icon;
		private Image _originalImage;
		private PictureBox _helpPictureBox;
		private bool _canClickLink = true;

		public StartPageItemControl()
		{
			InitializeComponent();

			// A 16 by 16 image is requested from the help topics icon for the small help picture.
			_helpPictureBox.Image = new Icon(ImageResources.HelpMenu_HelpTopics_Icon, 16, 16).ToBitmap();
		 }

		#region Public Properties

		/// <summary>
		/// The image displayed.
		/// </summary>
		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				// Once an icon has been set, this getter reports null even though the picture box
				// shows the icon's bitmap.
				if(_icon != null) return null;
				return _pictureBox.Image;
			}
			set
			{
				_originalImage = value;
				// Going through GetCurrentImage makes a disabled entry show the greyed copy at
				// once.
				_pictureBox.Image = GetCurrentImage();
			}
		}

		/// <summary>
		/// The icon displayed.
		/// </summary>
		[DefaultValue(null)]
		public Icon Icon
		{
			get { return _icon; }
			set
			{
				if (value != null)
				{
					_icon = value;

					// If the size is not 48 (the required size to display) then convert the icon to the appropriate size
					if (!_icon.Size.Equals(ICONSIZE))
					{
						// For example, a 32 by 32 icon is replaced by a new icon requested at 48
						// by 48.
						_icon = new Icon(_icon, ICONSIZE);
					}

					_originalImage = _icon.ToBitmap();
					_pictureBox.Image = GetCurrentImage();
				}
				else
				{
					_originalImage = null;
					_pictureBox.Image = null;
				}
			}
		}

		[Localizable(true)]
		public string Title
		{
			get { return _titleLinkLabel.Text; }
			set { _titleLinkLabel.Text = value;}
		}

		[Localizable(true)]
		public string Description
		{
			get { return _descriptionLabel.Text; }
			set { _descriptionLabel.Text = value; }
		}

		[Localizable(true)]
		public string HelpWindowText
		{
			get { return _helpWindowText; }
			set { _helpWindowText = value; }
		}

		private string _helpWindowText;

		public string BitmapUri
		{
			get { return _bitmapUri; }
			set { _bitmapUri = value; }
		}

		private string _bitmapUri;

		#endregion

		#region Control overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageItemControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._titleLinkLabel = new System.Windows.Forms.LinkLabel();
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._helpPictureBox = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._helpPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._titleLinkLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._descriptionLabel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._helpPictureBox, 2, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._tableLayoutPanel.SetRowSpan(this._pictureBox, 2);
            this._pictureBox.TabStop = false;
            // 
            // _titleLinkLabel
            // 
            resources.ApplyResources(this._titleLinkLabel, "_titleLinkLabel");
            this._titleLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._titleLinkLabel.Name = "_titleLinkLabel";
            this._titleLinkLabel.TabStop = true;
            this._titleLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._titleLinkLabel_LinkClicked);
            // 
            // _descriptionLabel
            // 
            resources.ApplyResources(this._descriptionLabel, "_descriptionLabel");
            this._tableLayoutPanel.SetColumnSpan(this._descriptionLabel, 2);
            this._descriptionLabel.Name = "_descriptionLabel";
            // 
            // _helpPictureBox
            // 
            this._helpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._helpPictureBox, "_helpPictureBox");
            this._helpPictureBox.Name = "_helpPictureBox";
            this._helpPictureBox.TabStop = false;
            this._helpPictureBox.Click += new System.EventHandler(this._helpPictureBox_Click);
            // 
            // StartPageItemControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._tableLayoutPanel);
            this.MaximumSize = new System.Drawing.Size(284, 48);
            this.MinimumSize = new System.Drawing.Size(284, 48);
            this.Name = "StartPageItemControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._helpPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		public bool CanClickLink
		{
			get { return _canClickLink; }
			set
			{
				_canClickLink = value;
				_descriptionLabel.Enabled = _canClickLink;
				_pictureBox.Enabled = _canClickLink;
				_titleLinkLabel.Enabled = _canClickLink;
				// The displayed image is rebuilt so it matches the new enabled state.
				_pictureBox.Image = GetCurrentImage();
			}
		}

		private Image GetCurrentImage()
		{
			if(_originalImage == null) return null;
			if (CanClickLink) return _originalImage;

			// Generate a disabled image...
			Image bitmap = new Bitmap(_originalImage.Width, _originalImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				ControlPaint.DrawImageDisabled(g, _originalImage, 0, 0, Color.White);
			}
			return bitmap;
		}

		#region Internal Event

		private void _titleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Action is raised only when it has subscribers, with this control as the sender.
			if(Action != null) Action(this, EventArgs.Empty);
		}

		public event EventHandler Action;

		private void _helpPictureBox_Click(object sender, EventArgs e)
		{
			// The help window is shown modally over the main form, and its title is this entry's
			// Title.
			HelpWindow helpWindow = new HelpWindow();
			helpWindow.Title = Title;
			helpWindow.HelpText = HelpWindowText;
			helpWindow.BitmapUri = _bitmapUri;
			helpWindow.ShowDialog(AppUtil.MainForm);
		}
		#endregion
	}
}
