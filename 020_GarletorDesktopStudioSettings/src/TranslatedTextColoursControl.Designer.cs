namespace Garletor.Desktop.Studio.Settings
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Garletor.Desktop.Common;
    
    public partial class TranslatedTextColoursControl
    {
        private System.Windows.Forms.Label _sourceLabel;
        private Garletor.Desktop.Common.ImageComboBox _sourceComboBox;
        private Garletor.Desktop.Common.ImageComboBox _target100MatchComboBox;
        private System.Windows.Forms.Label _target100MatchLabel;
        private Garletor.Desktop.Common.ImageComboBox _targetFuzzyMatchComboBox;
        private System.Windows.Forms.Label _targetFuzzyMatchLabel;
        private Garletor.Desktop.Common.SingleLineGroupBox _singleLineGroupBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TranslatedTextColoursControl()
        {
            this.InitializeComponent();

            this.InitOnce();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslatedTextColoursControl));
            this._sourceLabel = new System.Windows.Forms.Label();
            this._sourceComboBox = new Garletor.Desktop.Common.ImageComboBox();
            this._target100MatchComboBox = new Garletor.Desktop.Common.ImageComboBox();
            this._target100MatchLabel = new System.Windows.Forms.Label();
            this._targetFuzzyMatchComboBox = new Garletor.Desktop.Common.ImageComboBox();
            this._targetFuzzyMatchLabel = new System.Windows.Forms.Label();
            this._singleLineGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._singleLineGroupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this._sourceLabel, "_sourceLabel");
            this._sourceLabel.Name = "_sourceLabel";
            this._sourceComboBox.BitmapNames = null;
            this._sourceComboBox.Bitmaps = null;
            this._sourceComboBox.DisplayMember = "Text";
            this._sourceComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._sourceComboBox.Images = null;
            this._sourceComboBox.IndentDataMember = null;
            resources.ApplyResources(this._sourceComboBox, "_sourceComboBox");
            this._sourceComboBox.Name = "_sourceComboBox";
            this._sourceComboBox.ShowRectangle = true;
            this._sourceComboBox.ValueMember = "Value";
            this._target100MatchComboBox.BitmapNames = null;
            this._target100MatchComboBox.Bitmaps = null;
            this._target100MatchComboBox.DisplayMember = "Text";
            this._target100MatchComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._target100MatchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._target100MatchComboBox.Images = null;
            this._target100MatchComboBox.IndentDataMember = null;
            resources.ApplyResources(this._target100MatchComboBox, "_target100MatchComboBox");
            this._target100MatchComboBox.Name = "_target100MatchComboBox";
            this._target100MatchComboBox.ShowRectangle = true;
            this._target100MatchComboBox.ValueMember = "Value";
            resources.ApplyResources(this._target100MatchLabel, "_target100MatchLabel");
            this._target100MatchLabel.Name = "_target100MatchLabel";
            this._targetFuzzyMatchComboBox.BitmapNames = null;
            this._targetFuzzyMatchComboBox.Bitmaps = null;
            this._targetFuzzyMatchComboBox.DisplayMember = "Text";
            this._targetFuzzyMatchComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._targetFuzzyMatchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._targetFuzzyMatchComboBox.Images = null;
            this._targetFuzzyMatchComboBox.IndentDataMember = null;
            resources.ApplyResources(this._targetFuzzyMatchComboBox, "_targetFuzzyMatchComboBox");
            this._targetFuzzyMatchComboBox.Name = "_targetFuzzyMatchComboBox";
            this._targetFuzzyMatchComboBox.ShowRectangle = true;
            this._targetFuzzyMatchComboBox.ValueMember = "Value";
            resources.ApplyResources(this._targetFuzzyMatchLabel, "_targetFuzzyMatchLabel");
            this._targetFuzzyMatchLabel.Name = "_targetFuzzyMatchLabel";
            this._singleLineGroupBox.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._singleLineGroupBox, "_singleLineGroupBox");
            this._singleLineGroupBox.Name = "_singleLineGroupBox";
            this._singleLineGroupBox.TabStop = false;
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._sourceLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._targetFuzzyMatchComboBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._target100MatchLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._target100MatchComboBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._targetFuzzyMatchLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._sourceComboBox, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this.Controls.Add(this._singleLineGroupBox);
            this.Name = "TranslatedTextColoursControl";
            resources.ApplyResources(this, "$this");
            this._singleLineGroupBox.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList _imageList;
    }
}
