/*
 * Shows the outcome of one automatic task in a fixed-size dialog: the title comes from the task
 * template name, the result box shows a completion message or the task's error, and the file list
 * shows either all task files or only problem ones. The caller must set Task before the form
 * loads, because OnLoad and both report handlers read it directly. View report exports the first
 * report once to a temp file, caches that path and opens it; Save report asks for a path and saves
 * in the format matching the chosen filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Displays the results of running an automatic task.
	/// </summary>
	public class AutomaticTaskResultsDialog : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Set through Task before showing the dialog; every handler dereferences it without a null
		/// check.
		/// </summary>
		private Garletor.ProjectApi.IAutomaticTask _task;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Temp path of the exported report, kept after the first successful export so later View
		/// clicks reopen the same file; reset to null when export fails so the next click tries
		/// again.
		/// </summary>
		private string _mhtReport;
		#endregion
		#region Private Methods

		private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
		private Label _resultLabel;
		private TextBox _resultTextBox;
		private Label _filesLabel;
		private CheckBox _onlyShowErrors;
		private FileListControl _fileListControl;
		private TableLayoutPanel _tableLayoutPanel;
		private Button _viewReportButton;
		private Button _saveReportButton;

		#endregion

		#region Constructor


		/// <summary>
		/// Constructor
		/// </summary>
		public AutomaticTaskResultsDialog()
		{
			InitializeComponent();

			// Runs after InitializeComponent because it overrides designer values, e.g.
			// GroupAuxiliaryFiles, which the designer sets to true.
			Init();
		}

		// Inits various things that can't be done through the designer
		private void Init()
		{
			_fileListControl.GroupAuxiliaryFiles = false;

			_fileListControl.ActualNameColumn.Width = 130;
			_fileListControl.TaskFileErrorMessageColumn.Width = 300;

			// Clearing and re-adding fixes the column order, so status, actual name and error
			// message come first.
			_fileListControl.List.Columns.Clear();
			_fileListControl.List.Columns.AddRange(new Garletor.Desktop.Common.DataListColumn[] {
                                                    _fileListControl.TaskFileStatusColumn,
                                                    _fileListControl.ActualNameColumn,
                                                    _fileListControl.TaskFileErrorMessageColumn,
                                                    _fileListControl.TaskFilePurposeColumn,
                                                    _fileListControl.StatusColumn,
                                                    _fileListControl.SizeColumn,
                                                    _fileListControl.RoleColumn,
                                                    _fileListControl.FilterDefinitionColumn,
                                                    _fileListControl.NameColumn,
                                                    _fileListControl.PathColumn});

			_fileListControl.List.SortColumn = _fileListControl.ActualNameColumn;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The automatic task whose results are displayed.
		/// </summary>
		public Garletor.ProjectApi.IAutomaticTask Task
		{
			get { return _task; }
			set { _task = value; }
		}

		#endregion

		#region Event Handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			this.Text = string.Format(StringResources.AutomaticTaskresultsDialog_Title, _task.TaskTemplate.Name);

			// Any status other than Completed shows the task's ErrorMessage instead of the
			// completion text.
			_resultTextBox.Text = _task.Status == TaskStatus.Completed ? StringResources.AutomaticTaskresultsDialog_TaskCompleted : _task.ErrorMessage;

            IReport[] reports = _task.Reports;
            // Both report buttons use Reports[0], so they are enabled only when at least one
            // report exists.
            _viewReportButton.Enabled = reports.Length > 0;
            _saveReportButton.Enabled = reports.Length > 0;

			// The designer checks the errors-only box, so the first view shows only problem files.
			LoadTaskFiles();
		}

		private void LoadTaskFiles()
		{
			if (_onlyShowErrors.Checked)
			{
				List<ITaskFile> taskFilesWithErrors = new List<ITaskFile>();

				foreach (ITaskFile taskFile in _task.Files)
				{
					// A file counts as a problem if it never completed or is marked failed; a file
					// that is completed and not failed is left out.
					if (!taskFile.IsCompleted || taskFile.Failed)
						taskFilesWithErrors.Add(taskFile);
				}

				_fileListControl.TaskFiles = taskFilesWithErrors.ToArray();
			}
			else
			{
				_fileListControl.TaskFiles = _task.Files;
			}
		}

		private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Buttons buttonType)
		{
        }

		private void _onlyShowErrors_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rebuilds from _task.Files on every toggle, so no filtered list is kept between
			// changes.
			LoadTaskFiles();
		}

		#endregion

		#region Help

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested (hevent);
            
			Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_VIEWING_AUTOMATIC_TASK_RESULTS);
		}
		
		#endregion

		private void _viewReportButton_Click(object sender, EventArgs e)
		{
			if (_mhtReport == null)
			{
				IReport report = _task.Reports[0];

				// The file is named after the report's Guid, so each report gets its own temp
				// file.
				_mhtReport = Path.Combine(Path.GetTempPath(), report.Guid + ".html");

				try
				{
                    report.SaveAs(_mhtReport, report.AvailableFormats[0]); // always just use first format
				}
				catch (Exception x)
				{
					_mhtReport = null;
					AppUtil.HandleException(this, x);
					return;
				}
			}

			FileUtil.OpenFile(_mhtReport);
		}

		private void _saveReportButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
                IReport report = _task.Reports[0];
                ReportFormat[] formats = report.AvailableFormats;

                dialog.Filter = CreateReportFormatsFileFilter(formats);
				dialog.Title = StringResources.ReportControl_SaveReportAsOpenFileDialog_Title;

				if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
                        // FilterIndex is one-based and formats is zero-based; the filter was built
                        // in the same order as formats, so FilterIndex 2 selects formats[1].
                        report.SaveAs(dialog.FileName, formats[dialog.FilterIndex - 1]);
					}
					catch (Exception x)
					{
                        MessageHelper.ShowError(this, x, StringResources.ReportControl_ErrorSavingReport);
					}
				}
			}
		}

        private string CreateReportFormatsFileFilter(ReportFormat[] formats)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Joins each format's FileFilter with '|' and adds no separator after the last one.
            // SaveFileDialog expects description|pattern pairs, so each FileFilter must be exactly
            // one pair for FilterIndex to line up with formats.
            for (int i = 0; i < formats.Length; i++)
            {
                sb.Append(formats[i].FileFilter);
                if(i<formats.Length-1)
                    sb.Append('|');
            }

            return sb.ToString();
        }

		#region Windows generated code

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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticTaskResultsDialog));
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._resultLabel = new System.Windows.Forms.Label();
			this._resultTextBox = new System.Windows.Forms.TextBox();
			this._filesLabel = new System.Windows.Forms.Label();
			this._onlyShowErrors = new System.Windows.Forms.CheckBox();
			this._fileListControl = new Garletor.Desktop.Studio.Common.FileListControl();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._viewReportButton = new System.Windows.Forms.Button();
			this._saveReportButton = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.Buttons = Garletor.Desktop.Common.Buttons.OK | Garletor.Desktop.Common.Buttons.Help;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _resultLabel
			// 
			resources.ApplyResources(this._resultLabel, "_resultLabel");
			this._resultLabel.Name = "_resultLabel";
			// 
			// _resultTextBox
			// 
			resources.ApplyResources(this._resultTextBox, "_resultTextBox");
			this._tableLayoutPanel.SetColumnSpan(this._resultTextBox, 3);
			this._resultTextBox.Name = "_resultTextBox";
			this._resultTextBox.ReadOnly = true;
			// 
			// _filesLabel
			// 
			resources.ApplyResources(this._filesLabel, "_filesLabel");
			this._filesLabel.Name = "_filesLabel";
			// 
			// _onlyShowErrors
			// 
			resources.ApplyResources(this._onlyShowErrors, "_onlyShowErrors");
			this._onlyShowErrors.Checked = true;
			this._onlyShowErrors.CheckState = System.Windows.Forms.CheckState.Checked;
			this._onlyShowErrors.Name = "_onlyShowErrors";
			this._onlyShowErrors.UseVisualStyleBackColor = true;
			this._onlyShowErrors.CheckedChanged += new System.EventHandler(this._onlyShowErrors_CheckedChanged);
			// 
			// _fileListControl
			// 
			resources.ApplyResources(this._fileListControl, "_fileListControl");
			this._fileListControl.CanEditFileTypeInformation = false;
			this._tableLayoutPanel.SetColumnSpan(this._fileListControl, 3);
			this._fileListControl.GroupAuxiliaryFiles = true;
			this._fileListControl.Name = "_fileListControl";
			this._fileListControl.ProjectFiles = new Garletor.ProjectApi.IProjectFile[0];
			this._fileListControl.TaskFiles = new Garletor.ProjectApi.ITaskFile[0];
			this._fileListControl.UniqueName = null;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._resultLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._onlyShowErrors, 0, 5);
			this._tableLayoutPanel.Controls.Add(this._fileListControl, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._resultTextBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._filesLabel, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._viewReportButton, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._saveReportButton, 2, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _viewReportButton
			// 
			resources.ApplyResources(this._viewReportButton, "_viewReportButton");
			this._viewReportButton.Name = "_viewReportButton";
			this._viewReportButton.UseVisualStyleBackColor = true;
			this._viewReportButton.Click += new System.EventHandler(this._viewReportButton_Click);
			// 
			// _saveReportButton
			// 
			resources.ApplyResources(this._saveReportButton, "_saveReportButton");
			this._saveReportButton.Name = "_saveReportButton";
			this._saveReportButton.UseVisualStyleBackColor = true;
			this._saveReportButton.Click += new System.EventHandler(this._saveReportButton_Click);
			// 
			// AutomaticTaskResultsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutomaticTaskResultsDialog";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}


		#endregion
	}
}
