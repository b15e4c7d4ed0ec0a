/*
 * Edits the Application part of an STaggerSettingsType object as a settings page. Assigning
 * Settings stores the object and calls Init, which clears old bindings, fills every combo box with
 * items for an enum type using this control's resources, and binds the combo boxes and the numeric
 * field to properties of the Application object. The settings' Type decides which further rows are
 * bound and which are hidden: InterLeaf keeps the character-set and translation-hyphenation rows,
 * and any other type keeps the read-only-components and hyphenation rows. A resize handler keeps
 * the source marker label as wide as the line-break label.
 */
using System;
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Settings
{
  /// <summary>
  /// Overrides Settings from SettingsEditorControl, and the value passed in must be an
  /// STaggerSettingsType.
  /// </summary>
  public class STaggerSettingsApplicationControl : SettingsEditorControl
  {
    private System.Windows.Forms.ComboBox _readOnlyComponentsComboBox;
    private System.Windows.Forms.Label _readOnlyComponentsLabel;

    private STaggerSettingsType _sTaggerSettings;
    private System.Windows.Forms.ComboBox _hyphenationComboBox;
    private System.Windows.Forms.Label _hyphenationLabel;
    private System.Windows.Forms.Label _translationHyphenationLabel;
    private System.Windows.Forms.ComboBox _translationHyphenationComboBox;
    private System.Windows.Forms.Label _smartQuotesLabel;
    private System.Windows.Forms.ComboBox _smartQuotesComboBox;
    /// <summary>
    /// Holds an eight-row table of label and combo pairs, one row per output option; Init hides
    /// some rows and sets this box's height to fit the rest.
    /// </summary>
    private Common.SingleLineGroupBox _outputGroupBox;    
    private Common.SingleLineGroupBox _sourceMarkerLengthGroupBox;
    private System.Windows.Forms.Label _sourceMarkerLabel;
    private System.Windows.Forms.Label _sourceMarkerLengthCharactersLabel;
    /// <summary>
    /// The designer limits it to 1000, and Init binds it through its Text rather than its Value.
    /// </summary>
    private System.Windows.Forms.NumericUpDown _sourceMarkerLengthNumericUpDown;
    private System.Windows.Forms.Label _lineBreakBeforeHrLabel;
    private System.Windows.Forms.ComboBox _lineBreakBeforeHrComboBox;
    private System.Windows.Forms.Label _markerPlaceHoldersLabel;
    private System.Windows.Forms.ComboBox _markerPlaceHoldersComboBox;
    private System.Windows.Forms.Label _sourceCharacterSetLabel;
    private System.Windows.Forms.ComboBox _sourceCharacterSetComboBox;
    private System.Windows.Forms.Label _targetCharacterSetLabel;
    private System.Windows.Forms.ComboBox _targetCharacterSetComboBox;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOutput;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelSource;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Only builds the controls; nothing is filled or bound until Settings is assigned.
    /// </summary>
    public STaggerSettingsApplicationControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STaggerSettingsApplicationControl));
      this._readOnlyComponentsComboBox = new System.Windows.Forms.ComboBox();
      this._readOnlyComponentsLabel = new System.Windows.Forms.Label();
      this._hyphenationComboBox = new System.Windows.Forms.ComboBox();
      this._hyphenationLabel = new System.Windows.Forms.Label();
      this._translationHyphenationLabel = new System.Windows.Forms.Label();
      this._translationHyphenationComboBox = new System.Windows.Forms.ComboBox();
      this._smartQuotesLabel = new System.Windows.Forms.Label();
      this._smartQuotesComboBox = new System.Windows.Forms.ComboBox();
      this._sourceCharacterSetLabel = new System.Windows.Forms.Label();
      this._sourceCharacterSetComboBox = new System.Windows.Forms.ComboBox();
      this._outputGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
      this._lineBreakBeforeHrComboBox = new System.Windows.Forms.ComboBox();
      this._lineBreakBeforeHrLabel = new System.Windows.Forms.Label();
      this._markerPlaceHoldersLabel = new System.Windows.Forms.Label();
      this._markerPlaceHoldersComboBox = new System.Windows.Forms.ComboBox();
      this._targetCharacterSetLabel = new System.Windows.Forms.Label();
      this._targetCharacterSetComboBox = new System.Windows.Forms.ComboBox();
      this._sourceMarkerLengthGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
      this._sourceMarkerLengthCharactersLabel = new System.Windows.Forms.Label();
      this._sourceMarkerLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this._sourceMarkerLabel = new System.Windows.Forms.Label();
      this._tableLayoutPanelOutput = new System.Windows.Forms.TableLayoutPanel();
      this._tableLayoutPanelSource = new System.Windows.Forms.TableLayoutPanel();
      this._outputGroupBox.SuspendLayout();
      this._sourceMarkerLengthGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._sourceMarkerLengthNumericUpDown)).BeginInit();
      this._tableLayoutPanelOutput.SuspendLayout();
      this._tableLayoutPanelSource.SuspendLayout();
      this.SuspendLayout();
      // 
      // _readOnlyComponentsComboBox
      // 
      this._readOnlyComponentsComboBox.DisplayMember = "Value";
      this._readOnlyComponentsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._readOnlyComponentsComboBox, "_readOnlyComponentsComboBox");
      this._readOnlyComponentsComboBox.Name = "_readOnlyComponentsComboBox";
      this._readOnlyComponentsComboBox.ValueMember = "Value";
      // 
      // _readOnlyComponentsLabel
      // 
      resources.ApplyResources(this._readOnlyComponentsLabel, "_readOnlyComponentsLabel");
      this._readOnlyComponentsLabel.Name = "_readOnlyComponentsLabel";
      // 
      // _hyphenationComboBox
      // 
      this._hyphenationComboBox.DisplayMember = "Value";
      this._hyphenationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._hyphenationComboBox, "_hyphenationComboBox");
      this._hyphenationComboBox.Name = "_hyphenationComboBox";
      this._hyphenationComboBox.ValueMember = "Value";
      // 
      // _hyphenationLabel
      // 
      resources.ApplyResources(this._hyphenationLabel, "_hyphenationLabel");
      this._hyphenationLabel.Name = "_hyphenationLabel";
      // 
      // _translationHyphenationLabel
      // 
      resources.ApplyResources(this._translationHyphenationLabel, "_translationHyphenationLabel");
      this._translationHyphenationLabel.Name = "_translationHyphenationLabel";
      // 
      // _translationHyphenationComboBox
      // 
      this._translationHyphenationComboBox.DisplayMember = "Value";
      this._translationHyphenationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._translationHyphenationComboBox, "_translationHyphenationComboBox");
      this._translationHyphenationComboBox.Name = "_translationHyphenationComboBox";
      this._translationHyphenationComboBox.ValueMember = "Value";
      // 
      // _smartQuotesLabel
      // 
      resources.ApplyResources(this._smartQuotesLabel, "_smartQuotesLabel");
      this._smartQuotesLabel.Name = "_smartQuotesLabel";
      // 
      // _smartQuotesComboBox
      // 
      this._smartQuotesComboBox.DisplayMember = "Value";
      this._smartQuotesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._smartQuotesComboBox, "_smartQuotesComboBox");
      this._smartQuotesComboBox.Name = "_smartQuotesComboBox";
      this._smartQuotesComboBox.ValueMember = "Value";
      // 
      // _sourceCharacterSetLabel
      // 
      resources.ApplyResources(this._sourceCharacterSetLabel, "_sourceCharacterSetLabel");
      this._sourceCharacterSetLabel.Name = "_sourceCharacterSetLabel";
      // 
      // _sourceCharacterSetComboBox
      // 
      this._sourceCharacterSetComboBox.DisplayMember = "Value";
      this._sourceCharacterSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._sourceCharacterSetComboBox, "_sourceCharacterSetComboBox");
      this._sourceCharacterSetComboBox.Name = "_sourceCharacterSetComboBox";
      this._sourceCharacterSetComboBox.ValueMember = "Value";
      // 
      // _outputGroupBox
      // 
      this._outputGroupBox.Controls.Add(this._tableLayoutPanelOutput);
      resources.ApplyResources(this._outputGroupBox, "_outputGroupBox");
      this._outputGroupBox.Name = "_outputGroupBox";
      this._outputGroupBox.TabStop = false;
      // 
      // _lineBreakBeforeHrComboBox
      // 
      this._lineBreakBeforeHrComboBox.DisplayMember = "Value";
      this._lineBreakBeforeHrComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._lineBreakBeforeHrComboBox, "_lineBreakBeforeHrComboBox");
      this._lineBreakBeforeHrComboBox.Name = "_lineBreakBeforeHrComboBox";
      this._lineBreakBeforeHrComboBox.ValueMember = "Value";
      // 
      // _lineBreakBeforeHrLabel
      // 
      resources.ApplyResources(this._lineBreakBeforeHrLabel, "_lineBreakBeforeHrLabel");
      this._lineBreakBeforeHrLabel.Name = "_lineBreakBeforeHrLabel";
      // 
      // _markerPlaceHoldersLabel
      // 
      resources.ApplyResources(this._markerPlaceHoldersLabel, "_markerPlaceHoldersLabel");
      this._markerPlaceHoldersLabel.Name = "_markerPlaceHoldersLabel";
      // 
      // _markerPlaceHoldersComboBox
      // 
      this._markerPlaceHoldersComboBox.DisplayMember = "Value";
      this._markerPlaceHoldersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._markerPlaceHoldersComboBox, "_markerPlaceHoldersComboBox");
      this._markerPlaceHoldersComboBox.Name = "_markerPlaceHoldersComboBox";
      this._markerPlaceHoldersComboBox.ValueMember = "Value";
      // 
      // _targetCharacterSetLabel
      // 
      resources.ApplyResources(this._targetCharacterSetLabel, "_targetCharacterSetLabel");
      this._targetCharacterSetLabel.Name = "_targetCharacterSetLabel";
      // 
      // _targetCharacterSetComboBox
      // 
      this._targetCharacterSetComboBox.DisplayMember = "Value";
      this._targetCharacterSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._targetCharacterSetComboBox, "_targetCharacterSetComboBox");
      this._targetCharacterSetComboBox.Name = "_targetCharacterSetComboBox";
      this._targetCharacterSetComboBox.ValueMember = "Value";
      // 
      // _sourceMarkerLengthGroupBox
      // 
      this._sourceMarkerLengthGroupBox.Controls.Add(this._tableLayoutPanelSource);
      resources.ApplyResources(this._sourceMarkerLengthGroupBox, "_sourceMarkerLengthGroupBox");
      this._sourceMarkerLengthGroupBox.Name = "_sourceMarkerLengthGroupBox";
      this._sourceMarkerLengthGroupBox.TabStop = false;
      // 
      // _sourceMarkerLengthCharactersLabel
      // 
      resources.ApplyResources(this._sourceMarkerLengthCharactersLabel, "_sourceMarkerLengthCharactersLabel");
      this._sourceMarkerLengthCharactersLabel.Name = "_sourceMarkerLengthCharactersLabel";
      // 
      // _sourceMarkerLengthNumericUpDown
      // 
      resources.ApplyResources(this._sourceMarkerLengthNumericUpDown, "_sourceMarkerLengthNumericUpDown");
      this._sourceMarkerLengthNumericUpDown.Maximum = new decimal(new int[] {
                                                                              1000,
                                                                              0,
                                                                              0,
                                                                              0});
      this._sourceMarkerLengthNumericUpDown.Name = "_sourceMarkerLengthNumericUpDown";
      // 
      // _sourceMarkerLabel
      // 
      resources.ApplyResources(this._sourceMarkerLabel, "_sourceMarkerLabel");
      this._sourceMarkerLabel.Name = "_sourceMarkerLabel";
      // 
      // _tableLayoutPanelOutput
      // 
      resources.ApplyResources(this._tableLayoutPanelOutput, "_tableLayoutPanelOutput");
      this._tableLayoutPanelOutput.Controls.Add(this._lineBreakBeforeHrComboBox, 1, 7);
      this._tableLayoutPanelOutput.Controls.Add(this._smartQuotesComboBox, 1, 6);
      this._tableLayoutPanelOutput.Controls.Add(this._markerPlaceHoldersComboBox, 1, 5);
      this._tableLayoutPanelOutput.Controls.Add(this._translationHyphenationComboBox, 1, 4);
      this._tableLayoutPanelOutput.Controls.Add(this._hyphenationComboBox, 1, 3);
      this._tableLayoutPanelOutput.Controls.Add(this._readOnlyComponentsComboBox, 1, 2);
      this._tableLayoutPanelOutput.Controls.Add(this._targetCharacterSetComboBox, 1, 1);
      this._tableLayoutPanelOutput.Controls.Add(this._sourceCharacterSetComboBox, 1, 0);
      this._tableLayoutPanelOutput.Controls.Add(this._smartQuotesLabel, 0, 6);
      this._tableLayoutPanelOutput.Controls.Add(this._lineBreakBeforeHrLabel, 0, 7);
      this._tableLayoutPanelOutput.Controls.Add(this._markerPlaceHoldersLabel, 0, 5);
      this._tableLayoutPanelOutput.Controls.Add(this._translationHyphenationLabel, 0, 4);
      this._tableLayoutPanelOutput.Controls.Add(this._hyphenationLabel, 0, 3);
      this._tableLayoutPanelOutput.Controls.Add(this._readOnlyComponentsLabel, 0, 2);
      this._tableLayoutPanelOutput.Controls.Add(this._targetCharacterSetLabel, 0, 1);
      this._tableLayoutPanelOutput.Controls.Add(this._sourceCharacterSetLabel, 0, 0);
      this._tableLayoutPanelOutput.Name = "_tableLayoutPanelOutput";
      // 
      // _tableLayoutPanelSource
      // 
      resources.ApplyResources(this._tableLayoutPanelSource, "_tableLayoutPanelSource");
      this._tableLayoutPanelSource.Controls.Add(this._sourceMarkerLengthCharactersLabel, 2, 0);
      this._tableLayoutPanelSource.Controls.Add(this._sourceMarkerLabel, 0, 0);
      this._tableLayoutPanelSource.Controls.Add(this._sourceMarkerLengthNumericUpDown, 1, 0);
      this._tableLayoutPanelSource.Name = "_tableLayoutPanelSource";
      // 
      // STaggerSettingsApplicationControl
      // 
      this.Controls.Add(this._sourceMarkerLengthGroupBox);
      this.Controls.Add(this._outputGroupBox);
      this.Name = "STaggerSettingsApplicationControl";
      resources.ApplyResources(this, "$this");
      this.Resize += new System.EventHandler(this.STaggerSettingsApplicationControl_Resize);
      this._outputGroupBox.ResumeLayout(false);
      this._sourceMarkerLengthGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._sourceMarkerLengthNumericUpDown)).EndInit();
      this._tableLayoutPanelOutput.ResumeLayout(false);
      this._tableLayoutPanelOutput.PerformLayout();
      this._tableLayoutPanelSource.ResumeLayout(false);
      this._tableLayoutPanelSource.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// The getter returns the same object that was assigned, which the bindings edit in place; any
    /// other non-null type fails the cast, and null fails once Init reads Application.
    /// </summary>
    public override object Settings
    {
      get
      {
        return _sTaggerSettings;
      }
      set
      {
        _sTaggerSettings = (STaggerSettingsType)value;
        // Init must follow the assignment because it binds to the newly stored object.
        Init();
      }
    }
    #endregion

    private void Init()
    {
      // Runs before any binding is added, since a control's DataBindings rejects a second binding
      // to the same property when Settings is assigned again.
      GuiUtil.ClearDataBindings(this);

      // Filled before binding so SelectedValue can match the bound property against each item's
      // Value member; boxes that end up hidden are still filled.
      ResourceEnumComboboxItem.FillComboBox(_sourceCharacterSetComboBox, typeof(CharacterSetType), typeof(STaggerSettingsApplicationControl)); 
      ResourceEnumComboboxItem.FillComboBox(_targetCharacterSetComboBox, typeof(CharacterSetType), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_readOnlyComponentsComboBox, typeof(STaggerSettingsTypeApplicationReadOnlyComponents), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_hyphenationComboBox, typeof(HyphenationType), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_translationHyphenationComboBox, typeof(HyphenationType), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_markerPlaceHoldersComboBox, typeof(STaggerSettingsTypeApplicationMarkerPlaceholders), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_smartQuotesComboBox, typeof(STaggerSettingsTypeApplicationSmartQuotes), typeof(STaggerSettingsApplicationControl));
      ResourceEnumComboboxItem.FillComboBox(_lineBreakBeforeHrComboBox, typeof(STaggerSettingsTypeApplicationLineBreakBeforeHr), typeof(STaggerSettingsApplicationControl));

      // Bind the controls common to Stagger settings type.
      _markerPlaceHoldersComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "MarkerPlaceholders"));
      _smartQuotesComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "SmartQuotes"));
      _lineBreakBeforeHrComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "LineBreakBeforeHr"));
      // The Text binding converts SourceMarkerLength to and from the typed text.
      _sourceMarkerLengthNumericUpDown.DataBindings.Add(new Binding("Text", _sTaggerSettings.Application, "SourceMarkerLength"));

      // Controls specific to Stagger settings type.
      if (_sTaggerSettings.Type == STaggerSettingsTypeType.InterLeaf)
      {
        // InterLeaf only: these three are bound and the read-only-components and hyphenation rows
        // are hidden, leaving six of the eight rows.
        _sourceCharacterSetComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "SourceCharacterSet"));
        _targetCharacterSetComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "TargetCharacterSet"));
        _translationHyphenationComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "TranslationHyphenation"));
        _readOnlyComponentsLabel.Visible = false;
        _readOnlyComponentsComboBox.Visible = false;
        _hyphenationLabel.Visible = false;
        _hyphenationComboBox.Visible = false;
        // The group box is resized to fit the rows still visible; the InterLeaf layout keeps one
        // more row than the other, hence the taller height.
        _outputGroupBox.Size = new System.Drawing.Size(0x0c, 0xc4);
      }
      else
            {
                // Any other Type binds these two instead and hides the character-set and
                // translation-hyphenation rows, leaving five rows.
                _readOnlyComponentsComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "ReadOnlyComponents"));
                _hyphenationComboBox.DataBindings.Add(new Binding("SelectedValue", _sTaggerSettings.Application, "Hyphenation"));
                _sourceCharacterSetLabel.Visible = false;
                _sourceCharacterSetComboBox.Visible = false;
                _targetCharacterSetLabel.Visible = false;
                _targetCharacterSetComboBox.Visible = false;
                _translationHyphenationLabel.Visible = false;
                _translationHyphenationComboBox.Visible = false;
                // Shorter than the InterLeaf height because three rows are hidden here against two
                // there.
                _outputGroupBox.Size = new System.Drawing.Size(0x0c, 0xa8);
            }	
    }

    /// <summary>
    /// Make sure that source marker label is as wide as line break label.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void STaggerSettingsApplicationControl_Resize(object sender, EventArgs e)
    {
      // Copies the width on each resize, so the two labels match only as of the last Resize event.
      _sourceMarkerLabel.Width = _lineBreakBeforeHrLabel.Width;
    }
  }
}
