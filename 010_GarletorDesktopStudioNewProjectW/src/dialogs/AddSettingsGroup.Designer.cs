namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
    partial class AddSettingsGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSettingsGroup));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._comboBoxSettingsBase = new System.Windows.Forms.ComboBox();
            this._flagsComboBoxLang = new Garletor.Desktop.Common.FlagsComboBox();
            this._labelSettingsBase = new System.Windows.Forms.Label();
            this._labelLangTgt = new System.Windows.Forms.Label();
            this._labelLangSrc = new System.Windows.Forms.Label();
            this._flagLabelLangSrc = new Garletor.Desktop.Common.FlagLabel();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._buttonHelp = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._comboBoxSettingsBase, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._flagsComboBoxLang, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._labelSettingsBase, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._labelLangTgt, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._labelLangSrc, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._flagLabelLangSrc, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _comboBoxSettingsBase
            // 
            resources.ApplyResources(this._comboBoxSettingsBase, "_comboBoxSettingsBase");
            this._comboBoxSettingsBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxSettingsBase.FormattingEnabled = true;
            this._comboBoxSettingsBase.Name = "_comboBoxSettingsBase";
            // 
            // _flagsComboBoxLang
            // 
            resources.ApplyResources(this._flagsComboBoxLang, "_flagsComboBoxLang");
            this._flagsComboBoxLang.DisplayMember = "DisplayName";
            this._flagsComboBoxLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._flagsComboBoxLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._flagsComboBoxLang.FormattingEnabled = true;
            this._flagsComboBoxLang.Name = "_flagsComboBoxLang";
            this._flagsComboBoxLang.SelectedLCID = 0;
            this._flagsComboBoxLang.ShouldSort = true;
            this._flagsComboBoxLang.ValueMember = "lcid";
            // 
            // _labelSettingsBase
            // 
            resources.ApplyResources(this._labelSettingsBase, "_labelSettingsBase");
            this._labelSettingsBase.Name = "_labelSettingsBase";
            // 
            // _labelLangTgt
            // 
            resources.ApplyResources(this._labelLangTgt, "_labelLangTgt");
            this._labelLangTgt.Name = "_labelLangTgt";
            // 
            // _labelLangSrc
            // 
            resources.ApplyResources(this._labelLangSrc, "_labelLangSrc");
            this._labelLangSrc.Name = "_labelLangSrc";
            // 
            // _flagLabelLangSrc
            // 
            resources.ApplyResources(this._flagLabelLangSrc, "_flagLabelLangSrc");
            this._flagLabelLangSrc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._flagLabelLangSrc.Name = "_flagLabelLangSrc";
            this._flagLabelLangSrc.ShowText = true;
            // 
            // _buttonCancel
            // 
            resources.ApplyResources(this._buttonCancel, "_buttonCancel");
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _buttonOK
            // 
            resources.ApplyResources(this._buttonOK, "_buttonOK");
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._buttonOK, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._buttonCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._buttonHelp, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _buttonHelp
            // 
            resources.ApplyResources(this._buttonHelp, "_buttonHelp");
            this._buttonHelp.Name = "_buttonHelp";
            this._buttonHelp.UseVisualStyleBackColor = true;
            this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
            // 
            // AddSettingsGroup
            // 
            this.AcceptButton = this._buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSettingsGroup";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddSettingsGroup_HelpRequested);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Label _labelLangTgt;
        private Garletor.Desktop.Common.FlagsComboBox _flagsComboBoxLang;
        private System.Windows.Forms.Label _labelSettingsBase;
        private System.Windows.Forms.ComboBox _comboBoxSettingsBase;
        private System.Windows.Forms.Label _labelLangSrc;
        private Garletor.Desktop.Common.FlagLabel _flagLabelLangSrc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button _buttonHelp;
    }
}
