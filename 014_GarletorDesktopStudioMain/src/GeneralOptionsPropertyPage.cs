/*
 * Provides an options page for the local data folder, the start-up view and how language names are
 * displayed. OnLoad fills the start-up list with three view entries and then calls LoadSettings,
 * which copies the current values into the controls and snapshots the three Languages settings.
 * Every change to a language control calls UpdateLanguagePreview, which writes straight to the
 * global Languages settings so the preview reflects them. OnSave writes those settings again along
 * with the folder and start-up view, and OnCancel restores the snapshot.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Represents the user interface for specifying general options (regional options, data directory and startup view).
	/// </summary>
	public class GeneralOptionsPropertyPage : PropertyPage
	{
		/// <summary>
		/// Snapshot of the Languages settings taken in LoadSettings; OnCancel writes these values
		/// back to undo the live preview changes.
		/// </summary>
		private bool _oldUseFlags;
		private LanguageFormat _oldLanguageFormat;
		private bool _oldIncludeCountry;
		/// <summary>
		/// Set in OnLoad. ResetToDefaults and LoadSettings use it as the default start-up view, so
		/// they depend on OnLoad having run.
		/// </summary>
		private ViewInfo _startViewInfo;
		private ViewInfo _todayViewInfo;
		private ViewInfo _projectsViewInfo;
		private Label _dataDirectoryLabel;
		private FolderTextBox _dataDirectoryFolderTextBox;
		private Label _languagePreviewLabel;
		private CheckBox _includeCountryCheckBox;
		private RadioButton _isoCodeRadioButton;
		private RadioButton _nativeNameRadioButton;
		private RadioButton _englishNameRadioButton;
		private CheckBox _showMainCountryFlagCheckBox;
		private Garletor.Desktop.Common.FlagLabel _previewLabel;
		private GroupBox _languagesGroupBox;
		private TableLayoutPanel _tableLayoutPanel;
		private GroupBox _startupGroupBox;
		private TableLayoutPanel _startupTableLayoutPanel;
		private Label _startupViewLabel;
		private ComboBox _startupComboBox;

		/// <summary>
		/// Constructs the page
		/// </summary>
		public GeneralOptionsPropertyPage()
		{
			InitializeComponent();
			HelpId = Garletor.Desktop.Studio.Common.Help.HIDD_SETTING_GENERAL_OPTIONS;
		}

		
		/// <summary>
		/// The buttons are tested in the order English, then Native, and anything else falls to
		/// IsoCode, so if no button is checked the format becomes IsoCode.
		/// </summary>
		private void UpdateLanguagePreview()
		{
			if (_englishNameRadioButton.Checked)
			{
				Languages.LanguageFormat = LanguageFormat.English;
			}
			else if (_nativeNameRadioButton.Checked)
			{
				Languages.LanguageFormat = LanguageFormat.Native;
			}
			else
			{
				Languages.LanguageFormat = LanguageFormat.IsoCode;
			}
			Languages.IncludeCountry = _includeCountryCheckBox.Checked;
			Languages.UseFlags = _showMainCountryFlagCheckBox.Checked;
			// Reassigns the preview label's Lcid after the settings are written; the value is
			// fixed at 1033 and does not depend on the choices.
			_previewLabel.Lcid = 1033;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPropertyPage));
			this._dataDirectoryFolderTextBox = new Garletor.Desktop.Common.FolderTextBox();
			this._dataDirectoryLabel = new System.Windows.Forms.Label();
			this._previewLabel = new Garletor.Desktop.Common.FlagLabel();
			this._showMainCountryFlagCheckBox = new System.Windows.Forms.CheckBox();
			this._languagePreviewLabel = new System.Windows.Forms.Label();
			this._includeCountryCheckBox = new System.Windows.Forms.CheckBox();
			this._isoCodeRadioButton = new System.Windows.Forms.RadioButton();
			this._nativeNameRadioButton = new System.Windows.Forms.RadioButton();
			this._englishNameRadioButton = new System.Windows.Forms.RadioButton();
			this._languagesGroupBox = new System.Windows.Forms.GroupBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._startupGroupBox = new System.Windows.Forms.GroupBox();
			this._startupTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._startupViewLabel = new System.Windows.Forms.Label();
			this._startupComboBox = new System.Windows.Forms.ComboBox();
			this._languagesGroupBox.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this._startupGroupBox.SuspendLayout();
			this._startupTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _dataDirectoryFolderTextBox
			// 
			resources.ApplyResources(this._dataDirectoryFolderTextBox, "_dataDirectoryFolderTextBox");
			this._dataDirectoryFolderTextBox.Folder = "";
			this._dataDirectoryFolderTextBox.Name = "_dataDirectoryFolderTextBox";
			this._dataDirectoryFolderTextBox.ShowNewFolderButton = true;
			// 
			// _dataDirectoryLabel
			// 
			resources.ApplyResources(this._dataDirectoryLabel, "_dataDirectoryLabel");
			this._dataDirectoryLabel.Name = "_dataDirectoryLabel";
			// 
			// _previewLabel
			// 
			resources.ApplyResources(this._previewLabel, "_previewLabel");
			this._previewLabel.Name = "_previewLabel";
			this._previewLabel.ShowText = true;
			// 
			// _showMainCountryFlagCheckBox
			// 
			resources.ApplyResources(this._showMainCountryFlagCheckBox, "_showMainCountryFlagCheckBox");
			this._showMainCountryFlagCheckBox.BackColor = System.Drawing.Color.Transparent;
			this._showMainCountryFlagCheckBox.Checked = true;
			this._showMainCountryFlagCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this._showMainCountryFlagCheckBox.Name = "_showMainCountryFlagCheckBox";
			this._showMainCountryFlagCheckBox.UseVisualStyleBackColor = false;
			this._showMainCountryFlagCheckBox.CheckedChanged += new System.EventHandler(this._showMainCountryFlagCheckBox_CheckedChanged);
			// 
			// _languagePreviewLabel
			// 
			resources.ApplyResources(this._languagePreviewLabel, "_languagePreviewLabel");
			this._languagePreviewLabel.Name = "_languagePreviewLabel";
			// 
			// _includeCountryCheckBox
			// 
			resources.ApplyResources(this._includeCountryCheckBox, "_includeCountryCheckBox");
			this._includeCountryCheckBox.BackColor = System.Drawing.Color.Transparent;
			this._includeCountryCheckBox.Checked = true;
			this._includeCountryCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this._includeCountryCheckBox.Name = "_includeCountryCheckBox";
			this._includeCountryCheckBox.UseVisualStyleBackColor = false;
			this._includeCountryCheckBox.CheckedChanged += new System.EventHandler(this._includeCountryCheckBox_CheckedChanged);
			// 
			// _isoCodeRadioButton
			// 
			resources.ApplyResources(this._isoCodeRadioButton, "_isoCodeRadioButton");
			this._isoCodeRadioButton.Name = "_isoCodeRadioButton";
			this._isoCodeRadioButton.UseVisualStyleBackColor = false;
			this._isoCodeRadioButton.CheckedChanged += new System.EventHandler(this._isoCodeRadioButton_CheckedChanged);
			// 
			// _nativeNameRadioButton
			// 
			resources.ApplyResources(this._nativeNameRadioButton, "_nativeNameRadioButton");
			this._nativeNameRadioButton.Name = "_nativeNameRadioButton";
			this._nativeNameRadioButton.UseVisualStyleBackColor = false;
			this._nativeNameRadioButton.CheckedChanged += new System.EventHandler(this._nativeNameRadioButton_CheckedChanged);
			// 
			// _englishNameRadioButton
			// 
			resources.ApplyResources(this._englishNameRadioButton, "_englishNameRadioButton");
			this._englishNameRadioButton.BackColor = System.Drawing.Color.Transparent;
			this._englishNameRadioButton.Checked = true;
			this._englishNameRadioButton.Name = "_englishNameRadioButton";
			this._englishNameRadioButton.TabStop = true;
			this._englishNameRadioButton.UseVisualStyleBackColor = false;
			this._englishNameRadioButton.CheckedChanged += new System.EventHandler(this._englishNameRadioButton_CheckedChanged);
			// 
			// _languagesGroupBox
			// 
			resources.ApplyResources(this._languagesGroupBox, "_languagesGroupBox");
			this._languagesGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._languagesGroupBox.Controls.Add(this._tableLayoutPanel);
			this._languagesGroupBox.Name = "_languagesGroupBox";
			this._languagesGroupBox.TabStop = false;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._englishNameRadioButton, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._previewLabel, 2, 0);
			this._tableLayoutPanel.Controls.Add(this._nativeNameRadioButton, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._languagePreviewLabel, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._showMainCountryFlagCheckBox, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._isoCodeRadioButton, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._includeCountryCheckBox, 0, 3);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _startupGroupBox
			// 
			resources.ApplyResources(this._startupGroupBox, "_startupGroupBox");
			this._startupGroupBox.Controls.Add(this._startupTableLayoutPanel);
			this._startupGroupBox.Name = "_startupGroupBox";
			this._startupGroupBox.TabStop = false;
			// 
			// _startupTableLayoutPanel
			// 
			resources.ApplyResources(this._startupTableLayoutPanel, "_startupTableLayoutPanel");
			this._startupTableLayoutPanel.Controls.Add(this._startupViewLabel, 0, 0);
			this._startupTableLayoutPanel.Controls.Add(this._startupComboBox, 1, 0);
			this._startupTableLayoutPanel.Name = "_startupTableLayoutPanel";
			// 
			// _startupViewLabel
			// 
			resources.ApplyResources(this._startupViewLabel, "_startupViewLabel");
			this._startupViewLabel.Name = "_startupViewLabel";
			// 
			// _startupComboBox
			// 
			this._startupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._startupComboBox.FormattingEnabled = true;
			resources.ApplyResources(this._startupComboBox, "_startupComboBox");
			this._startupComboBox.Name = "_startupComboBox";
			// 
			// GeneralOptionsPropertyPage
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._startupGroupBox);
			this.Controls.Add(this._languagesGroupBox);
			this.Controls.Add(this._dataDirectoryLabel);
			this.Controls.Add(this._dataDirectoryFolderTextBox);
			this.Name = "GeneralOptionsPropertyPage";
			resources.ApplyResources(this, "$this");
			this._languagesGroupBox.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._startupGroupBox.ResumeLayout(false);
			this._startupTableLayoutPanel.ResumeLayout(false);
			this._startupTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Load the page
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Each view is looked up by its link-type name. These same three objects fill the
			// combo box, and the first one becomes the fallback start-up view.
			_startViewInfo = ViewManager.Current.GetViewInfo(LinkType.GetLinkType("startlinksview"));
			_todayViewInfo = ViewManager.Current.GetViewInfo(LinkType.GetLinkType("homeview"));
			_projectsViewInfo = ViewManager.Current.GetViewInfo(LinkType.GetLinkType("projectsview"));

			_startupComboBox.Items.Add(_startViewInfo);
			_startupComboBox.Items.Add(_todayViewInfo);
			_startupComboBox.Items.Add(_projectsViewInfo);

			// LoadSettings runs after the items are added so that SelectedItem can match one of
			// them.
			LoadSettings();
		}

		/// <summary>
		/// Called when okay has been pressed
		/// </summary>
		public override void OnSave()
		{
			SaveSettings();
		}

		/// <summary>
		/// Called when cancel has been pressed
		/// </summary>
		public override void OnCancel()
		{
			// Only the three language settings are restored, from the snapshot most recently taken
			// in LoadSettings.
			Languages.LanguageFormat = _oldLanguageFormat;
			Languages.IncludeCountry = _oldIncludeCountry;
			Languages.UseFlags = _oldUseFlags;
		}

		/// <summary>
		/// Called when a reset has been pressed
		/// </summary>
		public override void ResetToDefaults()
		{
			// The defaults are applied to the global settings immediately. LoadSettings then takes
			// a new snapshot, so a later Cancel keeps these defaults instead of the earlier
			// values.
			Languages.LanguageFormat = LanguageFormat.English;
			Languages.IncludeCountry = true;
			Languages.UseFlags = true;
			ApplicationOptions.StartupView = _startViewInfo.LinkType.UrlPart;

			LoadSettings();
		}

		private void LoadSettings()
		{			
			if(ApplicationOptions.StartupView != null)
			{
				// A saved start-up view is turned back into its ViewInfo through its URL part, the
				// same string that SaveSettings stores.
				_startupComboBox.SelectedItem = ViewManager.Current.GetViewInfo(LinkType.GetLinkType(ApplicationOptions.StartupView));
			}
			else
			{
				_startupComboBox.SelectedItem = _startViewInfo;
			}

			_dataDirectoryFolderTextBox.Folder = ServerManager.LocalServer.LocalDataFolder;

			// The snapshot is taken before the controls change, because setting Checked below
			// fires the CheckedChanged handlers, and they write the controls' partly updated state
			// into Languages.
			_oldUseFlags = Languages.UseFlags;
			_oldLanguageFormat = Languages.LanguageFormat;
			_oldIncludeCountry = Languages.IncludeCountry;

			// Only the button that matches the stored format is checked.
			_englishNameRadioButton.Checked = _oldLanguageFormat == LanguageFormat.English;
			_nativeNameRadioButton.Checked = _oldLanguageFormat == LanguageFormat.Native;
			_isoCodeRadioButton.Checked = _oldLanguageFormat == LanguageFormat.IsoCode;

			_includeCountryCheckBox.Checked = _oldIncludeCountry;
			_showMainCountryFlagCheckBox.Checked = _oldUseFlags;
			_previewLabel.Lcid = 1033;
		}

		private void SaveSettings()
		{
			// Passes the folder from the text box to UpdateLocalServer and keeps the server's
			// existing name.
			ServerManager.UpdateLocalServer(ServerManager.LocalServer, ServerManager.LocalServer.Name, _dataDirectoryFolderTextBox.Folder);

			// This repeats the mapping in UpdateLanguagePreview, so OK stores the chosen values
			// even if no control changed.
			if (_englishNameRadioButton.Checked)
			{
				Languages.LanguageFormat = LanguageFormat.English;
			}
			else if (_nativeNameRadioButton.Checked)
			{
				Languages.LanguageFormat = LanguageFormat.Native;
			}
			else
			{
				Languages.LanguageFormat = LanguageFormat.IsoCode;
			}
			Languages.IncludeCountry = _includeCountryCheckBox.Checked;
			Languages.UseFlags = _showMainCountryFlagCheckBox.Checked;

			// Stores the URL part of the chosen view, which is the key that LoadSettings and
			// ResetToDefaults use.
			ApplicationOptions.StartupView = ((ViewInfo)_startupComboBox.SelectedItem).LinkType.UrlPart;
		}

		/// <summary>
		/// All five handlers just rerun UpdateLanguagePreview, so each click is applied to
		/// Languages at once.
		/// </summary>
		private void _englishNameRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLanguagePreview();
		}

		private void _nativeNameRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLanguagePreview();
		}

		private void _isoCodeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLanguagePreview();
		}

		private void _includeCountryCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLanguagePreview();
		}

		private void _showMainCountryFlagCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLanguagePreview();
		}
	}
}
