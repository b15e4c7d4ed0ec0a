/*
 * Shows the translation memory substitution settings for dates, times, numbers and measurements in
 * a WinForms panel, and edits them through data bindings. Assigning Settings stores the object and
 * calls Init, which clears old bindings and binds each check group box and combo box to a property
 * of that object. Edits to the date and time patterns redraw a read-only preview of the current
 * time in that pattern. Edits to the two separators redraw a read-only sample number. Getting
 * Settings returns the same object the bindings have been writing into.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

#endregion

namespace Garletor.Desktop.Studio.Settings
{
    /// <summary>
    /// A settings editor panel whose controls are bound straight to the settings object passed in,
    /// so changes need no separate save step here.
    /// </summary>
    public class TranslationMemoryOptionsSubstitutionControl : SettingsEditorControl
    {
        /// <summary>
        /// Null until the Settings setter runs; Init binds every control to this instance.
        /// </summary>
        TranslationMemorySettingsTranslationMemoryOptionsSubstitution _optionsSubstitution;

        public TranslationMemoryOptionsSubstitutionControl()
        {
            InitializeComponent();
        }

        NumberFormatInfo _numberFormatInfo = NumberFormatInfo.InvariantInfo;

        #region Component Designer generated code

        private System.Windows.Forms.TextBox _timePatternTextBox;
        private System.Windows.Forms.ComboBox _timePatternComboBox;
        private System.Windows.Forms.Label _timePatternLabel;
        private System.Windows.Forms.ComboBox _measurementSystemComboBox;
        private System.Windows.Forms.Label _measurementSystemLabel;
        private Garletor.Desktop.Common.CheckGroupBox _substituteDatesCheckGroupBox;
        private System.Windows.Forms.TextBox _longDatePatternTextBox;
        private System.Windows.Forms.ComboBox _longDatePatternComboBox;
        private System.Windows.Forms.Label _longDatePatternLabel;
        private System.Windows.Forms.TextBox _shortDatePatternTextBox;
        private System.Windows.Forms.ComboBox _shortDatePatternComboBox;
        private System.Windows.Forms.Label _shortDatePatternLabel;
        private System.Windows.Forms.ComboBox _decimalSeparatorComboBox;
        private System.Windows.Forms.Label _decimalSeparatorLabel;
        private System.Windows.Forms.ComboBox _groupSeparatorComboBox;
        private System.Windows.Forms.Label _groupSeparatorLabel;
        private Garletor.Desktop.Common.CheckGroupBox _substituteMeasurementsCheckGroupBox;
        private Garletor.Desktop.Common.CheckGroupBox _substituteNumbersCheckGroupBox;
        private Garletor.Desktop.Common.CheckGroupBox _substituteTimesCheckGroupBox;
        private System.Windows.Forms.TextBox _numbersTextBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here, and only on explicit
            // disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsSubstitutionControl));
            this._timePatternTextBox = new System.Windows.Forms.TextBox();
            this._timePatternComboBox = new System.Windows.Forms.ComboBox();
            this._timePatternLabel = new System.Windows.Forms.Label();
            this._measurementSystemComboBox = new System.Windows.Forms.ComboBox();
            this._measurementSystemLabel = new System.Windows.Forms.Label();
            this._substituteDatesCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._longDatePatternTextBox = new System.Windows.Forms.TextBox();
            this._longDatePatternComboBox = new System.Windows.Forms.ComboBox();
            this._longDatePatternLabel = new System.Windows.Forms.Label();
            this._shortDatePatternTextBox = new System.Windows.Forms.TextBox();
            this._shortDatePatternComboBox = new System.Windows.Forms.ComboBox();
            this._shortDatePatternLabel = new System.Windows.Forms.Label();
            this._substituteTimesCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._substituteNumbersCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._decimalSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this._decimalSeparatorLabel = new System.Windows.Forms.Label();
            this._numbersTextBox = new System.Windows.Forms.TextBox();
            this._groupSeparatorComboBox = new System.Windows.Forms.ComboBox();
            this._groupSeparatorLabel = new System.Windows.Forms.Label();
            this._substituteMeasurementsCheckGroupBox = new Garletor.Desktop.Common.CheckGroupBox();
            this._substituteDatesCheckGroupBox.SuspendLayout();
            this._substituteTimesCheckGroupBox.SuspendLayout();
            this._substituteNumbersCheckGroupBox.SuspendLayout();
            this._substituteMeasurementsCheckGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _timePatternTextBox
            // 
            resources.ApplyResources(this._timePatternTextBox, "_timePatternTextBox");
            this._timePatternTextBox.Name = "_timePatternTextBox";
            this._timePatternTextBox.ReadOnly = true;
            // 
            // _timePatternComboBox
            // 
            resources.ApplyResources(this._timePatternComboBox, "_timePatternComboBox");
            this._timePatternComboBox.Items.AddRange(new object[] {
            resources.GetString("_timePatternComboBox.Items"),
            resources.GetString("_timePatternComboBox.Items1"),
            resources.GetString("_timePatternComboBox.Items2")});
            this._timePatternComboBox.Name = "_timePatternComboBox";
            this._timePatternComboBox.TextChanged += new System.EventHandler(this._timePatternComboBox_TextChanged);
            // 
            // _timePatternLabel
            // 
            resources.ApplyResources(this._timePatternLabel, "_timePatternLabel");
            this._timePatternLabel.Name = "_timePatternLabel";
            // 
            // _measurementSystemComboBox
            // 
            this._measurementSystemComboBox.DisplayMember = "Text";
            this._measurementSystemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._measurementSystemComboBox, "_measurementSystemComboBox");
            this._measurementSystemComboBox.Name = "_measurementSystemComboBox";
            this._measurementSystemComboBox.ValueMember = "Value";
            // 
            // _measurementSystemLabel
            // 
            resources.ApplyResources(this._measurementSystemLabel, "_measurementSystemLabel");
            this._measurementSystemLabel.Name = "_measurementSystemLabel";
            // 
            // _substituteDatesCheckGroupBox
            // 
            this._substituteDatesCheckGroupBox.Controls.Add(this._longDatePatternTextBox);
            this._substituteDatesCheckGroupBox.Controls.Add(this._longDatePatternComboBox);
            this._substituteDatesCheckGroupBox.Controls.Add(this._longDatePatternLabel);
            this._substituteDatesCheckGroupBox.Controls.Add(this._shortDatePatternTextBox);
            this._substituteDatesCheckGroupBox.Controls.Add(this._shortDatePatternComboBox);
            this._substituteDatesCheckGroupBox.Controls.Add(this._shortDatePatternLabel);
            resources.ApplyResources(this._substituteDatesCheckGroupBox, "_substituteDatesCheckGroupBox");
            this._substituteDatesCheckGroupBox.Name = "_substituteDatesCheckGroupBox";
            this._substituteDatesCheckGroupBox.TabStop = false;
            // 
            // _longDatePatternTextBox
            // 
            resources.ApplyResources(this._longDatePatternTextBox, "_longDatePatternTextBox");
            this._longDatePatternTextBox.Name = "_longDatePatternTextBox";
            this._longDatePatternTextBox.ReadOnly = true;
            // 
            // _longDatePatternComboBox
            // 
            resources.ApplyResources(this._longDatePatternComboBox, "_longDatePatternComboBox");
            this._longDatePatternComboBox.Items.AddRange(new object[] {
            resources.GetString("_longDatePatternComboBox.Items"),
            resources.GetString("_longDatePatternComboBox.Items1"),
            resources.GetString("_longDatePatternComboBox.Items2")});
            this._longDatePatternComboBox.Name = "_longDatePatternComboBox";
            this._longDatePatternComboBox.TextChanged += new System.EventHandler(this._longDatePatternComboBox_TextChanged);
            // 
            // _longDatePatternLabel
            // 
            resources.ApplyResources(this._longDatePatternLabel, "_longDatePatternLabel");
            this._longDatePatternLabel.Name = "_longDatePatternLabel";
            // 
            // _shortDatePatternTextBox
            // 
            resources.ApplyResources(this._shortDatePatternTextBox, "_shortDatePatternTextBox");
            this._shortDatePatternTextBox.Name = "_shortDatePatternTextBox";
            this._shortDatePatternTextBox.ReadOnly = true;
            // 
            // _shortDatePatternComboBox
            // 
            resources.ApplyResources(this._shortDatePatternComboBox, "_shortDatePatternComboBox");
            this._shortDatePatternComboBox.Items.AddRange(new object[] {
            resources.GetString("_shortDatePatternComboBox.Items"),
            resources.GetString("_shortDatePatternComboBox.Items1"),
            resources.GetString("_shortDatePatternComboBox.Items2"),
            resources.GetString("_shortDatePatternComboBox.Items3"),
            resources.GetString("_shortDatePatternComboBox.Items4"),
            resources.GetString("_shortDatePatternComboBox.Items5")});
            this._shortDatePatternComboBox.Name = "_shortDatePatternComboBox";
            this._shortDatePatternComboBox.TextChanged += new System.EventHandler(this._shortDatePatternComboBox_TextChanged);
            // 
            // _shortDatePatternLabel
            // 
            resources.ApplyResources(this._shortDatePatternLabel, "_shortDatePatternLabel");
            this._shortDatePatternLabel.Name = "_shortDatePatternLabel";
            // 
            // _substituteTimesCheckGroupBox
            // 
            this._substituteTimesCheckGroupBox.Controls.Add(this._timePatternTextBox);
            this._substituteTimesCheckGroupBox.Controls.Add(this._timePatternComboBox);
            this._substituteTimesCheckGroupBox.Controls.Add(this._timePatternLabel);
            resources.ApplyResources(this._substituteTimesCheckGroupBox, "_substituteTimesCheckGroupBox");
            this._substituteTimesCheckGroupBox.Name = "_substituteTimesCheckGroupBox";
            this._substituteTimesCheckGroupBox.TabStop = false;
            // 
            // _substituteNumbersCheckGroupBox
            // 
            this._substituteNumbersCheckGroupBox.Controls.Add(this._decimalSeparatorComboBox);
            this._substituteNumbersCheckGroupBox.Controls.Add(this._decimalSeparatorLabel);
            this._substituteNumbersCheckGroupBox.Controls.Add(this._numbersTextBox);
            this._substituteNumbersCheckGroupBox.Controls.Add(this._groupSeparatorComboBox);
            this._substituteNumbersCheckGroupBox.Controls.Add(this._groupSeparatorLabel);
            resources.ApplyResources(this._substituteNumbersCheckGroupBox, "_substituteNumbersCheckGroupBox");
            this._substituteNumbersCheckGroupBox.Name = "_substituteNumbersCheckGroupBox";
            this._substituteNumbersCheckGroupBox.TabStop = false;
            // 
            // _decimalSeparatorComboBox
            // 
            resources.ApplyResources(this._decimalSeparatorComboBox, "_decimalSeparatorComboBox");
            this._decimalSeparatorComboBox.Items.AddRange(new object[] {
            resources.GetString("_decimalSeparatorComboBox.Items"),
            resources.GetString("_decimalSeparatorComboBox.Items1")});
            this._decimalSeparatorComboBox.Name = "_decimalSeparatorComboBox";
            // 
            // _decimalSeparatorLabel
            // 
            resources.ApplyResources(this._decimalSeparatorLabel, "_decimalSeparatorLabel");
            this._decimalSeparatorLabel.Name = "_decimalSeparatorLabel";
            // 
            // _numbersTextBox
            // 
            resources.ApplyResources(this._numbersTextBox, "_numbersTextBox");
            this._numbersTextBox.Name = "_numbersTextBox";
            this._numbersTextBox.ReadOnly = true;
            // 
            // _groupSeparatorComboBox
            // 
            resources.ApplyResources(this._groupSeparatorComboBox, "_groupSeparatorComboBox");
            this._groupSeparatorComboBox.Items.AddRange(new object[] {
            resources.GetString("_groupSeparatorComboBox.Items"),
            resources.GetString("_groupSeparatorComboBox.Items1")});
            this._groupSeparatorComboBox.Name = "_groupSeparatorComboBox";
            // 
            // _groupSeparatorLabel
            // 
            resources.ApplyResources(this._groupSeparatorLabel, "_groupSeparatorLabel");
            this._groupSeparatorLabel.Name = "_groupSeparatorLabel";
            // 
            // _substituteMeasurementsCheckGroupBox
            // 
            this._substituteMeasurementsCheckGroupBox.Controls.Add(this._measurementSystemLabel);
            this._substituteMeasurementsCheckGroupBox.Controls.Add(this._measurementSystemComboBox);
            resources.ApplyResources(this._substituteMeasurementsCheckGroupBox, "_substituteMeasurementsCheckGroupBox");
            this._substituteMeasurementsCheckGroupBox.Name = "_substituteMeasurementsCheckGroupBox";
            this._substituteMeasurementsCheckGroupBox.TabStop = false;
            // 
            // TranslationMemoryOptionsSubstitutionControl
            // 
            this.Controls.Add(this._substituteMeasurementsCheckGroupBox);
            this.Controls.Add(this._substituteNumbersCheckGroupBox);
            this.Controls.Add(this._substituteTimesCheckGroupBox);
            this.Controls.Add(this._substituteDatesCheckGroupBox);
            this.Name = "TranslationMemoryOptionsSubstitutionControl";
            resources.ApplyResources(this, "$this");
            this._substituteDatesCheckGroupBox.ResumeLayout(false);
            this._substituteDatesCheckGroupBox.PerformLayout();
            this._substituteTimesCheckGroupBox.ResumeLayout(false);
            this._substituteTimesCheckGroupBox.PerformLayout();
            this._substituteNumbersCheckGroupBox.ResumeLayout(false);
            this._substituteNumbersCheckGroupBox.PerformLayout();
            this._substituteMeasurementsCheckGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Clearing first keeps a second Settings assignment from leaving bindings on the previous
        /// object next to the new ones.
        /// </summary>
        void Init()
        {
            GuiUtil.ClearDataBindings(this);

            // Each check group box toggles one substitution category, and the controls inside it
            // hold that category's options.
            _substituteDatesCheckGroupBox.DataBindings.Add(
                new Binding("Checked", _optionsSubstitution, "SubstituteDates"));
            _shortDatePatternComboBox.DataBindings.Add(new Binding("Text", _optionsSubstitution, "ShortDatePattern"));
            _longDatePatternComboBox.DataBindings.Add(new Binding("Text", _optionsSubstitution, "LongDatePattern"));

            _substituteTimesCheckGroupBox.DataBindings.Add(
                new Binding("Checked", _optionsSubstitution, "SubstituteTimes"));
            _timePatternComboBox.DataBindings.Add(new Binding("Text", _optionsSubstitution, "TimePattern"));

            _substituteNumbersCheckGroupBox.DataBindings.Add(new Binding("Checked", _optionsSubstitution, "SubstituteNumbers"));
            _groupSeparatorComboBox.DataBindings.Add(new Binding("Text", _optionsSubstitution, "GroupSeparator"));
            _decimalSeparatorComboBox.DataBindings.Add(new Binding("Text", _optionsSubstitution, "DecimalSeparator"));

            _substituteMeasurementsCheckGroupBox.DataBindings.Add(
                new Binding("Checked", _optionsSubstitution, "SubstituteMeasurements"));

            // The measurement list is filled from the enum before its SelectedValue binding is
            // added, so the bound value has an item to match.
            ResourceEnumComboboxItem.FillComboBox(
                _measurementSystemComboBox,
                typeof (TranslationMemorySettingsTranslationMemoryOptionsSubstitutionMeasurementSystem),
                typeof (TranslationMemoryOptionsSubstitutionControl));
            _measurementSystemComboBox.DataBindings.Add(new Binding("SelectedValue", _optionsSubstitution, "MeasurementSystem"));

            // The separator combo boxes get their TextChanged handlers here rather than in
            // InitializeComponent, so the sample number follows their later edits.
            _groupSeparatorComboBox.TextChanged += _groupSeparatorComboBox_TextChanged;
            _decimalSeparatorComboBox.TextChanged += _decimalSeparatorComboBox_TextChanged;
        }

        void _shortDatePatternComboBox_TextChanged(object sender, EventArgs e)
        {
            // The preview uses the current culture. A custom pattern that cannot be parsed leaves
            // the preview empty. An empty pattern falls back to the general "G" format.
            _shortDatePatternTextBox.Text = FormatPreview(_shortDatePatternComboBox.Text);
        }

        void _longDatePatternComboBox_TextChanged(object sender, EventArgs e)
        {
            _longDatePatternTextBox.Text = FormatPreview(_longDatePatternComboBox.Text);
        }

        void _timePatternComboBox_TextChanged(object sender, EventArgs e)
        {
            _timePatternTextBox.Text = FormatPreview(_timePatternComboBox.Text);
        }

        /// <summary>
        /// Shared by the date and time previews. A pattern the current culture cannot apply raises
        /// FormatException, and that exception is swallowed to return an empty string.
        /// </summary>
        private static string FormatPreview(string pattern)
        {
            try
            {
                return DateTime.Now.ToString(pattern);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        void _groupSeparatorComboBox_TextChanged(object sender, EventArgs e)
        {
            UpdateNumbersTextBox();
        }

        void _decimalSeparatorComboBox_TextChanged(object sender, EventArgs e)
        {
            UpdateNumbersTextBox();
        }

        /// <summary>
        /// The group separator goes between digit groups and the decimal separator before the last
        /// two digits. For example, "," and "." give "1,234,567.89". An empty group separator gives
        /// "1234567.89".
        /// </summary>
        void UpdateNumbersTextBox()
        {
            _numbersTextBox.Text = string.Format("1{0}234{0}567{1}89", _groupSeparatorComboBox.Text,
                _decimalSeparatorComboBox.Text);
        }

        /// <summary>
        /// The getter returns the live bound object, not a copy. The setter casts, so a value of
        /// another type throws InvalidCastException before Init runs.
        /// </summary>
        public override object Settings
        {
            get
            {
                return _optionsSubstitution;
            }
            set
            {
                _optionsSubstitution = (TranslationMemorySettingsTranslationMemoryOptionsSubstitution)value;
                Init();
            }
        }
    }
}
