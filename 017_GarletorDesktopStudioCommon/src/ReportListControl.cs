/*
 * Lists reports in a DataList with five columns, bound by member paths to each report and its
 * task, and sorted by creation time with the newest first. Setting Reports rebinds the list, and
 * SelectedReport casts the list's current selection. The list's default action is passed on as
 * SelectedReportChanged through a stored delegate. A private renderer draws the language column as
 * a flag plus a name, and shows the project's source language as the multiple-languages label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Garletor.Desktop.Common;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Displays a list of reports.
	/// </summary>
	public class ReportListControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private Garletor.Desktop.Common.DataList _list;
        private Garletor.ProjectApi.IReport[] _reports;
		/// <summary>
		/// Backing delegate for SelectedReportChanged, managed by explicit add and remove accessors
		/// and invoked only from _list_DefaultAction.
		/// </summary>
		private System.EventHandler onSelectedReportChanged;

		private Garletor.Desktop.Common.DataListColumn _languageColumn;
		private Garletor.Desktop.Common.DataListColumn _nameColumn;
		private Garletor.Desktop.Common.DataListColumn _createdByColumn;
		private Garletor.Desktop.Common.DataListColumn _createdAtColumn;
        private Garletor.Desktop.Common.DataListColumn _commentColumn;

		private string _uniqueName;

		#region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportListControl));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            _list = new Garletor.Desktop.Common.DataList();
            this.SuspendLayout();
            // 
            // _list
            // 
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            resources.ApplyResources(this._list, "_list");
            this._list.EditAction = Garletor.Desktop.Common.EditAction.SelectRow;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = true;
            this._list.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._list.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            this._list.UniqueName = "ReportListControl_ReportList";
            // 
            // ReportListControl
            // 
            this.Controls.Add(this._list);
            this.Name = "ReportListControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised when a report is activated in the list.
		/// </summary>
		public event System.EventHandler SelectedReportChanged
		{
			add { onSelectedReportChanged += value; }
			remove { onSelectedReportChanged -= value; }
		}

		#region Constructor

		public ReportListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Init must follow InitializeComponent because it adds columns to the _list created
			// there.
			Init();
		}

		private void Init()
		{
			_languageColumn = new Garletor.Desktop.Common.DataListColumn();
			_languageColumn.DataMember = "Language";
			_languageColumn.Filterable = false;
			_languageColumn.Name = StringResources.ReportListControl_LanguageColumn;
			_languageColumn.CellRenderer = new ReportLanguageCellRenderer();
			_languageColumn.Width = 150;

			_nameColumn = new Garletor.Desktop.Common.DataListColumn();
            // DataMember paths are resolved against each IReport, so this column reads
            // report.Task.TaskTemplate.Name.
            _nameColumn.DataMember = "Task.TaskTemplate.Name";
			_nameColumn.Filterable = true;
			_nameColumn.Groupable = true;
			_nameColumn.Name = StringResources.ReportListControl_NameColumn;
			_nameColumn.Width = 150;

			_createdByColumn = new Garletor.Desktop.Common.DataListColumn();
            _createdByColumn.DataMember = "Task.CreatedBy";
            // Values in this column are formatted through UserDataFormatter rather than shown raw.
            _createdByColumn.DefaultCellRenderer.DataFormatter = new UserDataFormatter();
			_createdByColumn.Filterable = true;
			_createdByColumn.Groupable = true;
			_createdByColumn.Name = StringResources.ReportListControl_CreatedByColumn;
			_createdByColumn.Width = 150;

			_createdAtColumn = new Garletor.Desktop.Common.DataListColumn();
            _createdAtColumn.DataMember = "Task.CreatedAt";
            _createdAtColumn.DataType = typeof(System.DateTime); // required for localization (date changes when timezones changes)
			_createdAtColumn.Filterable = false;
			_createdAtColumn.DefaultCellRenderer.DataFormatter = new DateTimeCellDataFormatter();
			_createdAtColumn.Name = StringResources.ReportListControl_CreatedAtColumn;
			_createdAtColumn.Width = 150;

			_commentColumn = new Garletor.Desktop.Common.DataListColumn();
			_commentColumn.DataMember = "Comment";
			_commentColumn.Filterable = false;
			_commentColumn.Groupable = false;
			_commentColumn.Name = StringResources.ReportListControl_CommentColumn;
			_commentColumn.Width = 150;

			_list.Columns.AddRange(new DataListColumn[] {_languageColumn, _nameColumn, _createdByColumn, _createdAtColumn, _commentColumn});
			// The comment column, which is added last, stretches to fill the remaining width.
			_list.StretchLastColumn = true;
			// Together with the descending order, this shows the most recently created reports
			// first.
			_list.SortColumn = _createdAtColumn;
			_list.SortOrder = SortOrder.Descending;
			
			// Only the list's default action raises SelectedReportChanged; plain selection changes
			// are not passed on here.
			_list.DefaultAction += new EventHandler(_list_DefaultAction);
		}

		private void _list_DefaultAction(object sender, System.EventArgs e)
		{
			// The check is needed because there may be no subscribers, and invoking a null
			// delegate throws.
			if (onSelectedReportChanged != null)
				onSelectedReportChanged(sender, e);
		}

		#endregion

		#region Private Classes

		// A custom renderer for the language column in the report list.

		private class ReportLanguageCellRenderer : IDataListCellRenderer
		{
			public void DrawCell(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, System.Drawing.Rectangle region, object data)
			{
				// data is this row's Language member value, so the cast assumes the column stays
				// bound to a Language.
				Language l = (Language)data;
                Garletor.ProjectApi.IReport report = (Garletor.ProjectApi.IReport)row.DataObject.Obj;

                // If the language's Lcid equals the project source language's Lcid, flag 0 is
                // drawn; otherwise the flag for that language's Lcid is drawn. GetText applies the
                // same test to pick between the multiple-languages label and the language's
                // display name.
                Image flag = l.Lcid == report.Task.Project.SourceLanguage.Lcid ? Languages.GetFlag(0) : Languages.GetFlag(l.Lcid);
				g.DrawImageUnscaled(flag, region.X + 4, region.Y + 1);

				// Selected rows get white text and other rows use the row formatter's colour; the
				// brush is disposed in the finally block below.
				Brush b = new SolidBrush(row.Selected ? Color.White : list.RowFormatter.GetForeColor(row));

				try
				{
                    // The text starts 8 px past the flag's width: the flag's 4 px left inset plus
                    // a 4 px gap.
                    g.DrawString(this.GetText(report, l),
						list.Font,
						b,
						region.X + 8 + flag.Width,
						region.Y);
				}
				finally
				{
					b.Dispose();
				}
			}

			public string GetToolTipText(DataListRow row, DataListColumn column)
			{
				return GetText(row, column);
			}

			public string GetText(DataListRow row, DataListColumn column)
			{
                Garletor.ProjectApi.IReport report = (Garletor.ProjectApi.IReport)row.DataObject.Obj;
                // Reads the value through the column's DataMember, which is the same Language that
                // DrawCell receives as data.
                Language l = (Language)row.DataObject[column.DataMember];

                return GetText(report, l);
            }

			public string GetGroupText(DataListGroup group, DataListColumn column, object data)
			{
                // The source language is taken from the first row's report, and the grouped
                // Language value is passed in as data.
                Garletor.ProjectApi.IReport report = (Garletor.ProjectApi.IReport)group.Rows[0].DataObject.Obj;
				return GetText(report, (Language)data);
			}

            private string GetText(Garletor.ProjectApi.IReport report, Language l)
            {
                return l.Lcid != report.Task.Project.SourceLanguage.Lcid ? Languages.GetDisplayName(l.Lcid) : StringResources.ReportListControl_MultipleLanguages;
            }

			public System.Drawing.Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, object data)
			{
				// The size is taken from the flag image alone, looked up by the language's own
				// Lcid.
				return Languages.GetFlag(((Language) data).Lcid).Size;
			}
		}
		#endregion

		#region Properties

		public Garletor.ProjectApi.IReport[] Reports
		{
			get{return _reports;}
			set
			{
				_reports = value;
				// The list is rebound each time this property is set.
				_list.DataSource = this._reports;
			}
		}

		public DataList List
		{
			get{return _list;}
		}

		public Garletor.ProjectApi.IReport SelectedReport
		{
			// Casts whatever the list reports as its selected object to IReport.
			get { return (Garletor.ProjectApi.IReport)_list.GetSelectedObject(); }
		}

		public string UniqueName
		{
			get { return _uniqueName; }
			set
			{
				_uniqueName = value;
				// Passes the name on to the list, replacing the designer's
				// "ReportListControl_ReportList".
				_list.UniqueName = _uniqueName;
			}
		}

		#endregion


	}
}
