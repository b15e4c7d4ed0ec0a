/*
 * Shows the Value of a UserDefinedSettings object in one text box so the user can edit it as raw
 * text. Assigning Settings stores the object and binds the text box's Text to its Value property,
 * so edits flow back into that object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class DefaultUserDefinedSetttingsControl : SettingsEditorControl
	{
		protected Garletor.ProjectApi.Settings.UserDefinedSettings			_userDefinedSettings;
		private System.Windows.Forms.TextBox _textBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public DefaultUserDefinedSetttingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DefaultUserDefinedSetttingsControl));
			this._textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _textBox
			// 
			this._textBox.AcceptsReturn = true;
			this._textBox.AcceptsTab = true;
			this._textBox.AccessibleDescription = resources.GetString("_textBox.AccessibleDescription");
			this._textBox.AccessibleName = resources.GetString("_textBox.AccessibleName");
			this._textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_textBox.Anchor")));
			this._textBox.AutoSize = ((bool)(resources.GetObject("_textBox.AutoSize")));
			this._textBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_textBox.BackgroundImage")));
			this._textBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_textBox.Dock")));
			this._textBox.Enabled = ((bool)(resources.GetObject("_textBox.Enabled")));
			this._textBox.Font = ((System.Drawing.Font)(resources.GetObject("_textBox.Font")));
			this._textBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_textBox.ImeMode")));
			this._textBox.Location = ((System.Drawing.Point)(resources.GetObject("_textBox.Location")));
			this._textBox.MaxLength = ((int)(resources.GetObject("_textBox.MaxLength")));
			this._textBox.Multiline = ((bool)(resources.GetObject("_textBox.Multiline")));
			this._textBox.Name = "_textBox";
			this._textBox.PasswordChar = ((char)(resources.GetObject("_textBox.PasswordChar")));
			this._textBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_textBox.RightToLeft")));
			this._textBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("_textBox.ScrollBars")));
			this._textBox.Size = ((System.Drawing.Size)(resources.GetObject("_textBox.Size")));
			this._textBox.TabIndex = ((int)(resources.GetObject("_textBox.TabIndex")));
			this._textBox.Text = resources.GetString("_textBox.Text");
			this._textBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_textBox.TextAlign")));
			this._textBox.Visible = ((bool)(resources.GetObject("_textBox.Visible")));
			this._textBox.WordWrap = ((bool)(resources.GetObject("_textBox.WordWrap")));
			// 
			// DefaultUserDefinedSetttingsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this._textBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DefaultUserDefinedSetttingsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
		protected void DataBind()
		{
			// Old bindings are cleared first because WinForms throws when a second binding is
			// added for the same Text property, which would happen whenever Settings is assigned
			// again.
			GuiUtil.ClearDataBindings(this);
			this._textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._userDefinedSettings, "Value"));
		}		
		public override object Settings
		{
			get
			{
				
				return this._userDefinedSettings;
			}
			set
			{
				// The cast throws InvalidCastException for any object that is not a
				// UserDefinedSettings, before any binding is touched.
				this._userDefinedSettings = (Garletor.ProjectApi.Settings.UserDefinedSettings)value;
				DataBind();
			}
		}
	}
}
