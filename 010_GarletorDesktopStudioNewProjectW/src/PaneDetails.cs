using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;
using Garletor.Core.Globalization;


namespace Garletor.Desktop.Studio.NewProjectWizard
{
	class PaneDetails : WizardInteriorPage, IWizardPane
	{
		private System.Windows.Forms.TextBox _textBoxName;
		private System.Windows.Forms.TextBox _textBoxDescription;
		private System.Windows.Forms.TextBox _textBoxLocation;
		private System.Windows.Forms.DateTimePicker _dateTimeDueDate;
		private System.Windows.Forms.Button _buttonBrowseLocation;
		private System.Windows.Forms.Button _buttonStatusAdd;
		private System.Windows.Forms.Button _buttonStatusRemove;
		private System.Windows.Forms.Button _buttonStatusUp;
		private System.Windows.Forms.Button _buttonStatusDown;
		private System.Windows.Forms.Label _labelName;
		private System.Windows.Forms.Label _labelDescription;
		private System.Windows.Forms.Label _labelLocation;
		private System.Windows.Forms.Label _labelDueDate;
		private System.Windows.Forms.Label _labelStatuses;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.DateTimePicker _dateTimeDueTime;
		private System.Windows.Forms.ComboBox _comboBoxCustomer;
		private System.Windows.Forms.Button _buttonCustomer;
		private System.Windows.Forms.Label _labelCustomer;
		private Garletor.Desktop.Common.DataList _dataListStatuses;

		private IApplication _app;
		private IProject _prj;
		private int _pathKeys;
		private bool _userChangedPath;

		/// <summary>
		/// Creates an uninitialized instance of this page.
		/// </summary>
		/// <param name="w">The outer object to be backed by this page.</param>
		/// <param name="app">The main application object.</param>
		public PaneDetails(Wizard w, IApplication app)
			: base(w)
		{
			if (!(w is NewProjectWizard))
				throw new ArgumentException();

			_app = app;
			_prj = null;
			_pathKeys = 0;
			_userChangedPath = false;

			InitializeComponent();

			this.Title = StringResources.PaneDetails_Title;
			this.SubTitle = StringResources.PaneDetails_Subtitle;

			_dateTimeDueDate.MinDate = DateTime.Now;
			DateTimeFormatInfo dtfi = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			_dateTimeDueTime.Format = DateTimePickerFormat.Custom;
			_dateTimeDueTime.CustomFormat = dtfi.ShortTimePattern;

			// Filter file statuses -- no creating automatic ones
			_dataListStatuses.Columns.AddRange(new DataListColumn[] {
				new DataListColumn(StringResources.PaneDetails_ListStatusesColumn_Name, "Name", 50, 100, true),
				new DataListColumn(StringResources.PaneDetails_ListStatusesColumn_Description, "Description", 100, 200, true),
				new CheckBoxDataListColumn(StringResources.PaneDetails_ListStatusesColumn_Reviewed, "IsReviewed", null, 50, 100, true),
			});
			_dataListStatuses.Filter = new AutomaticStatusFilter();
		}

		/// <summary>
		/// A method called by the parent wizard to signal that the page has
		/// become visible.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();

			_prj = (Wizard as NewProjectWizard).Project;
			if (_prj != null)
			{
				// Reset the name box
				try
				{
					// This constructor throws on anything that is not a GUID string, so a
					// GUID-shaped name blanks the box and any other name is shown.
					new Guid(_prj.Name);
					this.ProjectName = "";
				}
				catch
				{
					this.ProjectName = _prj.Name;
				}

				this.Description = _prj.Description;

				// The suggested location follows the name until the user edits the path. An
				// emptied path goes back to the server folder and suggestions resume.
				if (!_userChangedPath)
				{
					try
					{
						// Path.Combine throws when the name holds invalid path characters, and the
						// bare server folder is used in that case.
						this.FinalLocation = Path.Combine(_prj.Server.LocalDataFolder, this.ProjectName);
					}
					catch
					{
						this.FinalLocation = _prj.Server.LocalDataFolder;
					}
				}
				else if (this.FinalLocation == "")
				{
					this.FinalLocation = _prj.Server.LocalDataFolder;
					_userChangedPath = false;
				}

				// DateTime.MaxValue marks a due date that has not been set.
				if (_prj.DueDate != DateTime.MaxValue)
				{
					this.DueDate = _prj.DueDate;
				}
				else
				{
					// Reset the due date
					// Today at 18:00:00
					DateTime now = DateTime.Now;
					DateTime dt = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0);
					// MinDate is DateTime.Now at construction time, so after 18:00 today's 18:00
					// falls below it and the date moves to tomorrow.
					if (dt < this._dateTimeDueDate.MinDate)
					{
						// Tomorrow at 18:00:00
						dt += new TimeSpan(1, 0, 0, 0);
					}
					this.DueDate = dt;
				}

