/*
 * Shows a month calendar marking the due dates of server projects, with a list of the projects due
 * on the active day. RefreshData starts an AsyncWorker with RefreshDataWorker as the work and
 * UpdateUI as the follow-up step. RefreshDataWorker builds one appointment per dated project, and
 * UpdateUI replaces the calendar's appointments and refreshes the list. Each appointment carries
 * its project in Tag, so changing the active day rebuilds the list from that day's appointments.
 * The list's default action makes the selected project current, and resizing re-centres the
 * calendar and refits the columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
    public class ProjectsCalendar : UserControl
    {
    	/// <summary>
    	/// Written by RefreshDataWorker and read by UpdateUI; this field is how the gathered
    	/// appointments pass between the two steps.
    	/// </summary>
    	private List<Appointment> _appointments;
        private System.ComponentModel.IContainer components;
        private UltraMonthViewMulti _calendar;
        private UltraCalendarLook _calendarLook;
        private DataList _list;
        private Label _listLabel;
        private UltraCalendarInfo _calendarInfo;
        private TableLayoutPanel _tableLayoutPanel;

        public ProjectsCalendar()
        {
            InitializeComponent();
            
            Init();
        }

        private void Init()
        {
            DataListColumn nameColumn = new DataListColumn { DataMember = "Name", Name = "Name" };
            _list.Columns.Add(nameColumn);

            // Binds the DueDate property but displays it through DueTimeDataFormatter; SizeList
            // relies on this being the second column.
            DataListColumn dueTimeColumn = new DataListColumn
                                               {
                                                   DataMember = "DueDate",
                                                   Name = "DueTime",
                                                   DefaultCellRenderer = { DataFormatter = new DueTimeDataFormatter() }
                                               };
            _list.Columns.Add(dueTimeColumn);

            _list.DefaultAction += _list_DefaultAction;

            _list.RowFormatter = new ProjectRowFormatter(_list);
        }

        public void RefreshData()
        {
            DefaultLog.Debug("StartView-ProjectsCalendar-RefreshData");

            AsyncWorker asyncWorker = new AsyncWorker(this, RefreshDataWorker, UpdateUI);
            asyncWorker.Start();
        }

        private void RefreshDataWorker()
        {
            try
            {
                // A fresh list each run means UpdateUI only ever sees this run's appointments. If
                // enumeration fails partway, the error is logged and the partial list is kept.
                _appointments = new List<Appointment>();

                foreach (IProject project in ServerManager.Projects)
                {
                    // DateTime.MaxValue marks a project with no due date, and such projects get no
                    // calendar entry.
                    if (project.DueDate != DateTime.MaxValue)
                    {
                        // Each appointment starts and ends at the due date. Tag holds the project
                        // so UpdateList can recover it later.
                        Appointment appointment = new Appointment(project.DueDate, project.DueDate)
                        {
                            Subject = project.Name,
                            Tag = project
                        };
                        _appointments.Add(appointment);
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultLog.Error(ex);
            }
        }

        private void UpdateUI()
        {
            try
            {
                // Clearing first keeps repeated refreshes from adding duplicate appointments.
                _calendarInfo.Appointments.Clear();

                _calendarInfo.Appointments.AddRange(_appointments.ToArray());

                UpdateList();
            }
            catch (Exception ex)
            {
                DefaultLog.Error(ex);
            }
        }

        private void UpdateList()
        {
            try
            {
                _listLabel.Text = string.Format(StringResources.ProjectsCalendar_ProjectsDueToolTip,
                                                            ProjectUtil.FormatDate(_calendarInfo.ActiveDay.Date));

                AppointmentsSubsetCollection appointments = _calendarInfo.ActiveDay.Appointments;

                List<IProject> projectsDue = new List<IProject>();

                for (int index = 0; index < appointments.Count; index++)
                {
                    // Appointments without a Tag have no project behind them and are left out of
                    // the list.
                    if (appointments[index].Tag != null)
                    {
                        projectsDue.Add((IProject)appointments[index].Tag);
                    }
                }

                _list.DataSource = projectsDue.ToArray();

                SizeList();
            }
            catch (Exception ex)
            {
                DefaultLog.Error(ex);
            }
        }

        private void SizeList()
        {
            // Guards against sizing before both columns exist, since Init adds them after
            // InitializeComponent.
            if (_list.Columns.Count > 1)
            {
                _list.Columns[1].SizeToFit();
                // The name column takes the remaining width minus 20 pixels. For example, a
                // 300-pixel-wide list with an 80-pixel due column gives the name column 200
                // pixels.
                _list.Columns[0].Width = _list.ClientSize.Width - _list.Columns[1].Width - 20;
            }
        }

        private void _calendarInfo_AfterActiveDayChanged(object sender, AfterActiveDayChangedEventArgs e)
        {
            UpdateList();
        }

        private void ProjectsCalendar_Resize(object sender, EventArgs e)
        {
            // Centre the calendar.
            int newLeft = (Width - _calendar.Width)/2;

            // If the control is narrower than the calendar, the calendar is pinned to the left
            // edge. For example, a width of 200 with a 250-pixel calendar gives -25, which is
            // clamped to 0.
            if (newLeft < 0)
            {
                newLeft = 0;
            }
            _calendar.Left = newLeft;           

            SizeList();
        }

        private void _list_DefaultAction(object sender, EventArgs e)
        {
            // Setting CurrentProject on ServerManager is the only effect of choosing a row.
            IProject project = (IProject)_list.GetSelectedObject();
            ServerManager.CurrentProject = project;
        }
        
        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectsCalendar));
            this._calendar = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this._calendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this._calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this._list = new Garletor.Desktop.Common.DataList();
            this._listLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _calendar
            // 
            this._calendar.CalendarInfo = this._calendarInfo;
            this._calendar.CalendarLook = this._calendarLook;
            resources.ApplyResources(this._calendar, "_calendar");
            this._calendar.Name = "_calendar";
            // 
            // _calendarInfo
            // 
            this._calendarInfo.DataBindingsForAppointments.BindingContextControl = this;
            this._calendarInfo.DataBindingsForOwners.BindingContextControl = this;
            this._calendarInfo.AfterActiveDayChanged += new AfterActiveDayChangedEventHandler(_calendarInfo_AfterActiveDayChanged);
            // 
            // _calendarLook
            // 
            this._calendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Standard;
            // 
            // _list
            // 
            resources.ApplyResources(this._list, "_list");
            this._list.AutoGenerateColumns = false;
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            this._list.EditAction = Garletor.Desktop.Common.EditAction.DoubleClick;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._list.HeaderHeight = 0;
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = false;
            this._list.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._list.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            // 
            // _listLabel
            // 
            resources.ApplyResources(this._listLabel, "_listLabel");
            this._listLabel.Name = "_listLabel";
             // 
             // _tableLayoutPanel
             // 
             resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
             _tableLayoutPanel.Controls.Add(_calendar, 0, 0);
             _tableLayoutPanel.Controls.Add(_list, 0, 2);
             _tableLayoutPanel.Controls.Add(_listLabel, 0, 1);
             _tableLayoutPanel.Name = "_tableLayoutPanel";
             // 
             // ProjectsCalendar
             // 
             resources.ApplyResources(this, "$this");
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.BackColor = System.Drawing.Color.Transparent;
             this.Controls.Add(this._tableLayoutPanel);
             this.DoubleBuffered = true;
             this.Name = "ProjectsCalendar";
             this.Resize += new System.EventHandler(this.ProjectsCalendar_Resize);
             ((System.ComponentModel.ISupportInitialize)(this._calendar)).EndInit();
             this._tableLayoutPanel.ResumeLayout(false);
             this.ResumeLayout(false);
         }
         #endregion
	}
}
