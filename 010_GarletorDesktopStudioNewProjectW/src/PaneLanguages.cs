/*
 * Wizard page where the user picks one source language in a flag combo box and moves target
 * languages between an available list and a selected list. OnShow rebuilds both lists from the
 * wizard's current project and caches it in _prj. From then on every handler edits that project
 * directly: each add or remove goes to the project first, and the list item moves only when the
 * project accepts it. ValidateNext checks the choice and writes the source language before the
 * wizard moves on. summaryItems reports the project's languages as lines for a summary.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Settings;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	internal class PaneLanguages : WizardInteriorPage, IWizardPane
	{
		private TableLayoutPanel _tableLayoutPanel;
		private GroupBox _groupBoxTargets;
		private GroupBox _groupBoxSource;
		private FlagsComboBox _flagsComboBoxSource;
		private FlagsListBox _flagsListBoxAvailable;
		private Button _buttonRemoveAll;
		private Button _buttonRemove;
		private Button _buttonAdd;
		private Label _labelAvailable;
		private FlagsListBox _flagsListBoxSelected;
		private Label _labelSelected;
		private Panel _panelSpacer;

		private IApplication _app;
		/// <summary>
		/// Stays null until OnShow finds a project on the wizard. ValidateNext and summaryItems
		/// test for null, so without a project Next is refused and the summary is empty.
		/// </summary>
		private IProject _prj;

		#region Constructor

		public PaneLanguages(Wizard w, IApplication app) : base(w)
		{
			// Later code casts Wizard to NewProjectWizard to get the project and to cancel, so any
			// other wizard type is refused here.
			if (!(w is NewProjectWizard))
			{
				throw new ArgumentException();
			}

			_app = app;
			_prj = null;

			InitializeComponent();
			Title   = StringResources.PaneLanguages_Title;
			SubTitle= StringResources.PaneLanguages_Subtitle;

			// The freelance edition offers only the licensed languages, and other editions list
			// every language; OnShow fills the available list the same way.
			if (Licensing.IsFreelanceVersion)
			{
				_flagsComboBoxSource.SetLanguages(Licensing.GetAllowedLanguages());
			}
			else
			{
				_flagsComboBoxSource.AddAllLanguages();
			}

			// The handler is attached after the box is filled, so filling it does not run the
			// handler while _prj is still null.
			_flagsComboBoxSource.SelectedIndexChanged +=
				new EventHandler(flagsComboBoxSource_SelectedIndexChanged);
		}

		#endregion		
		
		public override void OnShow()
		{
			base.OnShow();

			// The project is fetched on every show, so the lists follow the wizard's current
			// project rather than one from an earlier visit.
			_prj = (base.Wizard as NewProjectWizard).Project;
			if (_prj != null)
			{
				_flagsComboBoxSource.SelectedLCID = _prj.SourceLanguage.Lcid;
				_flagsListBoxAvailable.Items.Clear();
				_flagsListBoxSelected.Items.Clear();
				if (Licensing.IsFreelanceVersion)
				{
					_flagsListBoxAvailable.SetLanguages(Licensing.GetAllowedLanguages());
				}
				else
				{
					_flagsListBoxAvailable.AddAllLanguages();
				}
				// Each project target is matched by LCID and moved from the available list to the
				// selected list, stopping at the first match. A target absent from the available
				// list, for example one outside the licensed set, is not shown.
				foreach (Language tl in _prj.TargetLanguages)
				{
					foreach (FlagsListBox.FlagsListBoxItem flbi in _flagsListBoxAvailable.Items)
					{
						if (flbi.LCID == tl.Lcid)
						{
							_flagsListBoxAvailable.Items.Remove(flbi);
							_flagsListBoxSelected.Items.Add(flbi);
							break;
						}
					}
				}
				// Items arrive in project order, so the selected list is re-sorted once after all
				// the moves.
				_flagsListBoxSelected.ReSort();
			}
			else
			{
				// Without a project the page is left empty, with no source chosen.
				_flagsComboBoxSource.SelectedIndex = -1;
				_flagsListBoxAvailable.Items.Clear();
				_flagsListBoxSelected.Items.Clear();
			}

			buttonAddRemoveEnable();

			_flagsComboBoxSource.Select();
		}

		#region IWizardPane Members

		public override bool CanBack() {return true;}
		public override bool ValidateBack() {return true;}
		/// <summary>
		/// Collects every problem in errs instead of stopping at the first one. The source is
		/// written and Next allowed only when showErrorsAndWarnings returns true for that list.
		/// </summary>
		public override bool ValidateNext()
		{
			if (_prj == null)
			{
				return false;
			}

			ArrayList errs = new ArrayList();
			if (_flagsListBoxSelected.Items.Count == 0)
			{
				errs.Add(StringResources.PaneLanguages_NextErr_NoTargets);
			}
			Language langSource = NewProjectWizard.langFromFcbi(
				NewProjectWizard.fcbiSelected(_flagsComboBoxSource));
			if (!langSource.IsValid)
			{
				errs.Add(StringResources.PaneLanguages_NextErr_NoSource);
			}
			else
			{
				// Adds one error for each project target whose LCID equals the source, checked
				// against the project's targets rather than the list box.
				foreach (Language tl in _prj.TargetLanguages)
				{
					if (tl.Lcid == langSource.Lcid)
					{
						errs.Add(StringResources.PaneLanguages_NextErr_SourceIsTarget);
					}
				}
			}
			// AddLanguageNotInstalledErrors skips invalid languages, so a missing source is
			// reported only once, as NoSource.
			AddLanguageNotInstalledErrors(langSource, errs);
			foreach (Language tl in _prj.TargetLanguages)
			{
				AddLanguageNotInstalledErrors(tl, errs);
			}
			if (!NewProjectWizard.showErrorsAndWarnings(this, errs, null))
			{
				return false;
			}
			// The box's source is written here too: one chosen while it was a target was left out.
			_prj.SourceLanguage = langSource;
			return true;
		}
		
		private void AddLanguageNotInstalledErrors(Language language, ArrayList errs)
		{
			if (!language.IsValid)
				return;

			// A proprietary language passes even when it is not installed.
			if (!language.IsInstalled && !language.IsProprietary)
			{
                errs.Add(string.Format(StringResources.PaneLanguages_NextErr_LanguageNotInstalled,
					Languages.GetDisplayName(language.Lcid)));
			}
		}

		public override bool CanFinish() {return false;}
		public override bool ValidateFinish() {return false;}
		public override bool CanCancel() {return true;}
		public override void Cancel() {(this.Wizard as NewProjectWizard).Cancel(true);}
		public override void Help() {Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SETTING_PROJECT_LANGUAGES);}
		/// <summary>
		/// Builds heading and value lines, with each value prefixed by a tab. For example, a source
		/// and two targets give the source heading, one tabbed name, the plural targets heading and
		/// two tabbed names; zero or one target uses the singular heading.
		/// </summary>
		public ICollection summaryItems
		{
			get
			{
				ArrayList items = new ArrayList();

				if (_prj == null)
				{
					return items;
				}

				items.Add(StringResources.PaneLanguages_Summary_Source);
				items.Add(string.Format("{0}{1}", "\t", Languages.GetDisplayName(_prj.SourceLanguage.Lcid)));
				if (_prj.TargetLanguages.Length > 1)
				{
					items.Add(StringResources.PaneLanguages_Summary_Targets);
				}
				else
				{
					items.Add(StringResources.PaneLanguages_Summary_Target);
				}

			    foreach (Language lang in _prj.TargetLanguages)
			    {
					items.Add(string.Format("{0}{1}", "\t", 
						Languages.GetDisplayName(lang.Lcid)));
			    }

				return items;
			}
		}
		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneLanguages));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonRemoveAll = new System.Windows.Forms.Button();
			this._buttonRemove = new System.Windows.Forms.Button();
			this._buttonAdd = new System.Windows.Forms.Button();
			this._flagsListBoxAvailable = new Garletor.Desktop.Common.FlagsListBox();
			this._labelAvailable = new System.Windows.Forms.Label();
			this._flagsListBoxSelected = new Garletor.Desktop.Common.FlagsListBox();
			this._labelSelected = new System.Windows.Forms.Label();
			this._groupBoxSource = new System.Windows.Forms.GroupBox();
			this._flagsComboBoxSource = new Garletor.Desktop.Common.FlagsComboBox();
			this._groupBoxTargets = new System.Windows.Forms.GroupBox();
			this._panelSpacer = new System.Windows.Forms.Panel();
			this._bodyPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this._groupBoxSource.SuspendLayout();
			this._groupBoxTargets.SuspendLayout();
			this.SuspendLayout();
			// 
			// _bodyPanel
			// 
			this._bodyPanel.Controls.Add(this._groupBoxTargets);
			this._bodyPanel.Controls.Add(this._panelSpacer);
			this._bodyPanel.Controls.Add(this._groupBoxSource);
			resources.ApplyResources(this._bodyPanel, "_bodyPanel");
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._buttonRemoveAll, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._buttonRemove, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonAdd, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._flagsListBoxAvailable, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._labelAvailable, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._flagsListBoxSelected, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._labelSelected, 2, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _buttonRemoveAll
			// 
			resources.ApplyResources(this._buttonRemoveAll, "_buttonRemoveAll");
			this._buttonRemoveAll.Name = "_buttonRemoveAll";
			this._buttonRemoveAll.UseVisualStyleBackColor = true;
			this._buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
			// 
			// _buttonRemove
			// 
			resources.ApplyResources(this._buttonRemove, "_buttonRemove");
			this._buttonRemove.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.LeftArrow;
			this._buttonRemove.Name = "_buttonRemove";
			this._buttonRemove.UseVisualStyleBackColor = true;
			this._buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// _buttonAdd
			// 
			resources.ApplyResources(this._buttonAdd, "_buttonAdd");
			this._buttonAdd.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.RightArrow;
			this._buttonAdd.Name = "_buttonAdd";
			this._buttonAdd.UseVisualStyleBackColor = true;
			this._buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// _flagsListBoxAvailable
			// 
			resources.ApplyResources(this._flagsListBoxAvailable, "_flagsListBoxAvailable");
			this._flagsListBoxAvailable.DisplayMember = "lcid";
			this._flagsListBoxAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._flagsListBoxAvailable.FormattingEnabled = true;
			this._flagsListBoxAvailable.Name = "_flagsListBoxAvailable";
			this._tableLayoutPanel.SetRowSpan(this._flagsListBoxAvailable, 4);
			this._flagsListBoxAvailable.SelectedLCIDs = new int[0];
			this._flagsListBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._flagsListBoxAvailable.ShowCheckBox = false;
			this._flagsListBoxAvailable.ValueMember = "lcid";
			this._flagsListBoxAvailable.DoubleClick += new System.EventHandler(this.buttonAdd_Click);
			this._flagsListBoxAvailable.Resize += new System.EventHandler(this._flagsListBoxAvailable_Resize);
			this._flagsListBoxAvailable.SelectedIndexChanged += new System.EventHandler(this.flagsListBoxAvailable_SelectedIndexChanged);
			// 
			// _labelAvailable
			// 
			resources.ApplyResources(this._labelAvailable, "_labelAvailable");
			this._labelAvailable.Name = "_labelAvailable";
			// 
			// _flagsListBoxSelected
			// 
			resources.ApplyResources(this._flagsListBoxSelected, "_flagsListBoxSelected");
			this._flagsListBoxSelected.DisplayMember = "lcid";
			this._flagsListBoxSelected.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._flagsListBoxSelected.FormattingEnabled = true;
			this._flagsListBoxSelected.Name = "_flagsListBoxSelected";
			this._tableLayoutPanel.SetRowSpan(this._flagsListBoxSelected, 4);
			this._flagsListBoxSelected.SelectedLCIDs = new int[0];
			this._flagsListBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._flagsListBoxSelected.ShowCheckBox = false;
			this._flagsListBoxSelected.ValueMember = "lcid";
			this._flagsListBoxSelected.DoubleClick += new System.EventHandler(this.buttonRemove_Click);
			this._flagsListBoxSelected.SelectedIndexChanged += new System.EventHandler(this.flagsListBoxSelected_SelectedIndexChanged);
			// 
			// _labelSelected
			// 
			resources.ApplyResources(this._labelSelected, "_labelSelected");
			this._labelSelected.Name = "_labelSelected";
			// 
			// _groupBoxSource
			// 
			this._groupBoxSource.Controls.Add(this._flagsComboBoxSource);
			resources.ApplyResources(this._groupBoxSource, "_groupBoxSource");
			this._groupBoxSource.Name = "_groupBoxSource";
			this._groupBoxSource.TabStop = false;
			// 
			// _flagsComboBoxSource
			// 
			resources.ApplyResources(this._flagsComboBoxSource, "_flagsComboBoxSource");
			this._flagsComboBoxSource.DisplayMember = "DisplayName";
			this._flagsComboBoxSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._flagsComboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._flagsComboBoxSource.FormattingEnabled = true;
			this._flagsComboBoxSource.Name = "_flagsComboBoxSource";
			this._flagsComboBoxSource.SelectedLCID = 0;
			this._flagsComboBoxSource.ShouldSort = true;
			this._flagsComboBoxSource.ValueMember = "lcid";
			// 
			// _groupBoxTargets
			// 
			this._groupBoxTargets.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._groupBoxTargets, "_groupBoxTargets");
			this._groupBoxTargets.Name = "_groupBoxTargets";
			this._groupBoxTargets.TabStop = false;
			// 
			// _panelSpacer
			// 
			resources.ApplyResources(this._panelSpacer, "_panelSpacer");
			this._panelSpacer.Name = "_panelSpacer";
			// 
			// PaneLanguages
			// 
			base.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
			this.Name = "PaneLanguages";
			this._bodyPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._groupBoxSource.ResumeLayout(false);
			this._groupBoxTargets.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Add needs a selection in the available list, Remove needs a selection in the selected
		/// list, and Remove All needs at least one selected target.
		/// </summary>
		private void buttonAddRemoveEnable()
		{
			_buttonAdd.Enabled    = _flagsListBoxAvailable.SelectedIndex >= 0;
			_buttonRemove.Enabled = _flagsListBoxSelected.SelectedIndex  >= 0;
			_buttonRemoveAll.Enabled = _flagsListBoxSelected.Items.Count > 0;
		}

		/// <summary>
		/// The project is changed first, and the item moves only if the project accepts the
		/// language, so a rejected language stays in the available list. A failure is reported
		/// through AppUtil.HandleException and the method returns false.
		/// </summary>
		private bool tgtLangAdd(FlagsListBox.FlagsListBoxItem item)
		{
			if (item == null)
			{
				return false;
			}
			try
			{
				_prj.AddTargetLanguage(NewProjectWizard.langFromFlbi(item));
			}
			catch (Exception ex)
			{
				AppUtil.HandleException(this, ex);
				return false;
			}
			_flagsListBoxAvailable.Items.Remove(item);
			_flagsListBoxSelected.Items.Add(item);
            _flagsListBoxSelected.ReSort();

			return true;
		}

		/// <summary>
		/// Works like tgtLangAdd in reverse. A refused removal leaves the item in the selected
		/// list, and buttonRemoveAll_Click relies on that to stop its loop.
		/// </summary>
		private bool tgtLangRemove(FlagsListBox.FlagsListBoxItem item)
		{
			if (item == null)
			{
				return false;
			}

			try
			{
				_prj.RemoveTargetLanguage(NewProjectWizard.langFromFlbi(item));
			}
			catch (Exception ex)
			{
				AppUtil.HandleException(this, ex);
				return false;
			}
			_flagsListBoxSelected.Items.Remove(item);
			_flagsListBoxAvailable.Items.Add(item);
            _flagsListBoxAvailable.ReSort();

			return true;
		}
	   
		/// <summary>
		/// An invalid selection, such as index -1 set in OnShow, leaves the project's source
		/// unchanged; so does a target language, which ValidateNext reports.
		/// </summary>
		private void flagsComboBoxSource_SelectedIndexChanged(
			object sender, 
			EventArgs e)
		{
			FlagsComboBox.FlagsComboBoxItem fcbi = NewProjectWizard.fcbiSelected(_flagsComboBoxSource);
			Language lang = NewProjectWizard.langFromFcbi(fcbi);
			if (!lang.IsValid || Array.IndexOf(_prj.TargetLanguages, lang) >= 0)
			{
				return;
			}

			_prj.SourceLanguage = lang;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// Redraw of both lists is suspended while several items move, then resumed in reverse
			// order.
			_flagsListBoxAvailable.BeginUpdate();
			_flagsListBoxSelected.BeginUpdate();

			// The selected items are taken before any moves and the selection is cleared after: under
			// Mono a list keeps its selected index numbers when an item is removed, so they then name
			// the items that moved up.
			foreach (FlagsListBox.FlagsListBoxItem flbi in new ArrayList(_flagsListBoxAvailable.SelectedItems))
			{
				tgtLangAdd(flbi);
			}
			_flagsListBoxAvailable.ClearSelected();

			_flagsListBoxSelected.EndUpdate();
			_flagsListBoxAvailable.EndUpdate();

			buttonAddRemoveEnable();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			_flagsListBoxAvailable.BeginUpdate();
			_flagsListBoxSelected.BeginUpdate();

			// Each selected target is checked on its own. A target still used by translation
			// memories, bilingual reference files or settings groups needs a Yes, and the dialog
			// defaults to No. Answering No skips only that language.
			foreach (FlagsListBox.FlagsListBoxItem flbi in new ArrayList(_flagsListBoxSelected.SelectedItems))
			{
				Language lang = NewProjectWizard.langFromFlbi(flbi);
				if (prjHasTMsForLang(_prj, lang) || prjHasBiReferenceForLang(_prj, lang) || prjHasSettingsForLang(_prj, lang))
				{
					if (MessageBox.Show(string.Format(
						StringResources.PaneLanguages_WarnTargetInUse_QuestionSingle,
						flbi.DisplayName),
						StringResources.PaneLanguages_WarnTargetInUse_Title,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						continue;
					}
				}
				tgtLangRemove(flbi);
			}
			_flagsListBoxSelected.ClearSelected();

			_flagsListBoxSelected.EndUpdate();
			_flagsListBoxAvailable.EndUpdate();
	    
			buttonAddRemoveEnable();
		}

		private void buttonRemoveAll_Click(object sender, EventArgs e)
		{
			// The Global language is given to the three checks. Where it is not IsValid, each
			// check asks whether any target is in use, so a single question covers all of them.
			Language lang = new Language(Language.LangId.Global);
			if (prjHasTMsForLang(_prj, lang) || prjHasBiReferenceForLang(_prj, lang) || prjHasSettingsForLang(_prj, lang))
			{
				if (MessageBox.Show(StringResources.PaneLanguages_WarnTargetInUse_QuestionMulti,
					StringResources.PaneLanguages_WarnTargetInUse_Title,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					return;
				}
			}

			// Always removes the first item until the list is empty. A failed removal leaves that
			// item first, so the loop stops on false instead of retrying it forever.
			for (bool okToRemove = true;
				_flagsListBoxSelected.Items.Count > 0 && okToRemove != false;
				okToRemove = tgtLangRemove(_flagsListBoxSelected.Items[0] as FlagsListBox.FlagsListBoxItem))
			{ }
	    
			buttonAddRemoveEnable();
		}

		private void flagsListBoxAvailable_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonAddRemoveEnable();
		}

		private void flagsListBoxSelected_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonAddRemoveEnable();
		}

		/// <summary>
		/// Keeps the source box as wide as the available list.
		/// </summary>
		private void _flagsListBoxAvailable_Resize(object sender, EventArgs e)
		{
			_flagsComboBoxSource.Width = _flagsListBoxAvailable.Width;
		}

		#region statics

		/// <summary>
		/// With a valid language, returns true if the project translation memory lists that LCID
		/// among its targets; with an invalid one, true if it lists any target at all.
		/// </summary>
		private static bool prjHasTMsForLang(IProject prj, Language lang)
		{
			if (lang.IsValid)
			{
				foreach (Language l in prj.ProjectTranslationMemory.TargetLanguages)
				{
					if (l.Lcid == lang.Lcid)
					{
						return true;
					}
				}
			}
			else if (prj.ProjectTranslationMemory.TargetLanguages.Length > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// An invalid language matches any settings group whose target is valid; a valid language
		/// matches by LCID.
		/// </summary>
		private static bool prjHasSettingsForLang(IProject prj, Language lang)
		{
			foreach (ISettingsGroup sg in prj.SettingsGroups)
			{
				if (!lang.IsValid && sg.TargetLanguage.IsValid)
				{
					return true;
				}
				if (lang.IsValid && (sg.TargetLanguage.Lcid == lang.Lcid))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A valid language is true when any of its translatable files has a bilingual reference
		/// file. An invalid one checks each valid project target by recursion, which goes only one
		/// level deep because invalid targets are skipped.
		/// </summary>
		private static bool prjHasBiReferenceForLang(IProject prj, Language lang)
		{
			if (lang.IsValid)
			{
				foreach (ITranslatableFile tf in prj.GetTranslatableFiles(lang))
				{
					if (tf.BilingualReferenceFile != null)
					{
						return true;
					}
				}
			}
			else
			{
				foreach (Language l in prj.TargetLanguages)
				{
					if (!l.IsValid)
					{
						continue;
					}
					if (prjHasBiReferenceForLang(prj, l))
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion

	}
}
