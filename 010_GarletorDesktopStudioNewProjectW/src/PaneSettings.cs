/*
 * Lets a new-project wizard page edit the project's translation-memory settings in two views. The
 * simple view edits the project default group: minimum match, max hits, and the project and filter
 * settings. The advanced view edits one group at a time, chosen in a combo that holds the default
 * group and any per-target-language groups. Settings pass between the project's XML-backed
 * ISettingsGroup objects and an in-memory Settings object: CreateSettingsSettings deserializes
 * them and populateSettingsGroup serializes them back. _settingsGroup records which group the
 * advanced control shows. Before any change of group, view or page, the control's contents are
 * written back into that group and only then is the next group loaded.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;
using Garletor.Desktop.Studio.Settings;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	/// <summary>
	/// InteriorPane class that handles the settings for the project that has been created.
	/// </summary>
	///
	internal class PaneSettings : WizardInteriorPage, IWizardPane
	{
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAdvanced;
		private System.Windows.Forms.Button _buttonGroupAdd;
		private System.Windows.Forms.Button _buttonGroupRemove;
		private System.Windows.Forms.Label _labelSettingsGroup;
		private System.Windows.Forms.ComboBox _comboBoxGroups;
		private Garletor.Desktop.Studio.Settings.SettingsControl _settingsControl;
		private Button _buttonSimple;
		private TableLayoutPanel _tableLayoutPanelSimple;
		private Button _buttonAdvanced;
		private Label _labelMinMatch;
		private NumericUpDown _numericMinMatch;
		private Label _labelProjectFilterSettings;
		private Label _labelMaxHits;
		private NumericUpDown _numericMaxHits;
		private ProjectAndFilterSettingsControl _projectAndFilterSettingsControl;
		
		IApplication _app ;
		IProject _prj;
		/// <summary>
		/// The group the advanced SettingsControl is editing, or null when there is no selection.
		/// Every handler writes the control back into this group before changing it, so it must
		/// always match the group last loaded into the control.
		/// </summary>
		ISettingsGroup _settingsGroup;

		// The name the settings group keeps the text of Settings > User-defined settings under.
		const string USERDEFINED_SETTING = "UserDefinedSettings";

		// ------------------------------------
		public PaneSettings(Wizard w, IApplication app) : base(w)
		{
			// Only a NewProjectWizard is accepted, because OnShow and Cancel cast Wizard to that
			// type to reach Project and Cancel.
			if (!(w is NewProjectWizard))
				throw new System.ArgumentException();

			_app = app;
			_prj = null;
			_settingsGroup = null;
			
			InitializeComponent() ;
			
			this.Title = StringResources.PaneSettings_Title;
			this.SubTitle = StringResources.PaneSettings_Subtitle;
			
			// work around designer weirdness
			_tableLayoutPanelAdvanced.Visible = false;
			// Both panels fill the body panel and overlap, so only their Visible flags decide
			// which view shows; the simple view starts visible.
			_tableLayoutPanelAdvanced.Dock    = DockStyle.Fill;
			_tableLayoutPanelSimple.Dock      = DockStyle.Fill;
			// Ranges are max hits 1 to 50 and minimum match 30 to 100. NumericUpDown throws when
			// Value is set outside its range, so a stored value outside these limits makes
			// LoadSimpleSettingsFromProject throw.
			_numericMaxHits.Minimum	          = new decimal(1);
			_numericMaxHits.Maximum	          = new decimal(50);
			_numericMinMatch.Minimum          = new decimal(30);
			_numericMinMatch.Maximum	      = new decimal(100);
		}
		
		// ------------------------------------
		public override void OnShow()
		{
			base.OnShow();
			
			// The project is taken from the wizard on every show and the combo is rebuilt from it.
			// Groups added here therefore survive only through the project.
			_prj = (Wizard as NewProjectWizard).Project;
			if (_prj != null)
			{
				LoadSimpleSettingsFromProject();
				
				// load combo with languages
				_comboBoxGroups.Items.Clear() ;
				_comboBoxGroups.DisplayMember = "Description" ;
				// Index 0 is the project default group. The handlers treat an item whose Lang is
				// not valid as this default group.
				_comboBoxGroups.Items.Add(new settingsItem(0, string.Format(StringResources.PaneSettings_DefaultGroupName, _prj.Name)));

				foreach (Language lang in _prj.TargetLanguages)
				{
					ISettingsGroup grp = _prj.GetTargetLanguageDefaultSettings(lang);
					// A language whose default settings resolve to the project default has no
					// group of its own, so it gets no combo entry.
					if (grp != _prj.DefaultSettings)
						_comboBoxGroups.Items.Add(new settingsItem(lang)) ;
				}
				
				_comboBoxGroups.SelectedIndex = 0;
			}
			else
				_comboBoxGroups.Items.Clear() ;
			
			// Called directly so the null-project path also clears _settingsGroup and the control.
			// On the project path it runs again after the SelectedIndex change, writing the
			// control into the group it just loaded and then reloading that group.
			_comboBoxGroups_SelectedIndexChanged(null, null);
		}
		
		// ------------------------------------
		public override bool CanBack() {
			return true;
		}

		public override bool ValidateBack() {
			// Whichever view is visible is saved into the project before going back, so edits
			// survive, and going back is never refused.
			if (_tableLayoutPanelSimple.Visible)
				SaveSimpleSettingsToProject();
			else
				populateSettingsGroup(
					_settingsGroup,
					_settingsControl.Settings);
			return true;
		}

		// ------------------------------------
		public override bool ValidateNext()
		{
			if (_prj == null)
				return false;
			
			if (_tableLayoutPanelSimple.Visible)
				SaveSimpleSettingsToProject();
			else
				populateSettingsGroup(
					_settingsGroup,
					_settingsControl.Settings);

			// With no project, Next is refused before anything is saved. Otherwise the result of
			// the error and warning display decides whether the page can be left.
			return NewProjectWizard.showErrorsAndWarnings(
				this,
				null,
				null);
		}

		// ------------------------------------
		public override bool CanFinish() {
			return false;
		}

		public override bool ValidateFinish() {
			return false;
		}

		// ------------------------------------
		public override bool CanCancel() {
			return true;
		}
		
		public override void Cancel() {
			(Wizard as NewProjectWizard).Cancel(true);
		}

		// ------------------------------------		
		public override void Help() {
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_PROJECT_SETTINGS);
		}

		// ------------------------------------
		public ICollection summaryItems
		{
			get
			{
				ArrayList summ = new ArrayList();
				if (_prj != null)
				{
					// Items after index 0 are language groups. The summary lists them only when at
					// least one exists.
					if (_comboBoxGroups.Items.Count > 1)
					{
						summ.Add(StringResources.PaneSettings_Summary_LanguagesWithSettings);
						
						for (int i = 1; i < _comboBoxGroups.Items.Count; ++i)
							summ.Add(string.Format("\t{0}", GetSettingsItem(i).Description));
					}
				}
				return summ;
			}
		}
		
		// -----------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneSettings));
			this._tableLayoutPanelAdvanced = new System.Windows.Forms.TableLayoutPanel();
			this._labelSettingsGroup = new System.Windows.Forms.Label();
			this._comboBoxGroups = new System.Windows.Forms.ComboBox();
			this._buttonGroupAdd = new System.Windows.Forms.Button();
			this._buttonGroupRemove = new System.Windows.Forms.Button();
			this._settingsControl = new Garletor.Desktop.Studio.Settings.SettingsControl();
			this._buttonSimple = new System.Windows.Forms.Button();
			this._tableLayoutPanelSimple = new System.Windows.Forms.TableLayoutPanel();
			this._numericMinMatch = new System.Windows.Forms.NumericUpDown();
			this._labelMinMatch = new System.Windows.Forms.Label();
			this._labelProjectFilterSettings = new System.Windows.Forms.Label();
			this._labelMaxHits = new System.Windows.Forms.Label();
			this._numericMaxHits = new System.Windows.Forms.NumericUpDown();
			this._buttonAdvanced = new System.Windows.Forms.Button();
			this._projectAndFilterSettingsControl = new Garletor.Desktop.Studio.Settings.ProjectAndFilterSettingsControl();
			this._bodyPanel.SuspendLayout();
			this._tableLayoutPanelAdvanced.SuspendLayout();
			this._tableLayoutPanelSimple.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numericMinMatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericMaxHits)).BeginInit();
			this.SuspendLayout();
			// 
			// _bodyPanel
			// 
			this._bodyPanel.Controls.Add(this._tableLayoutPanelSimple);
			this._bodyPanel.Controls.Add(this._tableLayoutPanelAdvanced);
			resources.ApplyResources(this._bodyPanel, "_bodyPanel");
			// 
			// _tableLayoutPanelAdvanced
			// 
			resources.ApplyResources(this._tableLayoutPanelAdvanced, "_tableLayoutPanelAdvanced");
			this._tableLayoutPanelAdvanced.Controls.Add(this._labelSettingsGroup, 0, 0);
			this._tableLayoutPanelAdvanced.Controls.Add(this._comboBoxGroups, 1, 0);
			this._tableLayoutPanelAdvanced.Controls.Add(this._buttonGroupAdd, 2, 0);
			this._tableLayoutPanelAdvanced.Controls.Add(this._buttonGroupRemove, 3, 0);
			this._tableLayoutPanelAdvanced.Controls.Add(this._settingsControl, 0, 1);
			this._tableLayoutPanelAdvanced.Controls.Add(this._buttonSimple, 4, 0);
			this._tableLayoutPanelAdvanced.Name = "_tableLayoutPanelAdvanced";
			// 
			// _labelSettingsGroup
			// 
			resources.ApplyResources(this._labelSettingsGroup, "_labelSettingsGroup");
			this._labelSettingsGroup.Name = "_labelSettingsGroup";
			// 
			// _comboBoxGroups
			// 
			resources.ApplyResources(this._comboBoxGroups, "_comboBoxGroups");
			this._comboBoxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBoxGroups.FormattingEnabled = true;
			this._comboBoxGroups.Name = "_comboBoxGroups";
			this._comboBoxGroups.SelectedIndexChanged += new System.EventHandler(this._comboBoxGroups_SelectedIndexChanged);
			// 
			// _buttonGroupAdd
			// 
			resources.ApplyResources(this._buttonGroupAdd, "_buttonGroupAdd");
			this._buttonGroupAdd.Name = "_buttonGroupAdd";
			this._buttonGroupAdd.UseVisualStyleBackColor = true;
			this._buttonGroupAdd.Click += new System.EventHandler(this.buttonGroupAdd_Click);
			// 
			// _buttonGroupRemove
			// 
			resources.ApplyResources(this._buttonGroupRemove, "_buttonGroupRemove");
			this._buttonGroupRemove.Name = "_buttonGroupRemove";
			this._buttonGroupRemove.UseVisualStyleBackColor = true;
			this._buttonGroupRemove.Click += new System.EventHandler(this.buttonGroupRemove_Click);
			// 
			// _settingsControl
			// 
			resources.ApplyResources(this._settingsControl, "_settingsControl");
			this._tableLayoutPanelAdvanced.SetColumnSpan(this._settingsControl, 5);
			this._settingsControl.Mode = ((Garletor.Desktop.Studio.Settings.SettingsMode)(1));
			this._settingsControl.Name = "_settingsControl";
			// 
			// _buttonSimple
			// 
			resources.ApplyResources(this._buttonSimple, "_buttonSimple");
			this._buttonSimple.Name = "_buttonSimple";
			this._buttonSimple.UseVisualStyleBackColor = true;
			this._buttonSimple.Click += new System.EventHandler(this._buttonSimple_Click);
			// 
			// _tableLayoutPanelSimple
			// 
			resources.ApplyResources(this._tableLayoutPanelSimple, "_tableLayoutPanelSimple");
			this._tableLayoutPanelSimple.Controls.Add(this._numericMinMatch, 1, 0);
			this._tableLayoutPanelSimple.Controls.Add(this._labelMinMatch, 0, 0);
			this._tableLayoutPanelSimple.Controls.Add(this._labelProjectFilterSettings, 0, 3);
			this._tableLayoutPanelSimple.Controls.Add(this._labelMaxHits, 0, 1);
			this._tableLayoutPanelSimple.Controls.Add(this._numericMaxHits, 1, 1);
			this._tableLayoutPanelSimple.Controls.Add(this._buttonAdvanced, 3, 0);
			this._tableLayoutPanelSimple.Controls.Add(this._projectAndFilterSettingsControl, 0, 4);
			this._tableLayoutPanelSimple.Name = "_tableLayoutPanelSimple";
			// 
			// _numericMinMatch
			// 
			resources.ApplyResources(this._numericMinMatch, "_numericMinMatch");
			this._numericMinMatch.Name = "_numericMinMatch";
			// 
			// _labelMinMatch
			// 
			resources.ApplyResources(this._labelMinMatch, "_labelMinMatch");
			this._labelMinMatch.Name = "_labelMinMatch";
			// 
			// _labelProjectFilterSettings
			// 
			resources.ApplyResources(this._labelProjectFilterSettings, "_labelProjectFilterSettings");
			this._tableLayoutPanelSimple.SetColumnSpan(this._labelProjectFilterSettings, 4);
			this._labelProjectFilterSettings.Name = "_labelProjectFilterSettings";
			// 
			// _labelMaxHits
			// 
			resources.ApplyResources(this._labelMaxHits, "_labelMaxHits");
			this._labelMaxHits.Name = "_labelMaxHits";
			// 
			// _numericMaxHits
			// 
			resources.ApplyResources(this._numericMaxHits, "_numericMaxHits");
			this._numericMaxHits.Name = "_numericMaxHits";
			// 
			// _buttonAdvanced
			// 
			resources.ApplyResources(this._buttonAdvanced, "_buttonAdvanced");
			this._buttonAdvanced.Name = "_buttonAdvanced";
			this._buttonAdvanced.UseVisualStyleBackColor = true;
			this._buttonAdvanced.Click += new System.EventHandler(this._buttonAdvanced_Click);
			// 
			// _projectAndFilterSettingsControl
			// 
			resources.ApplyResources(this._projectAndFilterSettingsControl, "_projectAndFilterSettingsControl");
			this._tableLayoutPanelSimple.SetColumnSpan(this._projectAndFilterSettingsControl, 4);
			this._projectAndFilterSettingsControl.Mode = ((Garletor.Desktop.Studio.Settings.SettingsMode)(0));
			this._projectAndFilterSettingsControl.Name = "_projectAndFilterSettingsControl";
			this._projectAndFilterSettingsControl.SameProjectAndFilterSettings = false;
			this._projectAndFilterSettingsControl.Settings = null;
			this._projectAndFilterSettingsControl.TM = null;
			// 
			// PaneSettings
			// 
			this.Image = ImageResources.New_Project;
			this.Name = "PaneSettings";
			resources.ApplyResources(this, "$this");
			this._bodyPanel.ResumeLayout(false);
			this._tableLayoutPanelAdvanced.ResumeLayout(false);
			this._tableLayoutPanelAdvanced.PerformLayout();
			this._tableLayoutPanelSimple.ResumeLayout(false);
			this._tableLayoutPanelSimple.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numericMinMatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericMaxHits)).EndInit();
			this.ResumeLayout(false);

		}
		
		// ------------------------------------
		private void ButtonEnable()
		{
			// Add stays enabled while there are fewer language groups than target languages. For
			// example, 3 target languages and a combo count of 3 (the default plus 2) gives 2 < 3,
			// so Add is enabled. Remove needs a language group selected, not the default at index
			// 0.
			_buttonGroupAdd.Enabled = _prj != null && _comboBoxGroups.Items.Count - 1 < _prj.TargetLanguages.Length;
			_buttonGroupRemove.Enabled = _comboBoxGroups.SelectedIndex > 0;
		}

		// ------------------------------------
		private settingsItem GetSettingsItem()
		{
			return GetSettingsItem(_comboBoxGroups.SelectedIndex);
		}
		
		private settingsItem GetSettingsItem(int n)
		{
			// Out-of-range indices, including -1 for no selection, give null, which callers treat
			// as no group.
			if (n < 0 || n >= _comboBoxGroups.Items.Count)
				return null;

			return _comboBoxGroups.Items[n] as settingsItem;
		}
		
		private void LoadSimpleSettingsFromProject()
		{
			// The simple view always works on the project default group, whatever is selected in
			// the combo.
			Garletor.ProjectApi.Settings.Settings s = CreateSettingsSettings(_prj.DefaultSettings);
			
			_numericMinMatch.Value            = s.TranslationMemorySettings.TranslationMemoryOptions.General.MinMatchValue;
			_numericMaxHits.Value             = s.TranslationMemorySettings.TranslationMemoryOptions.General.MaxHits;
			// No item is passed, so the field and attribute lists come from the master translation
			// memory.
			_projectAndFilterSettingsControl.TM       = CreateTMDefinition(_prj, null);
			_projectAndFilterSettingsControl.Settings = s.TranslationMemorySettings;
		}

		private void SaveSimpleSettingsToProject()
		{
			Garletor.ProjectApi.Settings.Settings s = CreateSettingsSettings(_prj.DefaultSettings);
			// A fresh deserialization of the default group is patched with the two numbers and the
			// control's filter and project settings. Every other part of the group is kept as
			// stored.
			Garletor.ProjectApi.Settings.TranslationMemorySettings tmSettings = _projectAndFilterSettingsControl.Settings as Garletor.ProjectApi.Settings.TranslationMemorySettings ;
			s.TranslationMemorySettings.TranslationMemoryOptions.General.MinMatchValue = (int) _numericMinMatch.Value;
			s.TranslationMemorySettings.TranslationMemoryOptions.General.MaxHits = (int) _numericMaxHits.Value;
			s.TranslationMemorySettings.FilterSettings = tmSettings.FilterSettings;
			s.TranslationMemorySettings.ProjectSettings = tmSettings.ProjectSettings;
			populateSettingsGroup(
				_prj.DefaultSettings,
				s);
		}
		
		// -----------------------------------------
		private static TMDefinition CreateTMDefinition(IProject prj, settingsItem item)
		{
			TMDefinition tmdef = new TMDefinition();
			if (prj == null)
				return tmdef;
			
			String[] textFields ;
			IAttributeField[] attributeFields ;
			try
			{
				// A language item reads from the first physical translation memory for its
				// language. The default item, or no item, reads from the master memory.
				if (item != null && item.Lang.IsValid)
				{
					textFields = prj.MasterTranslationMemory.GetPhysicalTranslationMemories(item.Lang)[0].TextFields ;
					attributeFields = prj.MasterTranslationMemory.GetPhysicalTranslationMemories(item.Lang)[0].Attributes ;
				}
				else
				{
					textFields = prj.MasterTranslationMemory.TextFields;
					attributeFields = prj.MasterTranslationMemory.Attributes ;
				}
			}
			catch
			{
				// Any exception while reading, including one from indexing an empty array, gives
				// an empty definition instead of an error.
				return tmdef ;
			}
			
			foreach (string s in textFields)
				tmdef.TextFields.Add(s);
			
			foreach (IAttributeField f in attributeFields)
			{
				// Each attribute's values become its pick list.
				AttributeField af = tmdef.Attributes.Add(f.Name);
				foreach (string s in f.Values)
					af.PickList.Add(s);
			}
			
			return tmdef;
		}
		
		// ---------------------------------------
		private static Garletor.ProjectApi.Settings.Settings CreateSettingsSettings(ISettingsGroup grp)
		{
			Garletor.ProjectApi.Settings.Settings s = new Garletor.ProjectApi.Settings.Settings();
			// With no group, default-constructed settings are returned.
			if (grp == null)
				return s ;
			
			s.TranslationMemorySettings = SettingsUtil.DeserializeTranslationMemorySettings(grp.TranslationMemorySettingsXml);
			s.XTranslateSettings       = SettingsUtil.DeserializeXTranslateSettings(grp.ContextTmSettingsXml);
			s.STaggerSettings          = SettingsUtil.DeserializeSTaggerSettings(grp.StaggerSettingsXml);
			s.UserDefinedSettings      = SettingsUtil.DeserializeUserDefinedSettings(grp.GetUserDefinedSettingsXml(USERDEFINED_SETTING));
			return s ;
		}

		private static void populateSettingsControl(
			SettingsControl dest,
			TMDefinition tmdef,
			Garletor.ProjectApi.Settings.Settings s)
		{
			if (dest == null)
				return;
			
			if (tmdef != null)
				dest.TM = tmdef;
			
			if (s != null)
				dest.Settings = s;
		}


		private static void populateSettingsGroup(ISettingsGroup dest, Garletor.ProjectApi.Settings.Settings src)
		{
			if (dest == null)
				return ;

			if (src == null)
			{
				// A null source goes to SetFromXml instead of the four per-part setters below.
				dest.SetFromXml("");
				return ;
			}

			// These four parts mirror the four read by CreateSettingsSettings, so a round trip
			// through both methods keeps all of them.
			dest.TranslationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(src.TranslationMemorySettings);
			dest.ContextTmSettingsXml         = SettingsUtil.SerializeXTranslateSettings(src.XTranslateSettings);
			dest.StaggerSettingsXml           = SettingsUtil.SerializeSTaggerSettings(src.STaggerSettings);
			dest.SetUserDefinedSettingsXml(USERDEFINED_SETTING, SettingsUtil.SerializeUserDefinedSettings(src.UserDefinedSettings));
		}
		
		// ------------------------------------
		private void buttonGroupAdd_Click(object sender, System.EventArgs e)
		{
			// The current group is saved first, because selecting the new item below reloads the
			// control.
			populateSettingsGroup(_settingsGroup, _settingsControl.Settings);
			using (AddSettingsGroup dlg = new AddSettingsGroup(_prj))
			{
				DialogResult result = dlg.ShowDialog(AppUtil.DefaultOwnerForm);
				// Cancel, or an invalid language, leaves the project and the combo unchanged.
				if (result != DialogResult.OK || !dlg.Lang.IsValid)
					return ;
				
				settingsItem i = new settingsItem(dlg.Lang);
				// The new group is built from the base the dialog chose. Selecting the item then
				// raises SelectedIndexChanged, which loads the new group into the control.
				_prj.CreateNewTargetLanguageDefaultSettings(i.Lang, i.Description, dlg.SettingsBase);
				_comboBoxGroups.Items.Add(i) ;
				_comboBoxGroups.SelectedItem = i;
				ButtonEnable() ;
			}
		}
		
		// ------------------------------------
		private void buttonGroupRemove_Click(object sender, System.EventArgs e)
		{
			settingsItem i = GetSettingsItem();
			if (i == null || !i.Lang.IsValid)
				return ;
			
			// The default group is selected before the item goes: Mono raises SelectedIndexChanged
			// with no item selected when the selected item is removed. Selecting it first writes the
			// control's contents into the group deleted below.
			_comboBoxGroups.SelectedIndex = 0;
			_prj.DeleteSettingsGroup(_prj.GetTargetLanguageDefaultSettings(i.Lang));
			_comboBoxGroups.Items.Remove(i);
			ButtonEnable();
		}
		
		// ------------------------------------
		private void _comboBoxGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The outgoing group is saved before _settingsGroup changes. A failure here is
				// reported but the switch goes on, so those edits are lost.
				populateSettingsGroup(_settingsGroup, _settingsControl.Settings);
			}
			catch (Exception ex)
			{
				AppUtil.HandleException(this, ex);
			}
			
			settingsItem i = GetSettingsItem();

			// No selection clears the group. An item without a valid language maps to the project
			// default group, and any other item maps to its language's default group.
			if (i == null)
				_settingsGroup = null;
			else if (!i.Lang.IsValid)
				_settingsGroup = _prj.DefaultSettings;
			else
				_settingsGroup = _prj.GetTargetLanguageDefaultSettings(i.Lang);

			try
			{
				// Both the TM definition and the settings are rebuilt from the project, so the
				// control shows what is stored rather than what it held before.
				populateSettingsControl(
					_settingsControl,
					CreateTMDefinition(_prj, i),
					CreateSettingsSettings(_settingsGroup));
			}
			catch(Exception ex)
			{
				AppUtil.HandleException(this, ex);
			}
			
			ButtonEnable();
		}
		
		// ------------------------------------
		private void _buttonSimple_Click(object sender, EventArgs e)
		{
			try
			{
				// Advanced edits are stored before the simple view reloads from the default group.
				// When the advanced view showed the default group, its edits therefore appear in
				// the simple fields.
				populateSettingsGroup(_settingsGroup, _settingsControl.Settings);
				LoadSimpleSettingsFromProject();
			}
			catch(Exception ex)
			{
				AppUtil.HandleException(this, ex);
				// On failure the error is reported and the view does not switch.
				return;
			}
			
			_tableLayoutPanelSimple.Visible = true;
			_tableLayoutPanelAdvanced.Visible = false ;
		}
		
		// ------------------------------------
		private void _buttonAdvanced_Click(object sender, EventArgs e)
		{
			try
			{
				// Simple edits go into the default group first, so the reload below sees them when
				// _settingsGroup is the default group.
				SaveSimpleSettingsToProject();
				populateSettingsControl(
					_settingsControl,
					CreateTMDefinition(_prj, GetSettingsItem()),
					CreateSettingsSettings(_settingsGroup));
			}
			catch(Exception ex)
			{
				AppUtil.HandleException(this, ex);
				return;
			}
			
			_tableLayoutPanelAdvanced.Visible = true;
			_tableLayoutPanelSimple.Visible = false;
		}
		
		/// <summary>
		/// A combo entry for one settings group. It holds either the default group with a given
		/// description or a language group named by that language's display name, and the combo
		/// shows Description.
		/// </summary>
		private class settingsItem
		{
			private Language _lang;
			private string _desc;
			
			public settingsItem(Language lang)
			{
				_lang = lang;
				_desc = Languages.GetDisplayName(lang.Lcid);
			}
			
			public settingsItem(int lcid, string desc)
			{
				_lang = new Language(lcid);
				_desc = desc;
			}

			public Language Lang        { get { return _lang ; } }
			public int      Lcid        { get { return _lang.Lcid; } }
			public string   Description { get { return _desc; } }
		}
	}
}