				// Reset the customer box
				fillCustomers();
				// fillCustomers must run first so the project's customer name is present in the
				// combo when it is selected.
				this.Customer = _prj.Customer;

				// Reset the status list
				_dataListStatuses.DataSource = _prj.Workflow.FileStatuses;
			}
			else
			{
				_textBoxName.Text = "";
				_textBoxDescription.Text = "";
				this.FinalLocation = "";
				_userChangedPath = false;
				this.DueDate = this._dateTimeDueDate.MinDate;
				this._comboBoxCustomer.DataSource = null;
				this._comboBoxCustomer.SelectedItem = null;
				this._dataListStatuses.DataSource = null;
			}

			// Focus the Name textbox
			_textBoxName.Select();
		}

		/// <summary>
		/// A method called by the parent wizard to check if it can move to the
		/// previous page, usually used to disable the "Back" button.
		/// </summary>
		/// <returns>True if there is a previous page, false if not.</returns>
		public override bool CanBack()
		{
			return true;
		}

		/// <summary>
		/// A method called by the parent wizard to perform any validation necessary
		/// when moving to the previous page.
		/// </summary>
		/// <returns>True if the validation passed, false if not.</returns>
		public override bool ValidateBack()
		{
			// With no project there is nothing to store, so going back is always allowed.
			if (_prj == null)
				return true;

			try
			{
				// Set the server's name field
				if (this.ProjectName != "" && this.ProjectName.IndexOfAny(Path.GetInvalidFileNameChars()) == -1)
				{
					if (_prj.Server.GetProject(this.ProjectName) == null)
						_prj.Name = this.ProjectName;
				}

				_prj.Description = this.Description;

				_prj.DueDate = this.DueDate;

				_prj.Customer = this.Customer;
			}
			catch (Exception error)
			{
				AppUtil.HandleException(this, error);
				return false;
			}

			return true;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (PaneDetails));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer trailingColumnRenderer = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._textBoxName = new System.Windows.Forms.TextBox();
			this._textBoxDescription = new System.Windows.Forms.TextBox();
			this._textBoxLocation = new System.Windows.Forms.TextBox();
			this._buttonBrowseLocation = new System.Windows.Forms.Button();
			this._buttonStatusAdd = new System.Windows.Forms.Button();
			this._buttonStatusRemove = new System.Windows.Forms.Button();
			this._buttonStatusUp = new System.Windows.Forms.Button();
			this._buttonStatusDown = new System.Windows.Forms.Button();
			this._labelName = new System.Windows.Forms.Label();
			this._labelDescription = new System.Windows.Forms.Label();
			this._labelLocation = new System.Windows.Forms.Label();
			this._labelStatuses = new System.Windows.Forms.Label();
			this._dateTimeDueDate = new System.Windows.Forms.DateTimePicker();
			this._comboBoxCustomer = new System.Windows.Forms.ComboBox();
			this._labelDueDate = new System.Windows.Forms.Label();
			this._buttonCustomer = new System.Windows.Forms.Button();
			this._labelCustomer = new System.Windows.Forms.Label();
			this._dateTimeDueTime = new System.Windows.Forms.DateTimePicker();
			this._dataListStatuses = new Garletor.Desktop.Common.DataList();
			this._bodyPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _bodyPanel
			// 
			this._bodyPanel.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._bodyPanel, "_bodyPanel");
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._textBoxName, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._textBoxDescription, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._textBoxLocation, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonBrowseLocation, 4, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonStatusAdd, 4, 5);
			this._tableLayoutPanel.Controls.Add(this._buttonStatusRemove, 4, 6);
			this._tableLayoutPanel.Controls.Add(this._buttonStatusUp, 4, 7);
			this._tableLayoutPanel.Controls.Add(this._buttonStatusDown, 4, 8);
			this._tableLayoutPanel.Controls.Add(this._labelName, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._labelDescription, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._labelLocation, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._labelStatuses, 0, 5);
			this._tableLayoutPanel.Controls.Add(this._dateTimeDueDate, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._comboBoxCustomer, 1, 4);
			this._tableLayoutPanel.Controls.Add(this._labelDueDate, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._buttonCustomer, 4, 4);
			this._tableLayoutPanel.Controls.Add(this._labelCustomer, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._dateTimeDueTime, 2, 3);
			this._tableLayoutPanel.Controls.Add(this._dataListStatuses, 1, 5);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _textBoxName
			// 
			resources.ApplyResources(this._textBoxName, "_textBoxName");
			this._tableLayoutPanel.SetColumnSpan(this._textBoxName, 4);
			this._textBoxName.Name = "_textBoxName";
			this._textBoxName.TextChanged += new System.EventHandler(this.textBoxName_Change);
			// 
			// _textBoxDescription
			// 
			resources.ApplyResources(this._textBoxDescription, "_textBoxDescription");
			this._tableLayoutPanel.SetColumnSpan(this._textBoxDescription, 4);
			this._textBoxDescription.Name = "_textBoxDescription";
			// 
			// _textBoxLocation
			// 
			resources.ApplyResources(this._textBoxLocation, "_textBoxLocation");
			this._tableLayoutPanel.SetColumnSpan(this._textBoxLocation, 3);
			this._textBoxLocation.Name = "_textBoxLocation";
			this._textBoxLocation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLocation_KeyUp);
			this._textBoxLocation.TextChanged += new System.EventHandler(this.textBoxLocation_TextChanged);
			this._textBoxLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLocation_KeyDown);
			// 
			// _buttonBrowseLocation
			// 
			resources.ApplyResources(this._buttonBrowseLocation, "_buttonBrowseLocation");
			this._buttonBrowseLocation.Name = "_buttonBrowseLocation";
			this._buttonBrowseLocation.UseVisualStyleBackColor = true;
			this._buttonBrowseLocation.Click += new System.EventHandler(this.buttonBrowseLocation_Click);
			// 
			// _buttonStatusAdd
			// 
			resources.ApplyResources(this._buttonStatusAdd, "_buttonStatusAdd");
			this._buttonStatusAdd.Name = "_buttonStatusAdd";
			this._buttonStatusAdd.UseVisualStyleBackColor = true;
			this._buttonStatusAdd.Click += new System.EventHandler(this.buttonStatusAdd_Click);
			// 
			// _buttonStatusRemove
			// 
			resources.ApplyResources(this._buttonStatusRemove, "_buttonStatusRemove");
			this._buttonStatusRemove.Name = "_buttonStatusRemove";
			this._buttonStatusRemove.UseVisualStyleBackColor = true;
			this._buttonStatusRemove.Click += new System.EventHandler(this.buttonStatusRemove_Click);
			// 
			// _buttonStatusUp
			// 
			resources.ApplyResources(this._buttonStatusUp, "_buttonStatusUp");
			this._buttonStatusUp.Name = "_buttonStatusUp";
			this._buttonStatusUp.UseVisualStyleBackColor = true;
			this._buttonStatusUp.Click += new System.EventHandler(this.buttonStatusUp_Click);
			// 
			// _buttonStatusDown
			// 
			resources.ApplyResources(this._buttonStatusDown, "_buttonStatusDown");
			this._buttonStatusDown.Name = "_buttonStatusDown";
			this._buttonStatusDown.UseVisualStyleBackColor = true;
			this._buttonStatusDown.Click += new System.EventHandler(this.buttonStatusDown_Click);
			// 
			// _labelName
			// 
			resources.ApplyResources(this._labelName, "_labelName");
			this._labelName.Name = "_labelName";
			// 
			// _labelDescription
			// 
			resources.ApplyResources(this._labelDescription, "_labelDescription");
			this._labelDescription.Name = "_labelDescription";
			// 
			// _labelLocation
			// 
			resources.ApplyResources(this._labelLocation, "_labelLocation");
			this._labelLocation.Name = "_labelLocation";
			// 
			// _labelStatuses
			// 
			resources.ApplyResources(this._labelStatuses, "_labelStatuses");
			this._labelStatuses.Name = "_labelStatuses";
			// 
			// _dateTimeDueDate
			// 
			resources.ApplyResources(this._dateTimeDueDate, "_dateTimeDueDate");
			this._dateTimeDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._dateTimeDueDate.Name = "_dateTimeDueDate";
			this._dateTimeDueDate.ValueChanged += new System.EventHandler(this.DueDate_ValueChanged);
			// 
			// _comboBoxCustomer
			// 
			resources.ApplyResources(this._comboBoxCustomer, "_comboBoxCustomer");
			this._tableLayoutPanel.SetColumnSpan(this._comboBoxCustomer, 3);
			this._comboBoxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBoxCustomer.FormattingEnabled = true;
			this._comboBoxCustomer.Name = "_comboBoxCustomer";
			// 
			// _labelDueDate
			// 
			resources.ApplyResources(this._labelDueDate, "_labelDueDate");
			this._labelDueDate.Name = "_labelDueDate";
			// 
			// _buttonCustomer
			// 
			resources.ApplyResources(this._buttonCustomer, "_buttonCustomer");
			this._buttonCustomer.Name = "_buttonCustomer";
			this._buttonCustomer.UseVisualStyleBackColor = true;
			this._buttonCustomer.Click += new System.EventHandler(this._buttonCustomer_Click);
			// 
			// _labelCustomer
			// 
			resources.ApplyResources(this._labelCustomer, "_labelCustomer");
			this._labelCustomer.Name = "_labelCustomer";
			// 
			// _dateTimeDueTime
			// 
			this._dateTimeDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this._dateTimeDueTime, "_dateTimeDueTime");
			this._dateTimeDueTime.Name = "_dateTimeDueTime";
			this._dateTimeDueTime.ShowUpDown = true;
			this._dateTimeDueTime.ValueChanged += new System.EventHandler(this.DueDate_ValueChanged);
			// 
			// _dataListStatuses
			// 
			resources.ApplyResources(this._dataListStatuses, "_dataListStatuses");
			this._dataListStatuses.BackColor = System.Drawing.Color.White;
			this._dataListStatuses.CanManageViews = false;
			this._dataListStatuses.CanSort = false;
			this._tableLayoutPanel.SetColumnSpan(this._dataListStatuses, 3);
			this._dataListStatuses.EditAction = Garletor.Desktop.Common.EditAction.None;
			this._dataListStatuses.GridLines = false;
			this._dataListStatuses.GridLinesColor = System.Drawing.Color.FromArgb(((int) (((byte) (212)))), ((int) (((byte) (208)))), ((int) (((byte) (200)))));
			this._dataListStatuses.HoldPopupUntilPermanentSelectionChange = false;
			this._dataListStatuses.Name = "_dataListStatuses";
			this._tableLayoutPanel.SetRowSpan(this._dataListStatuses, 5);
			this._dataListStatuses.SelectionMode = System.Windows.Forms.SelectionMode.One;
			trailingColumnRenderer.Flat = false;
			this._dataListStatuses.TrailingColumnRenderer = trailingColumnRenderer;
			this._dataListStatuses.ShouldDrawFocusRectangle = true;
			this._dataListStatuses.ShowFilterControl = false;
			this._dataListStatuses.ShowHeader = true;
			this._dataListStatuses.StatusMessenger = null;
			this._dataListStatuses.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this.listViewStatuses_SelectedIndexChanged);
			// 
			// _image
			// 
			this.Image = ImageResources.New_Project;
			// 
			// PaneDetails
			// 
			this.Name = "PaneDetails";
			resources.ApplyResources(this, "$this");
			this._bodyPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A method called by the parent wizard to check if it can move to the
		/// next page, usually used to disable the "Next" button.
		/// </summary>
		/// <returns>True if there is a next page, false if not.</returns>
		public override bool ValidateNext()
		{
			// Next is refused when no project exists, because the checks below need its server and
			// workflow.
			if (_prj == null)
				return false;

			ArrayList warnings = new ArrayList();
			ArrayList errors = new ArrayList();

			if (this.ProjectName == "")
			{
				errors.Add(StringResources.PaneDetails_NextErr_NoName);
			}
			else if (this.ProjectName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				errors.Add(StringResources.PaneDetails_NextErr_NameInvalid);
			}
			else
			{
				IProject existingName = _prj.Server.GetProject(this.ProjectName);
				if (existingName != null && existingName != _prj)
				{
					errors.Add(StringResources.PaneDetails_NextErr_NameInUse);
				}
				else
				{
					try
					{
						// Path.GetDirectoryName returns null for a root or empty path, and
						// Directory.Exists(null) is false, so these paths are reported as invalid
						// locations.
						if (!Directory.Exists(this.FinalLocationParent))
						{
							errors.Add(StringResources.PaneDetails_NextErr_LocationInvalid);
						}
						else
						{
							bool locationInUse = false;
							if (Directory.Exists(this.FinalLocation))
							{
								// Same directory?
								if (Directory.GetFiles(this.FinalLocation).Length!=0 || Directory.GetDirectories(this.FinalLocation).Length!=0)
								{
									if(!object.Equals(Path.GetFullPath(_prj.LocalDataFolder), Path.GetFullPath(this.FinalLocation)))
									{
										errors.Add(StringResources.PaneDetails_NextWarn_LocationInUse);
										locationInUse = true;
									}
								}
							}

							if (!locationInUse)
							{
								// Check if any of the eventual files are too long
								try
								{
									// The resulting path is only built to see whether GetFullPath
									// throws PathTooLongException for the future project file.
									Path.GetFullPath(Path.Combine(this.FinalLocation, this.ProjectName + FileTypes.ProjectFileExtension));
								}
								catch (PathTooLongException)
								{
									errors.Add(StringResources.PaneDetails_NextErr_PathTooLong);
								}
							}
						}
					}
					catch (ArgumentException)
					{
						errors.Add(StringResources.PaneDetails_NextErr_LocationInvalid);
					}
				}
			}

			// Warn if the due date is today
			if (this.DueDate.Date == DateTime.Now.Date)
			{
				warnings.Add(StringResources.PaneDetails_NextWarn_DueToday);
			}

			// At least one manual status is required. Automatic statuses are not counted.
			if (this.MsCount() == 0)
			{
				errors.Add(StringResources.PaneDetails_NextErr_NoStatuses);
			}

			// The project is updated only after the user accepts the listed errors and warnings.
			if (!NewProjectWizard.showErrorsAndWarnings(this, errors, warnings))
				return false;

			try
			{
				_prj.Name = this.ProjectName;
				_prj.Description = this.Description;
				_prj.DueDate = this.DueDate;
				_prj.Customer = this.Customer;
				// The folder is assigned only when it differs, so an unchanged folder is not
				// assigned again.
				if(!object.Equals(_prj.LocalDataFolder, this.FinalLocation))
					_prj.LocalDataFolder = this.FinalLocation;
			}
			catch (Exception error)
			{
				AppUtil.HandleException(this, error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// A method called by the parent wizard to check if it can finish,
		/// usually used to disable the "Finish" button.
		/// </summary>
		/// <returns>True if we can be finished, false if not.</returns>
		public override bool CanFinish()
		{
			return false;
		}

		/// <summary>
		/// A method called by the parent wizard to perform any validation necessary
		/// when finishing.
		/// </summary>
		/// <returns>True if the validation passed, false if not.</returns>
		public override bool ValidateFinish()
		{
			return false;
		}

		/// <summary>
		/// A method called by the parent wizard to check if it can cancel,
		/// usually used to disable the "Cancel" button.
		/// </summary>
		/// <returns>True if we can be cancelled, false if not.</returns>
		public override bool CanCancel()
		{
			return true;
		}

		/// <summary>
		/// A method called by the parent wizard to inform us that the user cancelled.
		/// </summary>
		public override void Cancel()
		{
			(Wizard as NewProjectWizard).Cancel(false);
		}

		/// <summary>
		/// A method called by the parent wizard to inform us that the user
		/// requested help.
		/// </summary>
		public override void Help()
		{
			// This is the help topic ID for this page.
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SETTING_PROJECT_DETAILS);
		}

		// A little different from MFC...
		/// <summary>
		/// A method called by the parent wizard to get the list displayed in the
		/// "summary" box as the user selects the different wizard pages.
		/// </summary>
		public ICollection summaryItems
		{
			get
			{
				ArrayList summary = new ArrayList();

				if (_prj == null)
					return summary;

				summary.Add(string.Format(StringResources.PaneDetails_Summary_Name, ProjectName));
				summary.Add(string.Format(StringResources.PaneDetails_Summary_Location, FinalLocation));
				summary.Add(string.Format(StringResources.PaneDetails_Summary_Due, DueDate.ToString("g")));
				// This reads the customer stored on the project, not the combo selection, so the
				// summary reflects the value last written back.
				if (_prj.Customer != null)
				{
					summary.Add(string.Format(StringResources.PaneDetails_Summary_Customer, _prj.Customer.Name));
				}

				return summary;
			}
		}

		#region Utilities

		// Refill the combo of customers
		private void fillCustomers()
		{
			// The selection is saved and restored because clearing the items also clears the
			// selected item.
			ICustomer old = this.Customer;
			_comboBoxCustomer.Items.Clear();
			// The empty entry stands for "no customer". The Customer setter selects it for null.
			_comboBoxCustomer.Items.Add("");
			foreach (ICustomer cust in _prj.Server.Customers)
			{
				_comboBoxCustomer.Items.Add(cust.Name);
			}
			this.Customer = old;
		}

		// Safe typed getter/setter for _textBoxName
		private string ProjectName
		{
			get
			{
				return _textBoxName.Text.Trim();
			}
			set
			{
				_textBoxName.Text = value.Trim();
			}
		}

		// Safe typed getter/setter for _textBoxDescription
		private string Description
		{
			get
			{
				return _textBoxDescription.Text.Trim();
			}
			set
			{
				_textBoxDescription.Text = value == null ? "" : value.Trim();
			}
		}

		// Safe typed getter/setter for _textBoxLocaiton
		private string FinalLocation
		{
			get
			{
				return _textBoxLocation.Text.Trim();
			}
			set
			{
				_textBoxLocation.Text = value.Trim();
			}
		}

		// Safe typed getter for the parent dir whose creation/deletion we control
		private string FinalLocationParent
		{
			get
			{
				return Path.GetDirectoryName(this.FinalLocation);
			}
		}

		// Safe typed getter/setter for _dateTimeDueDate and _dateTimeDueTime
		private DateTime DueDate
		{
			get
			{
				// The date comes from one picker and the time of day from the other.
				return _dateTimeDueDate.Value.Date + _dateTimeDueTime.Value.TimeOfDay;
			}
			set
			{
				// Both pickers get the full value. Each one shows only its own part.
				_dateTimeDueDate.Value = value;
				_dateTimeDueTime.Value = value;
			}
		}

		// Safe typed getter/setter for _comboBoxCustomer
		private ICustomer Customer
		{
			get
			{
				object o = _comboBoxCustomer.SelectedItem;
				if (o == null)
					return null;

				// The custoemr
				String c = o.ToString();

				// We will scan the actual customer list
				foreach (ICustomer cust in _prj.Server.Customers)
				{
					if (cust.Name == c)
					{
						return cust;
					}
				}
				return null;
			}
			set
			{
				_comboBoxCustomer.SelectedItem = (value == null ? "" : value.Name);
			}
		}

		// Safe typed getter/setter for _listViewStatuses' selection
		private int MsIdxListViewStatusesSelected
		{
			get
			{
				// -1 means no selection, and callers treat it as "nothing selected".
				if (_dataListStatuses.SelectedRows.Count == 0)
					return -1;

				// ViewIndex counts rows shown after the filter hides automatic statuses, so this
				// is a manual index, not a position in FileStatuses.
				return _dataListStatuses.SelectedRows[0].ViewIndex;
			}
			set
			{
				_dataListStatuses.SelectedRows.Clear();
				if (value>=0) _dataListStatuses.SelectRow(FsIdxFromMsIdx(value));
			}
		}

		// Get the index of the file status from the manual one
		private int FsIdxFromMsIdx(int msidx)
		{
			// Walks FileStatuses, counting only manual entries, and returns the array position of
			// the msidx-th one. With statuses [manual, auto, manual], msidx 1 gives 2.
			int acount = 0;
			for (int i = 0; i < _prj.Workflow.FileStatuses.Length; i++)
			{
				if (!_prj.Workflow.FileStatuses[i].IsAutomatic)
				{
					if (acount == msidx)
						return i;
					acount++;
				}
			}

			// When msidx equals the manual count, or no manual entry matches, the result is the
			// array length, which inserts after every status, automatic ones included.
			return _prj.Workflow.FileStatuses.Length;
		}

		// Get the index of the manual status from the file one
		private int MsIdxFromFsIdx(int fsidx)
		{
			// This is the inverse of FsIdxFromMsIdx. With statuses [manual, auto, manual], fsidx 2
			// gives 1. An automatic or out-of-range fsidx gives -1.
			int acount = 0;
			for (int i = 0; i < _prj.Workflow.FileStatuses.Length; i++)
			{
				if (!_prj.Workflow.FileStatuses[i].IsAutomatic)
				{
					if (i == fsidx)
						return acount;
					acount++;
				}
			}

			return -1;
		}

		// Get the count of manual statuses
		private int MsCount()
		{
			int acount = 0;
			for (int i = 0; i < _prj.Workflow.FileStatuses.Length; i++)
			{
				if (!_prj.Workflow.FileStatuses[i].IsAutomatic)
					acount++;
			}
			return acount;
		}

		// Add a status at the given manual index
		private void ManualStatusAdd(int msidx, string name, string desc, bool isReviewed, bool select)
		{
			// A negative or too-large index appends after the last manual status.
			// buttonStatusAdd_Click passes -1 + 1 = 0 when nothing is selected, which inserts at
			// the top.
			if (msidx < 0 || msidx > MsCount())
				msidx = MsCount();

			try
			{
				_prj.Workflow.AddFileStatus(name, desc, 
					FsIdxFromMsIdx(msidx), true, isReviewed, false);
				// The data source is assigned again after every workflow change so the list
				// rebuilds from the new FileStatuses array.
				_dataListStatuses.DataSource = _prj.Workflow.FileStatuses;
			}
			catch (Exception error)
			{
				AppUtil.HandleException(this, error);
				return;
			}

			// Selection is set only after the list is rebound, so the row at msidx exists when
			// SelectRow runs.
			if (select)
				MsIdxListViewStatusesSelected = msidx;
		}

		// Move a status to the new manual index
		private void ManualStatusMove(int a, int b)
		{
			if (a == b)
				return;

			if (a < 0 || a >= _prj.Workflow.FileStatuses.Length
				|| b >= _prj.Workflow.FileStatuses.Length)
			{
				return;
			}

			// The status object is captured before removal because its fields are read back below
			// to recreate it at the new position.
			IFileStatus status = _prj.Workflow.FileStatuses[FsIdxFromMsIdx(a)];
			// This must be read before the list is rebound, since rebinding can change or clear
			// the selection.
			bool reselect = (MsIdxListViewStatusesSelected == a);

			try
			{
				_prj.Workflow.RemoveFileStatus(status);
				_dataListStatuses.DataSource = _prj.Workflow.FileStatuses;
			}
			catch (Exception error)
			{
				AppUtil.HandleException(this, error);
				return;
			}

			// A target of -1 means remove only, which is how buttonStatusRemove_Click uses this
			// method.
			if (b >= 0)
			{
				try
				{
					// The target index is computed after the removal, so it counts positions in
					// the shortened list. Moving manual 0 to 1 in [A, B, C] removes A to give [B,
					// C], then inserts at position 1 to give [B, A, C].
					_prj.Workflow.AddFileStatus(status.Name, status.Description, 
						FsIdxFromMsIdx(b), status.IsBilingual, status.IsReviewed, 
						status.IsAutomatic);
					_dataListStatuses.DataSource = _prj.Workflow.FileStatuses;
				}
				catch (Exception error)
				{
					AppUtil.HandleException(this, error);
					return;
				}
			}

			// The -1 target clears the selection because the selection setter ignores negative
			// values.
			if (reselect)
				MsIdxListViewStatusesSelected = b;
		}

		#endregion

		#region Event handlers

		// Re-generate final location when project name has changed
		private void textBoxName_Change(object sender, EventArgs e)
		{
			if (_userChangedPath)
				return;

			try
			{
				this.FinalLocation = Path.Combine(_prj.Server.LocalDataFolder, ProjectName);
			}
			catch {}
		}

		// Detect when the user is deleting content in the path text
		private void textBoxLocation_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyDown and KeyUp keep a count of keys being held. A text change while a key is down
			// is taken as user typing, while changes made in code happen with the count at zero.
			_pathKeys++;
		}

		// Detect when the user is typing in the path text
		private void textBoxLocation_TextChanged(object sender, EventArgs e)
		{
			// We do not want to react to generated keypresses
			if (_pathKeys > 0)
				_userChangedPath = true;
		}

		// Detect when the user is deleting content in the path text
		private void textBoxLocation_KeyUp(object sender, KeyEventArgs e)
		{
			_pathKeys--;
		}

		// Allow the user to choose a folder
		private void buttonBrowseLocation_Click(object sender, EventArgs e)
		{
			bool bCreated = false;

			// Figure out the first folder we should show
			string sInitialDir;
			// Only an existing folder, or one that can be created under an existing parent, is
			// offered as the start folder. Otherwise the desktop is used.
			if (Directory.Exists(this.FinalLocation))
			{
				sInitialDir = this.FinalLocation;
			}
			else if (Directory.Exists(this.FinalLocationParent))
			{
				try
				{
					// Make the directory temporarily, so the dialog can show it
					Directory.CreateDirectory(this.FinalLocation);
					bCreated = true;
					sInitialDir = this.FinalLocation;
				}
				catch (Exception error)
				{
					AppUtil.HandleException(this, error);
					sInitialDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
			}
			else
			{
				sInitialDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}

			// Run the dialog
			sInitialDir = Garletor.Desktop.Common.Util.ShowFolderBrowserDialog(this, 
				StringResources.PaneDetails_FolderBrowserDialog_Description, sInitialDir);

			// We may have created the directory - we should cleanup in the case of cancel
			if (bCreated)
			{
				// But if we can't erase, just skip it
				try
				{
					// The temporary folder is removed whatever the dialog result. Directory.Delete
					// fails on a non-empty folder, and that failure is ignored.
					Directory.Delete(this.FinalLocation);
				}
				catch {}
			}

			// Check if the user cancelled
			if (sInitialDir == null)
				return;

			// Make sure it's the right path with any spaces, etc.
			this.FinalLocation = sInitialDir;

			// Picking a folder stops the name from driving the location afterwards.
			_userChangedPath = true;
		}

		// Enforce date no earlier than right now
		private void DueDate_ValueChanged(object sender, EventArgs e)
		{
			// The combined date and time is checked, not each picker alone, because the date
			// picker's MinDate does not limit the time picker.
			if (this.DueDate < this._dateTimeDueDate.MinDate)
			{
				this.DueDate = this._dateTimeDueDate.MinDate;
			}
		}

		// Show the customers so the user can create a new one
		private void _buttonCustomer_Click(object sender, EventArgs e)
		{
			using (CustomersDialog dlg = new CustomersDialog(_prj.Server))
			{
				dlg.ShowDialog(AppUtil.DefaultOwnerForm);
			}

			// The list is refilled after the dialog because customers may have been added or
			// renamed there.
			fillCustomers();
		}

		// Handle the change so we know when the user chose a new status
		private void listViewStatuses_SelectedIndexChanged(DataList sender)
		{
			int sel = this.MsIdxListViewStatusesSelected;

			_buttonStatusRemove.Enabled = (sel >= 0);
			// Up needs a row above and Down needs a row below, counting manual statuses only.
			_buttonStatusUp.Enabled = (sel > 0);
			_buttonStatusDown.Enabled = (sel >= 0 && sel < this.MsCount() - 1);
		}

		// Add a new status
		private void buttonStatusAdd_Click(object sender, EventArgs e)
		{
			using (AddStatus dlg = new AddStatus())
			{
				DialogResult dr;
				// Create until the user cancels or creates a valid status
				do
				{
					dr = dlg.ShowDialog(AppUtil.DefaultOwnerForm);

					if (dr != DialogResult.OK)
						return;

					// The dialog is shown again until a non-empty name is entered or the user
					// cancels.
					if (dlg.StatusName.Length == 0)
					{
						MessageHelper.ShowError(this, StringResources.PaneDetails_AddStatus_NoName);
					}
				}
				while (dlg.StatusName.Length == 0);

				// Add it immediately
				int msidx = this.MsIdxListViewStatusesSelected;
				this.ManualStatusAdd(msidx + 1, dlg.StatusName, dlg.StatusDesc, dlg.IsReviewed, true);
				// Button states are refreshed by hand after each change because the handlers call
				// the helpers directly.
				this.listViewStatuses_SelectedIndexChanged(null);
			}
		}

		// Remove the status
		private void buttonStatusRemove_Click(object sender, EventArgs e)
		{
			int sel = this.MsIdxListViewStatusesSelected;
			this.ManualStatusMove(sel, -1);
			this.listViewStatuses_SelectedIndexChanged(null);
		}

		// Move up
		private void buttonStatusUp_Click(object sender, EventArgs e)
		{
			int sel = this.MsIdxListViewStatusesSelected;
			this.ManualStatusMove(sel, sel - 1);
			this.listViewStatuses_SelectedIndexChanged(null);
		}

		// Move down
		private void buttonStatusDown_Click(object sender, EventArgs e)
		{
			int sel = this.MsIdxListViewStatusesSelected;
			this.ManualStatusMove(sel, sel + 1);
			this.listViewStatuses_SelectedIndexChanged(null);
		}

		private class AutomaticStatusFilter : IDataListRowFilter
		{
			public AutomaticStatusFilter() {}

			public bool Check(DataListRow row)
			{
				IFileStatus status = row.DataObject.Obj as IFileStatus;
				if (status == null)
				{
					// Rows must wrap IFileStatus objects, and anything else is rejected.
					throw new ArgumentException();
				}

				// Only manual statuses are shown, so list view indexes are manual indexes.
				return !status.IsAutomatic;
			}
		}

		#endregion
	}
}
