/*
 * Windows Forms editor for concordance search options. Assigning Settings stores the options
 * object and, through Init, binds the numeric and check box controls to it. The reference TM name
 * is not bound: SetReferenceTm copies it into the text box, and the TextChanged handler copies
 * edits back. Assigning TM also refreshes that text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class TranslationMemoryOptionsConcordanceControl : SettingsEditorControl
	{
    	/// <summary>
    	/// Null until Settings is assigned; the reference TM handlers check for that.
    	/// </summary>
    	private TranslationMemorySettingsTranslationMemoryOptionsConcordance _optionsConcordance;
		private TMDefinition _tm;

	    private NumericUpDown _maxHitsNumericUpDown;
		private Label _maxHitsLabel;
		private NumericUpDown _minMatchValueNumericUpDown;
		private Label _minMatchValueLabel;
		private CheckBox _searchFirstInReferenceTMCheckBox;
		private TextBox _referenceTMTextBox;
		private CheckBox _applyCurrentFilterSettingsCheckBox;
    private CheckBox _displayTUInformationCheckBox;
    private TableLayoutPanel _tableLayoutPanel;

	    private Container components = null;

		public TranslationMemoryOptionsConcordanceControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsConcordanceControl));
            this._maxHitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._maxHitsLabel = new System.Windows.Forms.Label();
            this._minMatchValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._minMatchValueLabel = new System.Windows.Forms.Label();
            this._searchFirstInReferenceTMCheckBox = new System.Windows.Forms.CheckBox();
            this._referenceTMTextBox = new System.Windows.Forms.TextBox();
            this._applyCurrentFilterSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this._displayTUInformationCheckBox = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._maxHitsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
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
            30,
            0,
            0,
            0});
            // 
            // _maxHitsLabel
            // 
            resources.ApplyResources(this._maxHitsLabel, "_maxHitsLabel");
            this._maxHitsLabel.Name = "_maxHitsLabel";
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
            // _minMatchValueLabel
            // 
            resources.ApplyResources(this._minMatchValueLabel, "_minMatchValueLabel");
            this._minMatchValueLabel.Name = "_minMatchValueLabel";
            // 
            // _searchFirstInReferenceTMCheckBox
            // 
            resources.ApplyResources(this._searchFirstInReferenceTMCheckBox, "_searchFirstInReferenceTMCheckBox");
            this._searchFirstInReferenceTMCheckBox.Name = "_searchFirstInReferenceTMCheckBox";
            resources.ApplyResources(this._referenceTMTextBox, "_referenceTMTextBox");
            this._tableLayoutPanel.SetColumnSpan(this._referenceTMTextBox, 2);
            this._referenceTMTextBox.Name = "_referenceTMTextBox";
            this._referenceTMTextBox.TextChanged += new System.EventHandler(this._referenceTMTextBox_TextChanged);
            // 
            // _applyCurrentFilterSettingsCheckBox
            // 
            resources.ApplyResources(this._applyCurrentFilterSettingsCheckBox, "_applyCurrentFilterSettingsCheckBox");
            this._tableLayoutPanel.SetColumnSpan(this._applyCurrentFilterSettingsCheckBox, 3);
            this._applyCurrentFilterSettingsCheckBox.Name = "_applyCurrentFilterSettingsCheckBox";
            // 
            // _displayTUInformationCheckBox
            // 
            resources.ApplyResources(this._displayTUInformationCheckBox, "_displayTUInformationCheckBox");
            this._tableLayoutPanel.SetColumnSpan(this._displayTUInformationCheckBox, 3);
            this._displayTUInformationCheckBox.Name = "_displayTUInformationCheckBox";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._minMatchValueLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._displayTUInformationCheckBox, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._minMatchValueNumericUpDown, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._applyCurrentFilterSettingsCheckBox, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._maxHitsLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._searchFirstInReferenceTMCheckBox, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._referenceTMTextBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._maxHitsNumericUpDown, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // TranslationMemoryOptionsConcordanceControl
            // 
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "TranslationMemoryOptionsConcordanceControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._maxHitsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minMatchValueNumericUpDown)).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void Init()
		{
			// Clears earlier bindings first, so assigning Settings again does not leave controls
			// bound to the previous options object.
			GuiUtil.ClearDataBindings(this);
			// Binds the Text property, so these values pass through the binding as strings.
			_minMatchValueNumericUpDown.DataBindings.Add(new Binding("Text", _optionsConcordance, "MinMatchValue"));
			_maxHitsNumericUpDown.DataBindings.Add(new Binding("Text", _optionsConcordance, "MaxHits"));
			_searchFirstInReferenceTMCheckBox.DataBindings.Add(new Binding("Checked", _optionsConcordance, "SearchFirstInReferenceTM"));
			_applyCurrentFilterSettingsCheckBox.DataBindings.Add(new Binding("Checked", _optionsConcordance, "ApplyCurrentFilterSettings"));
    		_displayTUInformationCheckBox.DataBindings.Add(new Binding("Checked", _optionsConcordance, "DisplayTUInformation"));
			// Runs last, after the bindings are set up; setting the text box can raise
			// TextChanged, which writes back to the same object.
			SetReferenceTm();
		}

		/// <summary>
		/// Shows the stored reference TM name; the text box writes it back as it is edited.
		/// </summary>
		private void SetReferenceTm()
		{
			// With no options object yet, the box shows an empty string.
			_referenceTMTextBox.Text = _optionsConcordance == null ? "" : _optionsConcordance.ReferenceTM;
		}

		private void _referenceTMTextBox_TextChanged(object sender, EventArgs e)
		{
			// An empty box does not turn a stored null into an empty string: with ReferenceTM null
			// and Text "", nothing is written.
			if (_optionsConcordance != null && (_optionsConcordance.ReferenceTM != null || _referenceTMTextBox.Text.Length > 0))
			{
				_optionsConcordance.ReferenceTM = _referenceTMTextBox.Text;
			}
		}

		#region Properties
		public override object Settings
		{
			get
			{
				return _optionsConcordance;
			}
			set
			{
				// A value of another type throws InvalidCastException.
				_optionsConcordance = (TranslationMemorySettingsTranslationMemoryOptionsConcordance)value;
				Init();
			}
		}

		public override TMDefinition TM
		{
			get
			{
				return _tm;
			}
			set
			{
				_tm = value;
				// Only refreshes the shown reference TM name from the current options.
				SetReferenceTm();
			}
		}
		#endregion
	}
}
