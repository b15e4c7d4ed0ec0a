/*
 * Wizard page for choosing the package target folder and how the project is split: one package, or
 * by language with optional caps on total and untranslated words (characters for sources that
 * count characters). Init loads the controls from the wizard's shared data only on forward
 * arrival, and ValidateNext checks the folder text. Next writes the choices back and reruns
 * package splitting only when a new split is needed, then makes package names unique. _back
 * records how the page was entered, so Next can keep existing packages when nothing relevant
 * changed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages;

public class CreateProjectPackageOptionsPage : WizardInteriorPage
{
    #region Private Members

    private bool _back;
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel _tableLayoutPanel;
    private TextBox _targetFolderTextBox;
    private Button _browseButton;
    private Label _targetFolderLabel;
    private GroupBox _optionsGroupBox;
    private RadioButton _splitByLanguagesRadioButton;
    private RadioButton _onePackageRadioButton;
    private Label _wordsLabel;
    private NumericUpDown _wordsNumericUpDown;
    private CheckBox _maxPackageWordCountcheckBox;
    private Label _untranslatedWordsLabel;
    private NumericUpDown _untranslatedWordsNumericUpDown;
    private CheckBox _maxPackageUntranslatedWordCountcheckBox;
    private TableLayoutPanel tableLayoutPanel1;

    #endregion

    #region Constructors and Destructor

    public CreateProjectPackageOptionsPage()
    {
        InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Casts the host wizard, so this page only works inside a CreateProjectPackageWizard.
    /// </summary>
    public CreateProjectPackageWizardData Data
    {
        get { return ((CreateProjectPackageWizard)Wizard).Data; }
    }

    #endregion

    #region Public Methods and Overrides

    /// <summary>
    /// When returning via Back, controls keep the user's last entries. Labels are switched to
    /// character wording here but never switched back.
    /// </summary>
    public override void Init(bool back)
    {
        _back = back;

        if (!back)
        {
            _targetFolderTextBox.Text = Data.TargetFolder;
            // NumericUpDown rejects values outside the designer range of 100 to 100000000 with
            // ArgumentOutOfRangeException.
            _wordsNumericUpDown.Value = Data.MaxWords;
            _untranslatedWordsNumericUpDown.Value = Data.MaxUntranslatedWords;
            _maxPackageUntranslatedWordCountcheckBox.Checked = Data.MaxUntranslatedWordsEnabled;
            _maxPackageWordCountcheckBox.Checked = Data.MaxWordsEnabled;
            if (Data.Project.SourceLanguage.UsesCharacterCounts())
            {
                _maxPackageUntranslatedWordCountcheckBox.Text = StringResources.CreateProjectPackageOptionsPage_MaxUntranslatedPackageWordCountCheckBox_Characters;
                _maxPackageWordCountcheckBox.Text = StringResources.CreateProjectPackageOptionsPage_MaxPackageWordCountCheckBox_Characters;
                _wordsLabel.Text = StringResources.CreateProjectPackageOptionsPage_WordsLabel_Characters;
                _untranslatedWordsLabel.Text = StringResources.CreateProjectPackageOptionsPage_WordsLabel_Characters;
            }
            // Needed because CheckedChanged fires only when Checked actually changes, so the
            // handlers may not have run.
            UpdateUI();
        }

        base.Init(back);
    }

    public override bool ValidateNext()
    {
        // Whitespace-only text passes both checks; empty text and invalid path characters show the
        // same message.
        if (_targetFolderTextBox.Text == "")
        {
            MessageHelper.ShowError(this, StringResources.CreateProjectpackageWizard_Options_SelectTargetFolder);
            return false;
        }
            
        if (_targetFolderTextBox.Text.IndexOfAny(Path.GetInvalidPathChars()) != -1)
        {
            MessageHelper.ShowError(this, StringResources.CreateProjectpackageWizard_Options_SelectTargetFolder);
            return false;
        }

        return true;
    }

    public override void Next()
    {
        Data.TargetFolder = _targetFolderTextBox.Text;

        // Arriving forward always resplits; arriving via Back resplits only when a comparison
        // below finds a change.
        var splitIntoPackages = !_back;
        // These comparisons must run before Data is overwritten below. In split mode, toggling a
        // cap triggers a resplit, as does changing the value of an enabled cap. Editing a disabled
        // cap's value does not.
        if (Data.SplitOptions != SelectedSplitOptions)
        {
            splitIntoPackages = true;
        }
        else if (Data.SplitOptions == ProjectPackageSplitOptions.SplitByLanguage)
        {
            if (Data.MaxWordsEnabled != MaxWordsEnabled ||
               (MaxWordsEnabled && Data.MaxWords != MaxWords) ||
                Data.MaxUntranslatedWordsEnabled != MaxUntranslatedWordsEnabled ||
               (MaxUntranslatedWordsEnabled && Data.MaxUntranslatedWords != MaxUntranslatedWords))
            {
                splitIntoPackages = true;
            }
        }

        // In one-package mode the cap settings already in Data are left untouched.
        if (_onePackageRadioButton.Checked)
        {
            Data.SplitOptions = ProjectPackageSplitOptions.NoSplit;
        }
        else
        {
            Data.SplitOptions = ProjectPackageSplitOptions.SplitByLanguage;
            Data.MaxWordsEnabled = _maxPackageWordCountcheckBox.Checked;
            Data.MaxWords = Convert.ToInt32(_wordsNumericUpDown.Value);
            Data.MaxUntranslatedWordsEnabled = _maxPackageUntranslatedWordCountcheckBox.Checked;
            Data.MaxUntranslatedWords = Convert.ToInt32(_untranslatedWordsNumericUpDown.Value);
        }

        if (splitIntoPackages)
        {
            Data.SplitIntoPackages();

            // The oversize notice is informational only and does not stop the wizard.
            if (Data.HasOversizedPackages())
            {
                if (Data.Project.SourceLanguage.UsesCharacterCounts())
                {
                    MessageHelper.ShowInformation(this, StringResources.CreateProjectPackageOptionsPage_OversizedPackagesCharacters);
                }
                else
                {
                    MessageHelper.ShowInformation(this, StringResources.CreateProjectPackageOptionsPage_OversizedPackagesWords);
                }
            }
        }

        // Runs on every Next, whether or not a resplit happened.
        Data.EnsureUniquePackageNames();
    }

    private ProjectPackageSplitOptions SelectedSplitOptions
    {
        get
        {
            return !_onePackageRadioButton.Checked ? 
                ProjectPackageSplitOptions.SplitByLanguage : 
                ProjectPackageSplitOptions.NoSplit;
        }
    }

    /// <summary>
    /// Reads false in one-package mode, so Next ignores the checkbox there.
    /// </summary>
    private bool MaxWordsEnabled
    {
        get
        {
            return (SelectedSplitOptions == ProjectPackageSplitOptions.SplitByLanguage) &&
                   _maxPackageWordCountcheckBox.Checked;
        }
    }

    /// <summary>
    /// The spinner maximum of 100000000 fits in an int.
    /// </summary>
    private int MaxWords
    {
        get
        {
            return Convert.ToInt32(_wordsNumericUpDown.Value);
        }
    }

    private bool MaxUntranslatedWordsEnabled
    {
        get
        {
            return (SelectedSplitOptions == ProjectPackageSplitOptions.SplitByLanguage) &&
                   _maxPackageUntranslatedWordCountcheckBox.Checked;
        }
    }

    private int MaxUntranslatedWords
    {
        get
        {
            return Convert.ToInt32(_untranslatedWordsNumericUpDown.Value);
        }
    }

    #endregion

    #region Private Methods and Event Handlers

    /// <summary>
    /// Cap checkboxes are enabled only in split mode. Each spinner and label is enabled only when
    /// its checkbox is also checked. For example, split mode with the untranslated cap unchecked
    /// leaves that checkbox enabled but its spinner disabled.
    /// </summary>
    private void UpdateUI()
    {
        _maxPackageWordCountcheckBox.Enabled = 
            _splitByLanguagesRadioButton.Checked;

        _wordsLabel.Enabled = _maxPackageWordCountcheckBox.Checked && 
            _splitByLanguagesRadioButton.Checked;

        _wordsNumericUpDown.Enabled = _maxPackageWordCountcheckBox.Checked && 
            _splitByLanguagesRadioButton.Checked;

        _maxPackageUntranslatedWordCountcheckBox.Enabled = 
            _splitByLanguagesRadioButton.Checked;

        _untranslatedWordsLabel.Enabled = _maxPackageUntranslatedWordCountcheckBox.Checked && 
            _splitByLanguagesRadioButton.Checked;

        _untranslatedWordsNumericUpDown.Enabled = _maxPackageUntranslatedWordCountcheckBox.Checked && 
            _splitByLanguagesRadioButton.Checked;
    }

    /// <summary>
    /// Only this radio button is wired, but both share the group box, so toggling either one
    /// changes this button's Checked and reaches UpdateUI.
    /// </summary>
    private void _onePackageRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateUI();
    }

    private void _browseButton_Click(object sender, EventArgs e)
    {
        string result;

        result = Util.ShowFolderBrowserDialog(this, StringResources.CreateProjectpackageWizard_Options_TargetFolder, null);
        // A null result leaves the current folder text unchanged.
        if (result != null)
        {
            _targetFolderTextBox.Text = result;
        }
    }

    private void _maxPackageWordCountcheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateUI();
    }

    private void _maxPackageUntranslatedWordCountcheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateUI();
    }

    public override void Help()
    {
        Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_CREATE_PROJECT_PACKAGE_OPTIONS);
    }

    #endregion

    #region Dispose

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

    #endregion
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateProjectPackageOptionsPage));
        _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        _targetFolderTextBox = new System.Windows.Forms.TextBox();
        _browseButton = new System.Windows.Forms.Button();
        _targetFolderLabel = new System.Windows.Forms.Label();
        _optionsGroupBox = new System.Windows.Forms.GroupBox();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        _maxPackageWordCountcheckBox = new System.Windows.Forms.CheckBox();
        _maxPackageUntranslatedWordCountcheckBox = new System.Windows.Forms.CheckBox();
        _untranslatedWordsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        _untranslatedWordsLabel = new System.Windows.Forms.Label();
        _wordsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        _wordsLabel = new System.Windows.Forms.Label();
        _splitByLanguagesRadioButton = new System.Windows.Forms.RadioButton();
        _onePackageRadioButton = new System.Windows.Forms.RadioButton();
        _bodyPanel.SuspendLayout();
        _tableLayoutPanel.SuspendLayout();
        _optionsGroupBox.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_untranslatedWordsNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_wordsNumericUpDown).BeginInit();
        SuspendLayout();
        // 
        // _bodyPanel
        // 
        _bodyPanel.Controls.Add(_tableLayoutPanel);
        resources.ApplyResources(_bodyPanel, "_bodyPanel");
        // 
        // _tableLayoutPanel
        // 
        resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
        _tableLayoutPanel.Controls.Add(_targetFolderTextBox, 1, 0);
        _tableLayoutPanel.Controls.Add(_browseButton, 2, 0);
        _tableLayoutPanel.Controls.Add(_targetFolderLabel, 0, 0);
        _tableLayoutPanel.Controls.Add(_optionsGroupBox, 0, 1);
        _tableLayoutPanel.Name = "_tableLayoutPanel";
        // 
        // _targetFolderTextBox
        // 
        resources.ApplyResources(_targetFolderTextBox, "_targetFolderTextBox");
        _targetFolderTextBox.Name = "_targetFolderTextBox";
        // 
        // _browseButton
        // 
        resources.ApplyResources(_browseButton, "_browseButton");
        _browseButton.Name = "_browseButton";
        _browseButton.UseVisualStyleBackColor = true;
        _browseButton.Click += new System.EventHandler(_browseButton_Click);
        // 
        // _targetFolderLabel
        // 
        resources.ApplyResources(_targetFolderLabel, "_targetFolderLabel");
        _targetFolderLabel.Name = "_targetFolderLabel";
        // 
        // _optionsGroupBox
        // 
        resources.ApplyResources(_optionsGroupBox, "_optionsGroupBox");
        _tableLayoutPanel.SetColumnSpan(_optionsGroupBox, 3);
        _optionsGroupBox.Controls.Add(tableLayoutPanel1);
        _optionsGroupBox.Controls.Add(_splitByLanguagesRadioButton);
        _optionsGroupBox.Controls.Add(_onePackageRadioButton);
        _optionsGroupBox.Name = "_optionsGroupBox";
        _optionsGroupBox.TabStop = false;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(_maxPackageWordCountcheckBox, 0, 0);
        tableLayoutPanel1.Controls.Add(_maxPackageUntranslatedWordCountcheckBox, 0, 1);
        tableLayoutPanel1.Controls.Add(_untranslatedWordsNumericUpDown, 1, 1);
        tableLayoutPanel1.Controls.Add(_untranslatedWordsLabel, 2, 1);
        tableLayoutPanel1.Controls.Add(_wordsNumericUpDown, 1, 0);
        tableLayoutPanel1.Controls.Add(_wordsLabel, 2, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // _maxPackageWordCountcheckBox
        // 
        resources.ApplyResources(_maxPackageWordCountcheckBox, "_maxPackageWordCountcheckBox");
        _maxPackageWordCountcheckBox.Checked = true;
        _maxPackageWordCountcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        _maxPackageWordCountcheckBox.Name = "_maxPackageWordCountcheckBox";
        _maxPackageWordCountcheckBox.UseVisualStyleBackColor = true;
        _maxPackageWordCountcheckBox.CheckedChanged += new System.EventHandler(_maxPackageWordCountcheckBox_CheckedChanged);
        // 
        // _maxPackageUntranslatedWordCountcheckBox
        // 
        resources.ApplyResources(_maxPackageUntranslatedWordCountcheckBox, "_maxPackageUntranslatedWordCountcheckBox");
        _maxPackageUntranslatedWordCountcheckBox.Checked = true;
        _maxPackageUntranslatedWordCountcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        _maxPackageUntranslatedWordCountcheckBox.Name = "_maxPackageUntranslatedWordCountcheckBox";
        _maxPackageUntranslatedWordCountcheckBox.UseVisualStyleBackColor = true;
        _maxPackageUntranslatedWordCountcheckBox.CheckedChanged += new System.EventHandler(_maxPackageUntranslatedWordCountcheckBox_CheckedChanged);
        // 
        // _untranslatedWordsNumericUpDown
        // 
        _untranslatedWordsNumericUpDown.Increment = new decimal(new int[] { 500, 0, 0, 0 });
        resources.ApplyResources(_untranslatedWordsNumericUpDown, "_untranslatedWordsNumericUpDown");
        _untranslatedWordsNumericUpDown.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
        _untranslatedWordsNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
        _untranslatedWordsNumericUpDown.Name = "_untranslatedWordsNumericUpDown";
        _untranslatedWordsNumericUpDown.Value = new decimal(new int[] { 1000, 0, 0, 0 });
        // 
        // _untranslatedWordsLabel
        // 
        resources.ApplyResources(_untranslatedWordsLabel, "_untranslatedWordsLabel");
        _untranslatedWordsLabel.Name = "_untranslatedWordsLabel";
        // 
        // _wordsNumericUpDown
        // 
        _wordsNumericUpDown.Increment = new decimal(new int[] { 500, 0, 0, 0 });
        resources.ApplyResources(_wordsNumericUpDown, "_wordsNumericUpDown");
        _wordsNumericUpDown.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
        _wordsNumericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
        _wordsNumericUpDown.Name = "_wordsNumericUpDown";
        _wordsNumericUpDown.Value = new decimal(new int[] { 1000, 0, 0, 0 });
        // 
        // _wordsLabel
        // 
        resources.ApplyResources(_wordsLabel, "_wordsLabel");
        _wordsLabel.Name = "_wordsLabel";
        // 
        // _splitByLanguagesRadioButton
        // 
        resources.ApplyResources(_splitByLanguagesRadioButton, "_splitByLanguagesRadioButton");
        _splitByLanguagesRadioButton.Name = "_splitByLanguagesRadioButton";
        _splitByLanguagesRadioButton.UseVisualStyleBackColor = true;
        // 
        // _onePackageRadioButton
        // 
        resources.ApplyResources(_onePackageRadioButton, "_onePackageRadioButton");
        _onePackageRadioButton.Checked = true;
        _onePackageRadioButton.Name = "_onePackageRadioButton";
        _onePackageRadioButton.TabStop = true;
        _onePackageRadioButton.UseVisualStyleBackColor = true;
        _onePackageRadioButton.CheckedChanged += new System.EventHandler(_onePackageRadioButton_CheckedChanged);
        // 
        // CreateProjectPackageOptionsPage
        // 
        Image = ImageResources.package_next;
        Name = "CreateProjectPackageOptionsPage";
        resources.ApplyResources(this, "$this");
        _bodyPanel.ResumeLayout(false);
        _tableLayoutPanel.ResumeLayout(false);
        _tableLayoutPanel.PerformLayout();
        _optionsGroupBox.ResumeLayout(false);
        _optionsGroupBox.PerformLayout();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_untranslatedWordsNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)_wordsNumericUpDown).EndInit();
        ResumeLayout(false);
    }
    #endregion
}
