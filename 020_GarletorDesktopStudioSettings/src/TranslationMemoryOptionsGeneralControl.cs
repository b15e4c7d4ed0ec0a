/*
 * A settings panel that edits a translation memory options object through WinForms controls.
 * Assigning Settings stores the object and calls Init, which rebinds the numeric and check box
 * controls to its General and Tools parts. Init then checks the radio buttons that match the two
 * stored update-attribute enums. The radio handlers write their enum value back into
 * _options.General. Both Init and the TM setter recompute whether the multiple-translations check
 * box is enabled, using _tm and the inherited Mode.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Common;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using Label=System.Windows.Forms.Label;

namespace Garletor.Desktop.Studio.Settings
{
	/// <summary>
	/// This user control is used to display general settings for the translation memory options.
	/// </summary>
	public class TranslationMemoryOptionsGeneralControl : SettingsEditorControl
	{
        /// <summary>
        /// Null until TM is assigned; while null, the multiple-translations check box is enabled
        /// only when Mode is Trusted.
        /// </summary>
        TMDefinition _tm = null;
        /// <summary>
        /// The object the controls bind to; set only through the Settings setter, and dereferenced
        /// by Init and every radio handler.
        /// </summary>
        TranslationMemorySettingsTranslationMemoryOptions _options = null;

        private Label _minMatchValueLabel;
        private NumericUpDown _minMatchValueNumericUpDown;
        private Label _maxHitsLabel;
        private NumericUpDown _maxHitsNumericUpDown;
        private SingleLineGroupBox _switchesGroupBox;
        private CheckBox _displayTimeCheckBox;
        private CheckBox _copySourceOnNoMatchCheckBox;
        private SingleLineGroupBox _updatingGroupBox;
        private Label _updateAttributesForUsedTranlationsLabel;
        private BindableRadioButton _usedUnchangedRadioButton;
        private BindableRadioButton _usedMergeRadioButton;
        private BindableRadioButton _usedOverwriteRadioButton;
        private BindableRadioButton _changedOverwriteRadioButton;
        private BindableRadioButton _changedMergeRadioButton;
        private BindableRadioButton _changedUnchangedRadioButton;
        private Label _updateAttributesForChangedTranlationsLabel;
        private CheckBox _stripTagsFromTargetCheckBox;
        private SingleLineGroupBox _multipleTranslationsGroupBox;
        private CheckBox _alwaysAddNewTUWhenTargetsDifferCheckBox;
        private TableLayoutPanel _tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox _groupBoxUsedOptions;
        private GroupBox _groupBoxChangedOptions;
        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it here.
        /// </summary>
        private System.ComponentModel.Container components;

		/// <summary>
		/// Create the user control.
		/// </summary>
		public TranslationMemoryOptionsGeneralControl()
		{
			// Only builds the controls with designer defaults; nothing is bound until Settings is
			// assigned.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsGeneralControl));
            this._minMatchValueLabel = new System.Windows.Forms.Label();
            this._minMatchValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._maxHitsLabel = new System.Windows.Forms.Label();
            this._maxHitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._switchesGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._stripTagsFromTargetCheckBox = new System.Windows.Forms.CheckBox();
            this._copySourceOnNoMatchCheckBox = new System.Windows.Forms.CheckBox();
            this._displayTimeCheckBox = new System.Windows.Forms.CheckBox();
            this._updatingGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._changedOverwriteRadioButton = new BindableRadioButton();
            this._usedOverwriteRadioButton = new BindableRadioButton();
            this._changedMergeRadioButton = new BindableRadioButton();
            this._updateAttributesForUsedTranlationsLabel = new System.Windows.Forms.Label();
            this._changedUnchangedRadioButton = new BindableRadioButton();
            this._usedMergeRadioButton = new BindableRadioButton();
            this._updateAttributesForChangedTranlationsLabel = new System.Windows.Forms.Label();
            this._usedUnchangedRadioButton = new BindableRadioButton();
            this._multipleTranslationsGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._alwaysAddNewTUWhenTargetsDifferCheckBox = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._groupBoxUsedOptions = new System.Windows.Forms.GroupBox();
            this._groupBoxChangedOptions = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxHitsNumericUpDown)).BeginInit();
            this._switchesGroupBox.SuspendLayout();
            this._updatingGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._multipleTranslationsGroupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._groupBoxUsedOptions.SuspendLayout();
            this._groupBoxChangedOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _minMatchValueLabel
            // 
            resources.ApplyResources(this._minMatchValueLabel, "_minMatchValueLabel");
            this._minMatchValueLabel.Name = "_minMatchValueLabel";
            // 
            // _minMatchValueNumericUpDown
            // 
            resources.ApplyResources(this._minMatchValueNumericUpDown, "_minMatchValueNumericUpDown");
            this._minMatchValueNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._minMatchValueNumericUpDown.Name = "_minMatchValueNumericUpDown";
            this._minMatchValueNumericUpDown.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            // 
            // _maxHitsLabel
            // 
            resources.ApplyResources(this._maxHitsLabel, "_maxHitsLabel");
            this._maxHitsLabel.Name = "_maxHitsLabel";
            // 
            // _maxHitsNumericUpDown
            // 
            resources.ApplyResources(this._maxHitsNumericUpDown, "_maxHitsNumericUpDown");
            this._maxHitsNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._maxHitsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._maxHitsNumericUpDown.Name = "_maxHitsNumericUpDown";
            this._maxHitsNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // _switchesGroupBox
            // 
            resources.ApplyResources(this._switchesGroupBox, "_switchesGroupBox");
            this._switchesGroupBox.Controls.Add(this._stripTagsFromTargetCheckBox);
            this._switchesGroupBox.Controls.Add(this._copySourceOnNoMatchCheckBox);
            this._switchesGroupBox.Controls.Add(this._displayTimeCheckBox);
            this._switchesGroupBox.Name = "_switchesGroupBox";
            this._switchesGroupBox.TabStop = false;
            // 
            // _stripTagsFromTargetCheckBox
            // 
            resources.ApplyResources(this._stripTagsFromTargetCheckBox, "_stripTagsFromTargetCheckBox");
            this._stripTagsFromTargetCheckBox.Name = "_stripTagsFromTargetCheckBox";
            // 
            // _copySourceOnNoMatchCheckBox
            // 
            resources.ApplyResources(this._copySourceOnNoMatchCheckBox, "_copySourceOnNoMatchCheckBox");
            this._copySourceOnNoMatchCheckBox.Checked = true;
            this._copySourceOnNoMatchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._copySourceOnNoMatchCheckBox.Name = "_copySourceOnNoMatchCheckBox";
            // 
            // _displayTimeCheckBox
            // 
            resources.ApplyResources(this._displayTimeCheckBox, "_displayTimeCheckBox");
            this._displayTimeCheckBox.Checked = true;
            this._displayTimeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._displayTimeCheckBox.Name = "_displayTimeCheckBox";
            // 
            // _updatingGroupBox
            // 
            resources.ApplyResources(this._updatingGroupBox, "_updatingGroupBox");
            this._updatingGroupBox.Controls.Add(this.tableLayoutPanel1);
            this._updatingGroupBox.Name = "_updatingGroupBox";
            this._updatingGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._groupBoxChangedOptions, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._updateAttributesForUsedTranlationsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._groupBoxUsedOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._updateAttributesForChangedTranlationsLabel, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _changedOverwriteRadioButton
            // 
            resources.ApplyResources(this._changedOverwriteRadioButton, "_changedOverwriteRadioButton");
            this._changedOverwriteRadioButton.Name = "_changedOverwriteRadioButton";
            this._changedOverwriteRadioButton.TrueValue = null;
            this._changedOverwriteRadioButton.Value = null;
            this._changedOverwriteRadioButton.CheckedChanged += new System.EventHandler(this._changedOverwriteRadioButton_CheckedChanged);
            // 
            // _usedOverwriteRadioButton
            // 
            resources.ApplyResources(this._usedOverwriteRadioButton, "_usedOverwriteRadioButton");
            this._usedOverwriteRadioButton.Name = "_usedOverwriteRadioButton";
            this._usedOverwriteRadioButton.TrueValue = null;
            this._usedOverwriteRadioButton.Value = null;
            this._usedOverwriteRadioButton.CheckedChanged += new System.EventHandler(this._usedOverwriteRadioButton_CheckedChanged);
            // 
            // _changedMergeRadioButton
            // 
            resources.ApplyResources(this._changedMergeRadioButton, "_changedMergeRadioButton");
            this._changedMergeRadioButton.Name = "_changedMergeRadioButton";
            this._changedMergeRadioButton.TrueValue = null;
            this._changedMergeRadioButton.Value = null;
            this._changedMergeRadioButton.CheckedChanged += new System.EventHandler(this._changedMergeRadioButton_CheckedChanged);
            // 
            // _updateAttributesForUsedTranlationsLabel
            // 
            resources.ApplyResources(this._updateAttributesForUsedTranlationsLabel, "_updateAttributesForUsedTranlationsLabel");
            this._updateAttributesForUsedTranlationsLabel.Name = "_updateAttributesForUsedTranlationsLabel";
            // 
            // _changedUnchangedRadioButton
            // 
            resources.ApplyResources(this._changedUnchangedRadioButton, "_changedUnchangedRadioButton");
            this._changedUnchangedRadioButton.Name = "_changedUnchangedRadioButton";
            this._changedUnchangedRadioButton.TrueValue = null;
            this._changedUnchangedRadioButton.Value = null;
            this._changedUnchangedRadioButton.CheckedChanged += new System.EventHandler(this._changedUnchangedRadioButton_CheckedChanged);
            // 
            // _usedMergeRadioButton
            // 
            resources.ApplyResources(this._usedMergeRadioButton, "_usedMergeRadioButton");
            this._usedMergeRadioButton.Name = "_usedMergeRadioButton";
            this._usedMergeRadioButton.TrueValue = null;
            this._usedMergeRadioButton.Value = null;
            this._usedMergeRadioButton.CheckedChanged += new System.EventHandler(this._usedMergeRadioButton_CheckedChanged);
            // 
            // _updateAttributesForChangedTranlationsLabel
            // 
            resources.ApplyResources(this._updateAttributesForChangedTranlationsLabel, "_updateAttributesForChangedTranlationsLabel");
            this._updateAttributesForChangedTranlationsLabel.Name = "_updateAttributesForChangedTranlationsLabel";
            // 
            // _usedUnchangedRadioButton
            // 
            resources.ApplyResources(this._usedUnchangedRadioButton, "_usedUnchangedRadioButton");
            this._usedUnchangedRadioButton.Name = "_usedUnchangedRadioButton";
            this._usedUnchangedRadioButton.TrueValue = null;
            this._usedUnchangedRadioButton.Value = null;
            this._usedUnchangedRadioButton.CheckedChanged += new System.EventHandler(this._usedUnchangedRadioButton_CheckedChanged);
            // 
            // _multipleTranslationsGroupBox
            // 
            resources.ApplyResources(this._multipleTranslationsGroupBox, "_multipleTranslationsGroupBox");
            this._multipleTranslationsGroupBox.Controls.Add(this._alwaysAddNewTUWhenTargetsDifferCheckBox);
            this._multipleTranslationsGroupBox.Name = "_multipleTranslationsGroupBox";
            this._multipleTranslationsGroupBox.TabStop = false;
            this._multipleTranslationsGroupBox.Enter += new System.EventHandler(this._multipleTranslationsGroupBox_Enter);
            // 
            // _alwaysAddNewTUWhenTargetsDifferCheckBox
            // 
            resources.ApplyResources(this._alwaysAddNewTUWhenTargetsDifferCheckBox, "_alwaysAddNewTUWhenTargetsDifferCheckBox");
            this._alwaysAddNewTUWhenTargetsDifferCheckBox.Name = "_alwaysAddNewTUWhenTargetsDifferCheckBox";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._minMatchValueLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._maxHitsLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._minMatchValueNumericUpDown, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._maxHitsNumericUpDown, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _groupBoxUsedOptions
            // 
            resources.ApplyResources(this._groupBoxUsedOptions, "_groupBoxUsedOptions");
            this._groupBoxUsedOptions.Controls.Add(this._usedOverwriteRadioButton);
            this._groupBoxUsedOptions.Controls.Add(this._usedUnchangedRadioButton);
            this._groupBoxUsedOptions.Controls.Add(this._usedMergeRadioButton);
            this._groupBoxUsedOptions.Name = "_groupBoxUsedOptions";
            this._groupBoxUsedOptions.TabStop = false;
            // 
            // _groupBoxChangedOptions
            // 
            resources.ApplyResources(this._groupBoxChangedOptions, "_groupBoxChangedOptions");
            this._groupBoxChangedOptions.Controls.Add(this._changedOverwriteRadioButton);
            this._groupBoxChangedOptions.Controls.Add(this._changedUnchangedRadioButton);
            this._groupBoxChangedOptions.Controls.Add(this._changedMergeRadioButton);
            this._groupBoxChangedOptions.Name = "_groupBoxChangedOptions";
            this._groupBoxChangedOptions.TabStop = false;
            // 
            // TranslationMemoryOptionsGeneralControl
            // 
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._multipleTranslationsGroupBox);
            this.Controls.Add(this._updatingGroupBox);
            this.Controls.Add(this._switchesGroupBox);
            this.Name = "TranslationMemoryOptionsGeneralControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maxHitsNumericUpDown)).EndInit();
            this._switchesGroupBox.ResumeLayout(false);
            this._switchesGroupBox.PerformLayout();
            this._updatingGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._multipleTranslationsGroupBox.ResumeLayout(false);
            this._multipleTranslationsGroupBox.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._groupBoxUsedOptions.ResumeLayout(false);
            this._groupBoxUsedOptions.PerformLayout();
            this._groupBoxChangedOptions.ResumeLayout(false);
            this._groupBoxChangedOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// The numeric controls are bound through their string Text property rather than Value,
        /// which is what this suppression covers.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Windows.Forms.NumericUpDown.set_Text(System.String)")]
		private void Init()
		{
            // Init runs on every Settings assignment, and WinForms throws ArgumentException if a
            // second binding targets the same control property, so the old bindings must go first.
            GuiUtil.ClearDataBindings(this);
            // Values pass through Text as strings and are held to the designer ranges: minimum
            // match at least 30, and maximum hits from 1 to 50 (e.g. MaxHits 5 shows "5").
            _minMatchValueNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _options.General, "MinMatchValue"));
            _maxHitsNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _options.General, "MaxHits"));
            _displayTimeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", _options.General, "DisplayTime"));
            _copySourceOnNoMatchCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", _options.General, "CopySourceOnNoMatch"));
            _stripTagsFromTargetCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", _options.General, "StripTagsFromTarget"));
            // This one binds to the Tools part, not General, unlike the bindings above.
            _alwaysAddNewTUWhenTargetsDifferCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", _options.Tools, "AlwaysAddNewTUWhenTargetsDiffer"));

            // Setting Checked raises CheckedChanged, so the handlers run and assign to
            // _options.General during Init. An enum value outside the three cases leaves the
            // buttons as they were.
            switch (_options.General.UpdateAttributesForUsedTranslations)
            {
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Unchanged:
                    _usedUnchangedRadioButton.Checked = true;
                    _usedMergeRadioButton.Checked = false;
                    _usedOverwriteRadioButton.Checked = false;
                    break;
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Combine:
                    _usedUnchangedRadioButton.Checked = false;
                    _usedMergeRadioButton.Checked = true;
                    _usedOverwriteRadioButton.Checked = false;
                    break;
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Overwrite:
                    _usedUnchangedRadioButton.Checked = false;
                    _usedMergeRadioButton.Checked = false;
                    _usedOverwriteRadioButton.Checked = true;
                    break;
            }

            switch (_options.General.UpdateAttributesForChangedTranslations)
            {
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Unchanged:
                    _changedUnchangedRadioButton.Checked = true;
                    _changedMergeRadioButton.Checked = false;
                    _changedOverwriteRadioButton.Checked = false;
                    break;
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Combine:
                    _changedUnchangedRadioButton.Checked = false;
                    _changedMergeRadioButton.Checked = true;
                    _changedOverwriteRadioButton.Checked = false;
                    break;
                case TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Overwrite:
                    _changedUnchangedRadioButton.Checked = false;
                    _changedMergeRadioButton.Checked = false;
                    _changedOverwriteRadioButton.Checked = true;
                    break;
            }

            // Recomputes the check box's enabled state against the freshly bound options.
            OnTMChanged(EventArgs.Empty);
		}

        /// <summary>
        /// Assigns its value whenever the button's checked state changes; the same pattern holds
        /// for the five handlers below.
        /// </summary>
        private void _usedUnchangedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForUsedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Unchanged;
        }

        private void _usedMergeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForUsedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Combine;
        }

        private void _usedOverwriteRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForUsedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations.Overwrite;
        }

        private void _changedUnchangedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Unchanged;
        }

        private void _changedMergeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Combine;
        }

        private void _changedOverwriteRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _options.General.UpdateAttributesForChangedTranslations = TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations.Overwrite;
        }

        /// <summary>
        /// Get/Set the settings.
        /// </summary>
        public override object Settings
        {
            get
            {
                // Returns the same instance the bindings edit, so changes made in the controls are
                // already in it.
                return _options;
            }
            set
            {
                // A value of another type throws InvalidCastException here; null passes the cast,
                // but Init then throws when it reads General.
                _options = ((TranslationMemorySettingsTranslationMemoryOptions)(value));
                Init();
            }
        }

        /// <summary>
        /// Raised when the tm has changed.
        /// </summary>
        protected void OnTMChanged(EventArgs e)
        {
            // InvokeRequired is true when called off the thread that created the control's handle.
            // Invoke blocks until the UI thread has run the update. The event args are not passed
            // on.
            if (InvokeRequired)
            {
                Invoke(new ThreadStart(OnTmChangedImpl));
            }
            else
            {
                OnTmChangedImpl();
            }
        }

        private void OnTmChangedImpl()
        {
            // Worked cases: Mode Trusted gives enabled whatever _tm is. Otherwise it is enabled
            // only when _tm is non-null and reports MultipleTranslationSupported.
            _alwaysAddNewTUWhenTargetsDifferCheckBox.Enabled = Mode == GuiMode.Trusted || (_tm != null && _tm.MultipleTranslationSupported);
        }

        /// <summary>
        /// Get/Set the global TM.
        /// </summary>
        public override TMDefinition TM
        {
            get
            {
                return _tm;
            }
            set
            {
                // Assigning the instance already held does nothing, so the enabled state is
                // recomputed only on a real change.
                if (_tm != value)
                {
                    _tm = value;
                    OnTMChanged(EventArgs.Empty);
                }
            }
        }

        private void _multipleTranslationsGroupBox_Enter(object sender, EventArgs e)
        {

        }
    }
}
