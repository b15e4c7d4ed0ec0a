/*
 * A settings-editor panel that edits translation memory penalty values through six numeric
 * spinners and one check box, arranged in a table inside a group box. The constructor only builds
 * the controls. Setting the Settings property stores the penalties object and binds every control
 * to one of its properties, so edits go straight into that object. Reading Settings returns the
 * same object.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class TranslationMemoryOptionsPenaltiesControl : SettingsEditorControl
	{

		/// <summary>
		/// The object being edited; it stays null and no control is bound until Settings is
		/// assigned.
		/// </summary>
		private TranslationMemorySettingsTranslationMemoryOptionsPenalties _optionsPenalties;

		#region UI fields
		private Label _formattingLabel;
		private NumericUpDown _formattingNumericUpDown;
		private NumericUpDown _attributeNumericUpDown;
		private NumericUpDown _placeableNumericUpDown;
		private Label _placeableLabel;
		private NumericUpDown _alignmentNumericUpDown;
		private Label _alignmentLabel;
		private NumericUpDown _machineTranslationNumericUpDown;
		private Label _machineTranslationLabel;
		private NumericUpDown _multipleTranslationsNumericUpDown;
		private Label _multipleTranslationsLabel;
		private CheckBox _applyPlaceablePenaltyOnSourceTagDifferenceCheckBox;
		private SingleLineGroupBox _penaltiesGroupBox;
		private Label _attributeLabel;
		private TableLayoutPanel _tableLayoutPanel;
		#endregion

		public TranslationMemoryOptionsPenaltiesControl()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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


		/// <summary>
		/// Formatting, attribute and placeable spinners are capped at 20; alignment, machine
		/// translation and multiple translations at 30. Text and positions come from resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryOptionsPenaltiesControl));
			this._formattingLabel = new System.Windows.Forms.Label();
			this._formattingNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._attributeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._placeableNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._placeableLabel = new System.Windows.Forms.Label();
			this._alignmentNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._alignmentLabel = new System.Windows.Forms.Label();
			this._machineTranslationNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._machineTranslationLabel = new System.Windows.Forms.Label();
			this._multipleTranslationsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this._multipleTranslationsLabel = new System.Windows.Forms.Label();
			this._applyPlaceablePenaltyOnSourceTagDifferenceCheckBox = new System.Windows.Forms.CheckBox();
			this._penaltiesGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
			this._attributeLabel = new System.Windows.Forms.Label();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this._formattingNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._attributeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._placeableNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._alignmentNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._machineTranslationNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._multipleTranslationsNumericUpDown)).BeginInit();
			this._penaltiesGroupBox.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _formattingLabel
			// 
			resources.ApplyResources(this._formattingLabel, "_formattingLabel");
			this._formattingLabel.Name = "_formattingLabel";
			// 
			// _formattingNumericUpDown
			// 
			resources.ApplyResources(this._formattingNumericUpDown, "_formattingNumericUpDown");
			this._formattingNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this._formattingNumericUpDown.Name = "_formattingNumericUpDown";
			// 
			// _attributeNumericUpDown
			// 
			resources.ApplyResources(this._attributeNumericUpDown, "_attributeNumericUpDown");
			this._attributeNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this._attributeNumericUpDown.Name = "_attributeNumericUpDown";
			// 
			// _placeableNumericUpDown
			// 
			resources.ApplyResources(this._placeableNumericUpDown, "_placeableNumericUpDown");
			this._placeableNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this._placeableNumericUpDown.Name = "_placeableNumericUpDown";
			// 
			// _placeableLabel
			// 
			resources.ApplyResources(this._placeableLabel, "_placeableLabel");
			this._placeableLabel.Name = "_placeableLabel";
			// 
			// _alignmentNumericUpDown
			// 
			resources.ApplyResources(this._alignmentNumericUpDown, "_alignmentNumericUpDown");
			this._alignmentNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this._alignmentNumericUpDown.Name = "_alignmentNumericUpDown";
			// 
			// _alignmentLabel
			// 
			resources.ApplyResources(this._alignmentLabel, "_alignmentLabel");
			this._alignmentLabel.Name = "_alignmentLabel";
			// 
			// _machineTranslationNumericUpDown
			// 
			resources.ApplyResources(this._machineTranslationNumericUpDown, "_machineTranslationNumericUpDown");
			this._machineTranslationNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this._machineTranslationNumericUpDown.Name = "_machineTranslationNumericUpDown";
			// 
			// _machineTranslationLabel
			// 
			resources.ApplyResources(this._machineTranslationLabel, "_machineTranslationLabel");
			this._machineTranslationLabel.Name = "_machineTranslationLabel";
			// 
			// _multipleTranslationsNumericUpDown
			// 
			resources.ApplyResources(this._multipleTranslationsNumericUpDown, "_multipleTranslationsNumericUpDown");
			this._multipleTranslationsNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this._multipleTranslationsNumericUpDown.Name = "_multipleTranslationsNumericUpDown";
			// 
			// _multipleTranslationsLabel
			// 
			resources.ApplyResources(this._multipleTranslationsLabel, "_multipleTranslationsLabel");
			this._multipleTranslationsLabel.Name = "_multipleTranslationsLabel";
			// 
			// _applyPlaceablePenaltyOnSourceTagDifferenceCheckBox
			// 
			resources.ApplyResources(this._applyPlaceablePenaltyOnSourceTagDifferenceCheckBox, "_applyPlaceablePenaltyOnSourceTagDifferenceCheckBox");
			this._tableLayoutPanel.SetColumnSpan(this._applyPlaceablePenaltyOnSourceTagDifferenceCheckBox, 3);
			this._applyPlaceablePenaltyOnSourceTagDifferenceCheckBox.Name = "_applyPlaceablePenaltyOnSourceTagDifferenceCheckBox";
			// 
			// _penaltiesGroupBox
			// 
			this._penaltiesGroupBox.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._penaltiesGroupBox, "_penaltiesGroupBox");
			this._penaltiesGroupBox.Name = "_penaltiesGroupBox";
			this._penaltiesGroupBox.TabStop = false;
			// 
			// _attributeLabel
			// 
			resources.ApplyResources(this._attributeLabel, "_attributeLabel");
			this._attributeLabel.Name = "_attributeLabel";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._multipleTranslationsNumericUpDown, 1, 5);
			this._tableLayoutPanel.Controls.Add(this._machineTranslationNumericUpDown, 1, 4);
			this._tableLayoutPanel.Controls.Add(this._alignmentNumericUpDown, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._placeableNumericUpDown, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._attributeNumericUpDown, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._formattingNumericUpDown, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._multipleTranslationsLabel, 0, 5);
			this._tableLayoutPanel.Controls.Add(this._machineTranslationLabel, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._applyPlaceablePenaltyOnSourceTagDifferenceCheckBox, 0, 6);
			this._tableLayoutPanel.Controls.Add(this._alignmentLabel, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._placeableLabel, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._attributeLabel, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._formattingLabel, 0, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// TranslationMemoryOptionsPenaltiesControl
			// 
			this.Controls.Add(this._penaltiesGroupBox);
			this.Name = "TranslationMemoryOptionsPenaltiesControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this._formattingNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._attributeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._placeableNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._alignmentNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._machineTranslationNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._multipleTranslationsNumericUpDown)).EndInit();
			this._penaltiesGroupBox.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void Init()
		{
			// Removes earlier bindings so that assigning Settings again does not add a second
			// binding for the same control property.
			GuiUtil.ClearDataBindings(this);
			
			// Binding goes through Text, so each value passes as a string converted to the
			// property's type.
			_formattingNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "Formatting"));
			_attributeNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "Attribute"));
			_placeableNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "Placeable"));
			_alignmentNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "Alignment"));
			_machineTranslationNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "MachineTranslation"));
			_multipleTranslationsNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", _optionsPenalties, "MultipleTranslations"));
			_applyPlaceablePenaltyOnSourceTagDifferenceCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", _optionsPenalties, "ApplyPlaceablePenaltyOnSourceTagDifference"));
		}

		public override Object Settings 
		{
			get
			{
				return _optionsPenalties;
			}
			set
			{
				// Any other type throws InvalidCastException here.
				_optionsPenalties = (TranslationMemorySettingsTranslationMemoryOptionsPenalties)value;
				Init();
			}
		}
	}
}
