/*
 * Edits a translation-memory tools settings object through a WinForms control. Assigning Settings
 * stores the object and calls Init. Init binds the match-threshold box and the segmentation
 * checkbox to the object's properties, and sets the radio buttons from its update mode. The three
 * radio handlers write the update mode back by hand, because that value is not data-bound. The
 * Settings getter returns the same object, so callers read the edited values from it.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class TranslationMemoryOptionsToolsControl : SettingsEditorControl
    {
        /// <summary>
        /// The object being edited. It is null until Settings is assigned, and both Init and the
        /// radio handlers dereference it.
        /// </summary>
        private TranslationMemorySettingsTranslationMemoryOptionsTools _optionsTools;
        private System.Windows.Forms.NumericUpDown _translateMinMatchNumericUpDown;
        private System.Windows.Forms.Label _translateMinMatchLabel;
        private System.Windows.Forms.CheckBox _segmentUnknownSentencesCheckBox;
        private BindableRadioButton _updateTMRadioButton;
        private BindableRadioButton _updateNoneRadioButton;
        private BindableRadioButton _updateFileRadioButton;
        private Garletor.Desktop.Common.SingleLineGroupBox _updateChangedTranlationsGroupBox;
        private Garletor.Desktop.Common.SingleLineGroupBox _generalGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.Container components = null;

        public TranslationMemoryOptionsToolsControl()
        {
            InitializeComponent();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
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
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsToolsControl));
            this._updateFileRadioButton = new BindableRadioButton();
            this._updateTMRadioButton = new BindableRadioButton();
            this._updateNoneRadioButton = new BindableRadioButton();
            this._translateMinMatchNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._translateMinMatchLabel = new System.Windows.Forms.Label();
            this._segmentUnknownSentencesCheckBox = new System.Windows.Forms.CheckBox();
            this._updateChangedTranlationsGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._generalGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._translateMinMatchNumericUpDown)).BeginInit();
            this._updateChangedTranlationsGroupBox.SuspendLayout();
            this._generalGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _updateFileRadioButton
            // 
            resources.ApplyResources(this._updateFileRadioButton, "_updateFileRadioButton");
            this._updateFileRadioButton.Name = "_updateFileRadioButton";
            this._updateFileRadioButton.TrueValue = null;
            this._updateFileRadioButton.Value = null;
            this._updateFileRadioButton.CheckedChanged += new System.EventHandler(this._updateFileRadioButton_CheckedChanged);
            // 
            // _updateTMRadioButton
            // 
            resources.ApplyResources(this._updateTMRadioButton, "_updateTMRadioButton");
            this._updateTMRadioButton.Name = "_updateTMRadioButton";
            this._updateTMRadioButton.TrueValue = null;
            this._updateTMRadioButton.Value = null;
            this._updateTMRadioButton.CheckedChanged += new System.EventHandler(this._updateTMRadioButton_CheckedChanged);
            // 
            // _updateNoneRadioButton
            // 
            resources.ApplyResources(this._updateNoneRadioButton, "_updateNoneRadioButton");
            this._updateNoneRadioButton.Name = "_updateNoneRadioButton";
            this._updateNoneRadioButton.TrueValue = null;
            this._updateNoneRadioButton.Value = null;
            this._updateNoneRadioButton.CheckedChanged += new System.EventHandler(this._updateNoneRadioButton_CheckedChanged);
            // 
            // _translateMinMatchNumericUpDown
            // 
            resources.ApplyResources(this._translateMinMatchNumericUpDown, "_translateMinMatchNumericUpDown");
            this._translateMinMatchNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._translateMinMatchNumericUpDown.Name = "_translateMinMatchNumericUpDown";
            this._translateMinMatchNumericUpDown.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            // 
            // _translateMinMatchLabel
            // 
            resources.ApplyResources(this._translateMinMatchLabel, "_translateMinMatchLabel");
            this._translateMinMatchLabel.Name = "_translateMinMatchLabel";
            // 
            // _segmentUnknownSentencesCheckBox
            // 
            resources.ApplyResources(this._segmentUnknownSentencesCheckBox, "_segmentUnknownSentencesCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._segmentUnknownSentencesCheckBox, 3);
            this._segmentUnknownSentencesCheckBox.Name = "_segmentUnknownSentencesCheckBox";
            // 
            // _updateChangedTranlationsGroupBox
            // 
            this._updateChangedTranlationsGroupBox.Controls.Add(this._updateFileRadioButton);
            this._updateChangedTranlationsGroupBox.Controls.Add(this._updateTMRadioButton);
            this._updateChangedTranlationsGroupBox.Controls.Add(this._updateNoneRadioButton);
            resources.ApplyResources(this._updateChangedTranlationsGroupBox, "_updateChangedTranlationsGroupBox");
            this._updateChangedTranlationsGroupBox.Name = "_updateChangedTranlationsGroupBox";
            this._updateChangedTranlationsGroupBox.TabStop = false;
            // 
            // _generalGroupBox
            // 
            this._generalGroupBox.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this._generalGroupBox, "_generalGroupBox");
            this._generalGroupBox.Name = "_generalGroupBox";
            this._generalGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._translateMinMatchLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._segmentUnknownSentencesCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._translateMinMatchNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TranslationMemoryOptionsToolsControl
            // 
            this.Controls.Add(this._updateChangedTranlationsGroupBox);
            this.Controls.Add(this._generalGroupBox);
            this.Name = "TranslationMemoryOptionsToolsControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._translateMinMatchNumericUpDown)).EndInit();
            this._updateChangedTranlationsGroupBox.ResumeLayout(false);
            this._updateChangedTranlationsGroupBox.PerformLayout();
            this._generalGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Initializes the control
        /// </summary>
        private void Init()
        {
            // Init runs on every Settings assignment, and WinForms rejects a second Binding on the
            // same control property, so this call comes before the Add calls.
            GuiUtil.ClearDataBindings(this);

            // The designer's starting value of 70 is overwritten by the bound value, while its
            // minimum of 30 still limits input. With the default update mode, the edited value is
            // written back when the control validates.
            _translateMinMatchNumericUpDown.DataBindings.Add(new Binding("Text", _optionsTools, "TranslateMinMatch"));
            _segmentUnknownSentencesCheckBox.DataBindings.Add(new Binding("Checked", _optionsTools, "SegmentUnknownSentences"));

            // Any enum value other than these three cases leaves the radio buttons as they were.
            switch (_optionsTools.UpdateChangedTranslations)
            {
                case TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.None:
                    _updateNoneRadioButton.Checked = true;
                    _updateTMRadioButton.Checked = false;
                    _updateFileRadioButton.Checked = false;
                    break;

                case TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.TranslationMemory:
                    _updateNoneRadioButton.Checked = false;
                    _updateTMRadioButton.Checked = true;
                    _updateFileRadioButton.Checked = false;
                    break;

                case TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.File:
                    _updateNoneRadioButton.Checked = false;
                    _updateTMRadioButton.Checked = false;
                    _updateFileRadioButton.Checked = true;
                    break;
            }                
        }

        /// <summary>
        /// Each handler writes its own enum value whenever CheckedChanged fires. The value is
        /// written without looking at the button's Checked state.
        /// </summary>
        private void _updateNoneRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _optionsTools.UpdateChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.None;
        }

        private void _updateTMRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _optionsTools.UpdateChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.TranslationMemory;
        }

        private void _updateFileRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            _optionsTools.UpdateChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations.File;
        }

        #region SettingsEditorControl overrides

        public override object Settings
        {
            set
            {
                // Any other type throws InvalidCastException here. Null passes the cast but then
                // reaches Init.
                _optionsTools = (TranslationMemorySettingsTranslationMemoryOptionsTools)value;
                Init();
            }

            // This is the same instance that the bindings and radio handlers modify.
            get { return _optionsTools; }
        }


        #endregion
    }
}
