namespace Garletor.Desktop.Studio.Common
{
    partial class ChooseTranslationMemoryForTranslationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _chooseTmLabel;
        private System.Windows.Forms.Label _chooseReferenceTmLabel;
        private System.Windows.Forms.ComboBox _tmComboBox;
        private System.Windows.Forms.ComboBox _referenceTmComboBox;
        private Desktop.Common.ButtonPanel _buttonPanel;
        private System.Windows.Forms.CheckBox _alwaysUseTheseCheckBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseTranslationMemoryForTranslationDialog));
            this._chooseTmLabel = new System.Windows.Forms.Label();
            this._chooseReferenceTmLabel = new System.Windows.Forms.Label();
            this._tmComboBox = new System.Windows.Forms.ComboBox();
            this._referenceTmComboBox = new System.Windows.Forms.ComboBox();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._alwaysUseTheseCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _chooseTmLabel
            // 
            resources.ApplyResources(this._chooseTmLabel, "_chooseTmLabel");
            this._chooseTmLabel.Name = "_chooseTmLabel";
            // 
            // _chooseReferenceTmLabel
            // 
            resources.ApplyResources(this._chooseReferenceTmLabel, "_chooseReferenceTmLabel");
            this._chooseReferenceTmLabel.Name = "_chooseReferenceTmLabel";
            // 
            // _tmComboBox
            // 
            resources.ApplyResources(this._tmComboBox, "_tmComboBox");
            this._tmComboBox.FormattingEnabled = true;
            this._tmComboBox.Name = "_tmComboBox";
            this._tmComboBox.SelectedIndexChanged += new System.EventHandler(this._tmComboBox_SelectedIndexChanged);
            // 
            // _referenceTmComboBox
            // 
            resources.ApplyResources(this._referenceTmComboBox, "_referenceTmComboBox");
            this._referenceTmComboBox.FormattingEnabled = true;
            this._referenceTmComboBox.Name = "_referenceTmComboBox";
            this._referenceTmComboBox.SelectedIndexChanged += new System.EventHandler(this._referenceTmComboBox_SelectedIndexChanged);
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
            // _alwaysUseTheseCheckBox
            // 
            resources.ApplyResources(this._alwaysUseTheseCheckBox, "_alwaysUseTheseCheckBox");
            this._alwaysUseTheseCheckBox.Name = "_alwaysUseTheseCheckBox";
            this._alwaysUseTheseCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChooseTranslationMemoryForTranslationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._alwaysUseTheseCheckBox);
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._referenceTmComboBox);
            this.Controls.Add(this._tmComboBox);
            this.Controls.Add(this._chooseReferenceTmLabel);
            this.Controls.Add(this._chooseTmLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseTranslationMemoryForTranslationDialog";
            this.ShowInTaskbar = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
