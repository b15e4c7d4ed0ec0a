namespace Garletor.Desktop.Studio.Common.Packages
{
	partial class PackageInfoControl
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.DateTimePicker _dateTimeDueTime;
        private System.Windows.Forms.DateTimePicker _dateTimeDueDate;
        private System.Windows.Forms.Label _labelDueDate;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.ComboBox _statusComboBox;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.TextBox _nameTextBox;
        private System.Windows.Forms.Label _commentLabel;
        private System.Windows.Forms.TextBox _commentTextBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageInfoControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._statusLabel = new System.Windows.Forms.Label();
            this._dateTimeDueTime = new System.Windows.Forms.DateTimePicker();
            this._dateTimeDueDate = new System.Windows.Forms.DateTimePicker();
            this._labelDueDate = new System.Windows.Forms.Label();
            this._statusComboBox = new System.Windows.Forms.ComboBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._commentLabel = new System.Windows.Forms.Label();
            this._commentTextBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._statusLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._dateTimeDueTime, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._dateTimeDueDate, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._labelDueDate, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._statusComboBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._nameLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._nameTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._commentLabel, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._commentTextBox, 1, 3);
            this._tableLayoutPanel.MinimumSize = new System.Drawing.Size(296, 52);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _statusLabel
            // 
            resources.ApplyResources(this._statusLabel, "_statusLabel");
            this._statusLabel.Name = "_statusLabel";
            // 
            // _dateTimeDueTime
            // 
            resources.ApplyResources(this._dateTimeDueTime, "_dateTimeDueTime");
            this._dateTimeDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this._dateTimeDueTime.Name = "_dateTimeDueTime";
            this._dateTimeDueTime.ShowUpDown = true;
            this._dateTimeDueTime.ValueChanged += new System.EventHandler(this._dateTimeDueTime_ValueChanged);
            // 
            // _dateTimeDueDate
            // 
            resources.ApplyResources(this._dateTimeDueDate, "_dateTimeDueDate");
            this._dateTimeDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTimeDueDate.Name = "_dateTimeDueDate";
            this._dateTimeDueDate.ValueChanged += new System.EventHandler(this._dateTimeDueDate_ValueChanged);
            // 
            // _labelDueDate
            // 
            resources.ApplyResources(this._labelDueDate, "_labelDueDate");
            this._labelDueDate.Name = "_labelDueDate";
            // 
            // _statusComboBox
            // 
            resources.ApplyResources(this._statusComboBox, "_statusComboBox");
            this._tableLayoutPanel.SetColumnSpan(this._statusComboBox, 2);
            this._statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._statusComboBox.FormattingEnabled = true;
            this._statusComboBox.Name = "_statusComboBox";
            this._statusComboBox.SelectedIndexChanged += new System.EventHandler(this._statusComboBox_SelectedIndexChanged);
            // 
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _nameTextBox
            // 
            this._tableLayoutPanel.SetColumnSpan(this._nameTextBox, 2);
            resources.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._nameTextBox.Name = "_nameTextBox";
            this._nameTextBox.TextChanged += new System.EventHandler(this._nameTextBox_TextChanged);
            // 
            // _commentLabel
            // 
            resources.ApplyResources(this._commentLabel, "_commentLabel");
            this._commentLabel.Name = "_commentLabel";
            // 
            // _commentTextBox
            // 
            this._commentTextBox.AcceptsReturn = true;
            resources.ApplyResources(this._commentTextBox, "_commentTextBox");
            this._tableLayoutPanel.SetColumnSpan(this._commentTextBox, 2);
            this._commentTextBox.Name = "_commentTextBox";
            // 
            // PackageInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "PackageInfoControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
