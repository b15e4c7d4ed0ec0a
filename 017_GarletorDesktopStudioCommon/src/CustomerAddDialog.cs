/*
 * Modal dialog that collects a customer name and email address. The caller shows it, checks the
 * returned DialogResult, and then reads the trimmed values through CustomerName and CustomerEmail.
 * OK and Cancel set DialogResult and are the form's AcceptButton and CancelButton, so Enter and
 * Escape also close the dialog. The Help button and F1 both open the same help topic.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Summary description for CustomerAddDialog.
    /// </summary>
    public class CustomerAddDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _labelName;
        private TextBox _textBoxName;
        private Button _buttonOK;
        private Button _buttonCancel;
        private Label _labelEmail;
        private TextBox _textBoxEmail;
        private TableLayoutPanel _tableLayoutPanelButtons;
        private Button _buttonHelp;

        public CustomerAddDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Strips leading and trailing whitespace, so a box holding only spaces yields an empty
        /// string; no other check is made here.
        /// </summary>
        public string CustomerName
        {
            get { return _textBoxName.Text.Trim(); }
        }

        public string CustomerEmail
        {
            get { return _textBoxEmail.Text.Trim(); }
        }

        /// <summary>
        /// Opens the same topic as F1, so both routes to help match.
        /// </summary>
        private void _buttonHelp_Click(object sender, System.EventArgs e)
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_ADDING_A_CUSTOMER);
        }

		/// <summary>
		/// The base call raises HelpRequested for any subscribers; the topic is then shown whether
		/// or not a handler set hevent.Handled.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_ADDING_A_CUSTOMER);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from a finalizer, and is
			// null when the designer created no components.
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerAddDialog));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelName = new System.Windows.Forms.Label();
			this._labelEmail = new System.Windows.Forms.Label();
			this._textBoxName = new System.Windows.Forms.TextBox();
			this._textBoxEmail = new System.Windows.Forms.TextBox();
			this._buttonOK = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this._buttonHelp = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this._tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._labelName, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._labelEmail, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._textBoxName, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._textBoxEmail, 1, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelName
			// 
			resources.ApplyResources(this._labelName, "_labelName");
			this._labelName.Name = "_labelName";
			// 
			// _labelEmail
			// 
			resources.ApplyResources(this._labelEmail, "_labelEmail");
			this._labelEmail.Name = "_labelEmail";
			// 
			// _textBoxName
			// 
			resources.ApplyResources(this._textBoxName, "_textBoxName");
			this._textBoxName.Name = "_textBoxName";
			// 
			// _textBoxEmail
			// 
			resources.ApplyResources(this._textBoxEmail, "_textBoxEmail");
			this._textBoxEmail.Name = "_textBoxEmail";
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
			// _tableLayoutPanelButtons
			// 
			resources.ApplyResources(this._tableLayoutPanelButtons, "_tableLayoutPanelButtons");
			this._tableLayoutPanelButtons.Controls.Add(this._buttonOK, 1, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._buttonCancel, 2, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._buttonHelp, 3, 0);
			this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
			// 
			// _buttonHelp
			// 
			resources.ApplyResources(this._buttonHelp, "_buttonHelp");
			this._buttonHelp.Name = "_buttonHelp";
			this._buttonHelp.UseVisualStyleBackColor = true;
			this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
			// 
			// CustomerAddDialog
			// 
			this.AcceptButton = this._buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.Controls.Add(this._tableLayoutPanelButtons);
			this.Controls.Add(this._tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomerAddDialog";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelButtons.ResumeLayout(false);
			this._tableLayoutPanelButtons.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion

    }
}
