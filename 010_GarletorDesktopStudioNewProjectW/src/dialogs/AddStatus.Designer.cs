namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
    partial class AddStatus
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddStatus));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelName = new System.Windows.Forms.Label();
			this._textBoxStatus = new System.Windows.Forms.TextBox();
			this._labelDescription = new System.Windows.Forms.Label();
			this._textBoxDesc = new System.Windows.Forms.TextBox();
			this._checkBoxReviewed = new System.Windows.Forms.CheckBox();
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
			this._tableLayoutPanel.Controls.Add(this._textBoxStatus, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._labelDescription, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._textBoxDesc, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._checkBoxReviewed, 0, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelName
			// 
			resources.ApplyResources(this._labelName, "_labelName");
			this._labelName.Name = "_labelName";
			// 
			// _textBoxStatus
			// 
			resources.ApplyResources(this._textBoxStatus, "_textBoxStatus");
			this._textBoxStatus.Name = "_textBoxStatus";
			// 
			// _labelDescription
			// 
			resources.ApplyResources(this._labelDescription, "_labelDescription");
			this._labelDescription.Name = "_labelDescription";
			// 
			// _textBoxDesc
			// 
			resources.ApplyResources(this._textBoxDesc, "_textBoxDesc");
			this._textBoxDesc.Name = "_textBoxDesc";
			// 
			// _checkBoxReviewed
			// 
			resources.ApplyResources(this._checkBoxReviewed, "_checkBoxReviewed");
			this._tableLayoutPanel.SetColumnSpan(this._checkBoxReviewed, 2);
			this._checkBoxReviewed.Name = "_checkBoxReviewed";
			this._checkBoxReviewed.UseVisualStyleBackColor = true;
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
			// AddStatus
			// 
			this.AcceptButton = this._buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.Controls.Add(this._tableLayoutPanelButtons);
			this.Controls.Add(this._tableLayoutPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddStatus";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddStatus_HelpRequested);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelButtons.ResumeLayout(false);
			this._tableLayoutPanelButtons.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.TextBox _textBoxStatus;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Label _labelDescription;
        private System.Windows.Forms.CheckBox _checkBoxReviewed;
        private System.Windows.Forms.TextBox _textBoxDesc;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelButtons;
        private System.Windows.Forms.Button _buttonHelp;
    }
}
