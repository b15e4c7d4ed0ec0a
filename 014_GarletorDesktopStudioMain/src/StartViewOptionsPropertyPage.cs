/*
 * Backs an options page that edits four start-view settings: an RSS feed URL, a lead time in days,
 * and how many recent projects and files to list. The constructor builds the controls and sets the
 * help id. OnLoad copies the current ApplicationOptions values into the controls, and OnSave
 * writes them back. ResetToDefaults only changes the controls, so defaults take effect once OnSave
 * runs, and OnCancel leaves the stored options untouched.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Main;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Options dialog page for Start View.
	/// </summary>
	public partial class StartViewOptionsPropertyPage : PropertyPage
	{
		private Label _labelRssFeed;
		private TextBox _textBoxRssFeedUrl;
		
		private Label _labelLeadtime;
		/// <summary>
		/// The designer limits this spinner to 2 through 60, starting at 10.
		/// </summary>
		private NumericUpDown _numericUpDownLeadtime;
		
		//recently opened
		private Label _labelRecentProjects;
		/// <summary>
		/// Both list-size spinners accept 2 through 8, starting at 4.
		/// </summary>
		private NumericUpDown _numericUpDownProjects;
		private Label _labelProjectEntries;
		private Label _labelRecentFiles;
		private Label _labelFilesEntries;
		private NumericUpDown _numericUpDownFiles;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _labelLeadTimeDays;

		/// <summary>
		/// Constructor
		/// </summary>
		public StartViewOptionsPropertyPage()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			HelpId = Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_START_VIEW_OPTIONS;
		}

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			LoadSettings();
		}
		
		/// <summary>
		/// OnSave
		/// </summary>
		public override void OnSave()
		{
			SaveSettings();
		}

		/// <summary>
		/// OnCancel
		/// </summary>
		public override void OnCancel()
		{
		}

		/// <summary>
		/// ResetToDefaults
		/// </summary>
		public override void ResetToDefaults()
		{
			_textBoxRssFeedUrl.Text = ApplicationOptions.RssUrlDefault;
			_numericUpDownLeadtime.Value = Convert.ToDecimal(ApplicationOptions.LeadTimeDefault);
			_numericUpDownProjects.Value = Convert.ToDecimal(ApplicationOptions.ProjectsListSizeDefault);
			_numericUpDownFiles.Value = Convert.ToDecimal(ApplicationOptions.FilesListSizeDefault);
		}

		/// <summary>
		/// LoadSettings
		/// </summary>
		private void LoadSettings()
		{
			// Each stored value must lie inside its spinner's range, because setting
			// NumericUpDown.Value outside Minimum and Maximum throws ArgumentOutOfRangeException;
			// a stored LeadTime of 61, for example, would fail here.
			_textBoxRssFeedUrl.Text = ApplicationOptions.RssUrl;
			_numericUpDownLeadtime.Value = Convert.ToDecimal(ApplicationOptions.LeadTime);
			_numericUpDownProjects.Value = Convert.ToDecimal(ApplicationOptions.ProjectsListSize);
			_numericUpDownFiles.Value = Convert.ToDecimal(ApplicationOptions.FilesListSize);
		}

		/// <summary>
		/// SaveSettings
		/// </summary>
		private void SaveSettings()
		{
			ApplicationOptions.StartUpdate();
			
			ApplicationOptions.RssUrl = _textBoxRssFeedUrl.Text;
			// Spinner values are decimals and the options hold ints, so each value is converted
			// back; 10m becomes 10.
			ApplicationOptions.LeadTime = Convert.ToInt32(_numericUpDownLeadtime.Value);
			ApplicationOptions.ProjectsListSize = Convert.ToInt32(_numericUpDownProjects.Value);
			ApplicationOptions.FilesListSize = Convert.ToInt32(_numericUpDownFiles.Value);
			
			ApplicationOptions.EndUpdate();
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
