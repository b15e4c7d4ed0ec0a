/*
 * A dialog for choosing a target language that still uses the project's default settings, plus an
 * existing settings group to copy from. The constructor fills both combo boxes from the project,
 * and callers read Lang and SettingsBase after the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	public partial class AddSettingsGroup : Form
	{
		private IProject _prj;

		public AddSettingsGroup(IProject prj)
		{
			this.InitializeComponent();
			_prj = prj;
			_flagLabelLangSrc.Lcid = _prj.SourceLanguage.Lcid;
			foreach (var lang in _prj.TargetLanguages)
			{
				// Only languages whose default settings are the project's default group are
				// listed.
				if (_prj.GetTargetLanguageDefaultSettings(lang) == _prj.DefaultSettings)
				{
					_flagsComboBoxLang.Items.Add(NewProjectWizard.fcbiFromLang(lang));
				}				
			}
			// With exactly one candidate it is preselected; otherwise nothing is selected.
			if (_flagsComboBoxLang.Items.Count == 1)
			{
				_flagsComboBoxLang.SelectedIndex = 0;
			}
			// Entry 0 is the formatted default name, which matches no group name, so SettingsBase
			// falls back to DefaultSettings for it.
			_comboBoxSettingsBase.Items.Add(string.Format(StringResources.PaneSettings_DefaultGroupName, _prj.Name));
			foreach (ISettingsGroup sgDlg in _prj.SettingsGroups)
			{
				if (sgDlg != _prj.DefaultSettings && sgDlg.Name != null && sgDlg.Name != StringResources.PaneSettings_DefaultGroupName)
				{
					_comboBoxSettingsBase.Items.Add(sgDlg.Name);
				}
			}
			_comboBoxSettingsBase.SelectedIndex = 0;
		}

		public Garletor.Core.Globalization.Language Lang
        {
			get
            {
				return NewProjectWizard.langFromFcbi(NewProjectWizard.fcbiSelected(_flagsComboBoxLang));
			}
		}

		public ISettingsGroup SettingsBase
        {
			get
			{
				foreach (ISettingsGroup sss in _prj.SettingsGroups)
				{
					if (sss.Name == _comboBoxSettingsBase.SelectedItem.ToString())
					{
						return sss;
					}
				}
				return _prj.DefaultSettings;
			}
		}

		private void ShowHelp()
        {
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_SETTINGS_GROUP);
		}

		private void AddSettingsGroup_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ShowHelp();
			// Marking the event handled keeps it from going on to parent handlers.
			hlpevent.Handled = true;
		}

		private void _buttonHelp_Click(object sender, EventArgs e)
        {
			ShowHelp();
        }
    }
}
