namespace Garletor.Desktop.Studio.Common.TranslationMemory
{
    partial class TranslationMemoryServerConnectionProfileControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryServerConnectionProfileControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._nameLabel = new System.Windows.Forms.Label();
            this._anywhereRadioButton = new System.Windows.Forms.RadioButton();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._lanRadioButton = new System.Windows.Forms.RadioButton();
            this._serverLabel = new System.Windows.Forms.Label();
            this._serverTextBox = new System.Windows.Forms.TextBox();
            this._internetTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._portTextBox = new System.Windows.Forms.TextBox();
            this._useSSLCheckBox = new System.Windows.Forms.CheckBox();
            this._portLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this._internetTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._nameLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._anywhereRadioButton, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._nameTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._lanRadioButton, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._serverLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._serverTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._internetTableLayoutPanel, 1, 4);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _anywhereRadioButton
            // 
            resources.ApplyResources(this._anywhereRadioButton, "_anywhereRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._anywhereRadioButton, 2);
            this._anywhereRadioButton.Name = "_anywhereRadioButton";
            this._anywhereRadioButton.UseVisualStyleBackColor = true;
            // 
            // _nameTextBox
            // 
            resources.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._nameTextBox.Name = "_nameTextBox";
            // 
            // _lanRadioButton
            // 
            resources.ApplyResources(this._lanRadioButton, "_lanRadioButton");
            this._lanRadioButton.Checked = true;
            this._tableLayoutPanel.SetColumnSpan(this._lanRadioButton, 2);
            this._lanRadioButton.Name = "_lanRadioButton";
            this._lanRadioButton.TabStop = true;
            this._lanRadioButton.UseVisualStyleBackColor = true;
            this._lanRadioButton.CheckedChanged += new System.EventHandler(this._lanRadioButton_CheckedChanged);
            // 
            // _serverLabel
            // 
            resources.ApplyResources(this._serverLabel, "_serverLabel");
            this._serverLabel.Name = "_serverLabel";
            // 
            // _serverTextBox
            // 
            resources.ApplyResources(this._serverTextBox, "_serverTextBox");
            this._serverTextBox.Name = "_serverTextBox";
            // 
            // _internetTableLayoutPanel
            // 
            resources.ApplyResources(this._internetTableLayoutPanel, "_internetTableLayoutPanel");
            this._internetTableLayoutPanel.Controls.Add(this._portTextBox, 1, 0);
            this._internetTableLayoutPanel.Controls.Add(this._useSSLCheckBox, 0, 1);
            this._internetTableLayoutPanel.Controls.Add(this._portLabel, 0, 0);
            this._internetTableLayoutPanel.Name = "_internetTableLayoutPanel";
            // 
            // _portTextBox
            // 
            resources.ApplyResources(this._portTextBox, "_portTextBox");
            this._portTextBox.Name = "_portTextBox";
            // 
            // _useSSLCheckBox
            // 
            resources.ApplyResources(this._useSSLCheckBox, "_useSSLCheckBox");
            this._internetTableLayoutPanel.SetColumnSpan(this._useSSLCheckBox, 2);
            this._useSSLCheckBox.Name = "_useSSLCheckBox";
            this._useSSLCheckBox.CheckedChanged += new System.EventHandler(this._useSSLCheckBox_CheckedChanged);
            // 
            // _portLabel
            // 
            resources.ApplyResources(this._portLabel, "_portLabel");
            this._portLabel.Name = "_portLabel";
            // 
            // TranslationMemoryServerConnectionProfileControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "TranslationMemoryServerConnectionProfileControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._internetTableLayoutPanel.ResumeLayout(false);
            this._internetTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.RadioButton _anywhereRadioButton;
        private System.Windows.Forms.RadioButton _lanRadioButton;
        private System.Windows.Forms.CheckBox _useSSLCheckBox;
        private System.Windows.Forms.TableLayoutPanel _internetTableLayoutPanel;
        private System.Windows.Forms.Label _portLabel;
        private System.Windows.Forms.TextBox _portTextBox;
        private System.Windows.Forms.TextBox _serverTextBox;
        private System.Windows.Forms.TextBox _nameTextBox;
        private System.Windows.Forms.Label _serverLabel;
        private System.Windows.Forms.Label _nameLabel;
    }
}
