/*
 * Small modal prompt that shows a description above a text box and hands back the typed text
 * through Input. OK and Cancel close it with the matching DialogResult, and Enter and Escape map
 * to them. The shorter constructors all chain to the full one with empty input, no preselection,
 * help id 0 and no icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	public class GetText : Form
	{
		private uint _helpid;
		private IContainer components;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _labelDescription;
		private TextBox _textBox;
		private Button _buttonOK;
		private Button _buttonCancel;
		private Button _buttonHelp;

		public GetText(string title, string description)
			: this(title, description, "", false, 0u, null)
		{
		}

		public GetText(string title, string description, string input)
			: this(title, description, input, false, 0u, null)
		{
		}

		public GetText(string title, string description, string input, bool selected)
			: this(title, description, input, selected, 0u, null)
		{
		}

		/// <summary>
		/// A help id of 0 hides the Help button and makes ShowHelp do nothing, including when F1 is
		/// pressed. Passing an icon brings back the control box so the icon can be shown.
		/// </summary>
		public GetText(string title, string description, string input, bool selected, uint helpid, Icon i)
		{
			InitializeComponent();
			this.Text = title;
			_labelDescription.Text = description;
			_textBox.Text = input;
			if (selected)
			{
				_textBox.SelectAll();
			}

			_helpid = helpid;
			if (_helpid == 0u)
			{
				_buttonHelp.Visible = false;
			}

			if (i != null)
			{
				ControlBox = true;
				Icon = i;
			}
			else
			{
				ControlBox = false;
			}
		}

		public string Input
		{
			get { return _textBox.Text; }
		}

		private void ShowHelp()
		{
			if (_helpid > 0u)
			{
				Garletor.Desktop.Common.Help.ShowHelp(this, _helpid);
			}
		}

		private void _buttonHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void GetText_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ShowHelp();
			hlpevent.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetText));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelDescription = new System.Windows.Forms.Label();
			this._textBox = new System.Windows.Forms.TextBox();
			this._buttonOK = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._buttonHelp = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._labelDescription, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._textBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._buttonOK, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._buttonCancel, 2, 3);
			this._tableLayoutPanel.Controls.Add(this._buttonHelp, 3, 3);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelDescription
			// 
			resources.ApplyResources(this._labelDescription, "_labelDescription");
			this._tableLayoutPanel.SetColumnSpan(this._labelDescription, 4);
			this._labelDescription.Name = "_labelDescription";
			// 
			// _textBox
			// 
			resources.ApplyResources(this._textBox, "_textBox");
			this._tableLayoutPanel.SetColumnSpan(this._textBox, 4);
			this._textBox.Name = "_textBox";
			// 
			// _buttonOK
			// 
			resources.ApplyResources(this._buttonOK, "_buttonOK");
			this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonOK.Name = "_buttonOK";
			this._buttonOK.UseVisualStyleBackColor = true;
			// 
			// _buttonCancel
			// 
			resources.ApplyResources(this._buttonCancel, "_buttonCancel");
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			// 
			// _buttonHelp
			// 
			resources.ApplyResources(this._buttonHelp, "_buttonHelp");
			this._buttonHelp.Name = "_buttonHelp";
			this._buttonHelp.UseVisualStyleBackColor = true;
			this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
			// 
			// GetText
			// 
			this.AcceptButton = this._buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.Controls.Add(this._tableLayoutPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetText";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GetText_HelpRequested);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
