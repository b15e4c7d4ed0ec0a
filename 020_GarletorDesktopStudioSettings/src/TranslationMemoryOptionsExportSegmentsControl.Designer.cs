namespace Garletor.Desktop.Studio.Settings
{
    partial class TranslationMemoryOptionsExportSegmentsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsExportSegmentsControl));
            this._exportFrequentSegmentsCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._frequentSegmentsFormatComboBox = new System.Windows.Forms.ComboBox();
            this._frequentSegmentsFormatLabel = new System.Windows.Forms.Label();
            this._minOccurrencesUpDown = new System.Windows.Forms.NumericUpDown();
            this._minOccurrencesLabel = new System.Windows.Forms.Label();
            this._exportUnknownSegmentsCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._unknownSegmentsFormatComboBox = new System.Windows.Forms.ComboBox();
            this._unknownSegmentsFormatLabel = new System.Windows.Forms.Label();
            this._maxMatchValueUpDown = new System.Windows.Forms.NumericUpDown();
            this._maxMatchValueLabel = new System.Windows.Forms.Label();
            this._exportFrequentSegmentsCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._minOccurrencesUpDown)).BeginInit();
            this._exportUnknownSegmentsCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._maxMatchValueUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _exportFrequentSegmentsCheckGroupBox
            // 
            resources.ApplyResources(this._exportFrequentSegmentsCheckGroupBox, "_exportFrequentSegmentsCheckGroupBox");
            this._exportFrequentSegmentsCheckGroupBox.Controls.Add(this._frequentSegmentsFormatComboBox);
            this._exportFrequentSegmentsCheckGroupBox.Controls.Add(this._frequentSegmentsFormatLabel);
            this._exportFrequentSegmentsCheckGroupBox.Controls.Add(this._minOccurrencesUpDown);
            this._exportFrequentSegmentsCheckGroupBox.Controls.Add(this._minOccurrencesLabel);
            this._exportFrequentSegmentsCheckGroupBox.Name = "_exportFrequentSegmentsCheckGroupBox";
            this._exportFrequentSegmentsCheckGroupBox.TabStop = false;
            // 
            // _frequentSegmentsFormatComboBox
            // 
            resources.ApplyResources(this._frequentSegmentsFormatComboBox, "_frequentSegmentsFormatComboBox");
            this._frequentSegmentsFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._frequentSegmentsFormatComboBox.FormattingEnabled = true;
            this._frequentSegmentsFormatComboBox.Name = "_frequentSegmentsFormatComboBox";
            // 
            // _frequentSegmentsFormatLabel
            // 
            resources.ApplyResources(this._frequentSegmentsFormatLabel, "_frequentSegmentsFormatLabel");
            this._frequentSegmentsFormatLabel.Name = "_frequentSegmentsFormatLabel";
            // 
            // _minOccurrencesUpDown
            // 
            resources.ApplyResources(this._minOccurrencesUpDown, "_minOccurrencesUpDown");
            this._minOccurrencesUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._minOccurrencesUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._minOccurrencesUpDown.Name = "_minOccurrencesUpDown";
            this._minOccurrencesUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // _minOccurrencesLabel
            // 
            resources.ApplyResources(this._minOccurrencesLabel, "_minOccurrencesLabel");
            this._minOccurrencesLabel.Name = "_minOccurrencesLabel";
            // 
            // _exportUnknownSegmentsCheckGroupBox
            // 
            resources.ApplyResources(this._exportUnknownSegmentsCheckGroupBox, "_exportUnknownSegmentsCheckGroupBox");
            this._exportUnknownSegmentsCheckGroupBox.Controls.Add(this._unknownSegmentsFormatComboBox);
            this._exportUnknownSegmentsCheckGroupBox.Controls.Add(this._unknownSegmentsFormatLabel);
            this._exportUnknownSegmentsCheckGroupBox.Controls.Add(this._maxMatchValueUpDown);
            this._exportUnknownSegmentsCheckGroupBox.Controls.Add(this._maxMatchValueLabel);
            this._exportUnknownSegmentsCheckGroupBox.Name = "_exportUnknownSegmentsCheckGroupBox";
            this._exportUnknownSegmentsCheckGroupBox.TabStop = false;
            // 
            // _unknownSegmentsFormatComboBox
            // 
            resources.ApplyResources(this._unknownSegmentsFormatComboBox, "_unknownSegmentsFormatComboBox");
            this._unknownSegmentsFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._unknownSegmentsFormatComboBox.FormattingEnabled = true;
            this._unknownSegmentsFormatComboBox.Name = "_unknownSegmentsFormatComboBox";
            // 
            // _unknownSegmentsFormatLabel
            // 
            resources.ApplyResources(this._unknownSegmentsFormatLabel, "_unknownSegmentsFormatLabel");
            this._unknownSegmentsFormatLabel.Name = "_unknownSegmentsFormatLabel";
            // 
            // _maxMatchValueUpDown
            // 
            resources.ApplyResources(this._maxMatchValueUpDown, "_maxMatchValueUpDown");
            this._maxMatchValueUpDown.Name = "_maxMatchValueUpDown";
            this._maxMatchValueUpDown.Value = new decimal(new int[] {
            85,
            0,
            0,
            0});
            // 
            // _maxMatchValueLabel
            // 
            resources.ApplyResources(this._maxMatchValueLabel, "_maxMatchValueLabel");
            this._maxMatchValueLabel.Name = "_maxMatchValueLabel";
            // 
            // TranslationMemoryOptionsExportSegmentsControl
            // 
            this.Controls.Add(this._exportUnknownSegmentsCheckGroupBox);
            this.Controls.Add(this._exportFrequentSegmentsCheckGroupBox);
            this.Name = "TranslationMemoryOptionsExportSegmentsControl";
            resources.ApplyResources(this, "$this");
            this._exportFrequentSegmentsCheckGroupBox.ResumeLayout(false);
            this._exportFrequentSegmentsCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._minOccurrencesUpDown)).EndInit();
            this._exportUnknownSegmentsCheckGroupBox.ResumeLayout(false);
            this._exportUnknownSegmentsCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._maxMatchValueUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Garletor.Desktop.Common.CheckGroupBox _exportFrequentSegmentsCheckGroupBox;
        private System.Windows.Forms.Label _minOccurrencesLabel;
        private Garletor.Desktop.Common.CheckGroupBox _exportUnknownSegmentsCheckGroupBox;
        private System.Windows.Forms.NumericUpDown _minOccurrencesUpDown;
        private System.Windows.Forms.Label _frequentSegmentsFormatLabel;
        private System.Windows.Forms.ComboBox _frequentSegmentsFormatComboBox;
        private System.Windows.Forms.ComboBox _unknownSegmentsFormatComboBox;
        private System.Windows.Forms.Label _unknownSegmentsFormatLabel;
        private System.Windows.Forms.NumericUpDown _maxMatchValueUpDown;
        private System.Windows.Forms.Label _maxMatchValueLabel;

    }
}
