/*
 * Draws a day-by-day schedule timeline for a file list: the header shows week blocks with one
 * 16-pixel column per day, and each row's cell shows that file's schedule bar on the same scale.
 * The first visible day is the shared state: it is set lazily so that today sits near the middle,
 * and the day and week buttons shift it and repaint both header and list body. GetDateTimeOffset
 * turns a date into a pixel offset from that day, which keeps header columns, weekend stripes, the
 * now line and bars lined up. FileScheduleDataListColumn installs a single instance as both header
 * and cell renderer, so both read the same first day.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Text;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace Garletor.Desktop.Studio.Common
{
    public class FileScheduleDataListHeaderControl : System.Windows.Forms.UserControl, IDataListCellRenderer
    {
        /// <summary>
        /// Each week block is DAYSINWEEK columns of DAYWIDTH pixels, so WEEKWIDTH must stay 7 * 16
        /// = 112 or week blocks and day columns drift apart.
        /// </summary>
        private const int DAYSINWEEK = 7;
        private const int DAYWIDTH = 16;
        private const int WEEKWIDTH = 112;
        /// <summary>
        /// Y coordinate of the line dividing the week-date band above from the day-letter band
        /// below.
        /// </summary>
        private const int HORIZONTALSEPARATOR_Y = 14;
        private const int FIRSTWEEKDAYTEXT_PADDING_X = 2;
        /// <summary>
        /// Height in pixels of the schedule bar drawn in each cell.
        /// </summary>
        private const int BARHEIGHT = 7;

        private Color _headerLineColor = System.Drawing.SystemColors.ControlDark;
        private Color _headerBackGroundColor = System.Drawing.SystemColors.Control;
        private Color _headerTextColor = System.Drawing.SystemColors.ControlText;
        private Color _todayFillColor = System.Drawing.SystemColors.Highlight;
        private Color _todayTextColor = System.Drawing.SystemColors.HighlightText;
        private Color _weekendFillColor = System.Drawing.SystemColors.ControlLight;
        private Color _nowLineColor = System.Drawing.SystemColors.Highlight;
        private Color _scheduleEdegeColor = System.Drawing.SystemColors.ControlDark;
        /// <summary>
        /// Bar colors for files that are not overdue; the light fill marks the part of the bar
        /// after now.
        /// </summary>
        private Color _barBorderColor = System.Drawing.Color.FromArgb(0x00, 0x4d, 0x3d);
        private Color _barFillColor = System.Drawing.Color.FromArgb(0x00, 0x4d, 0x3d);
        private Color _barLightFillColor = System.Drawing.Color.FromArgb(0xbf, 0xd2, 0xce);
        
        // coordinate transformation        
        private System.DateTime _firstDay = System.DateTime.MinValue;
        /// <summary>
        /// Monday on or before _firstDay; painting of the header starts from this week.
        /// </summary>
        private System.DateTime _firstDayOfFirstWeek = System.DateTime.MinValue;

        // control elements
        private System.Windows.Forms.ImageList _bigImageList;
        private System.Windows.Forms.ImageList _smallImageList;
        private System.Windows.Forms.Panel _leftPanel;
        private Infragistics.Win.Misc.UltraButton _previousWeekButton;
        private Infragistics.Win.Misc.UltraButton _previousDayButton;
        private System.Windows.Forms.Panel _rightPanel;
        private Infragistics.Win.Misc.UltraButton _nextDayButton;
        private Infragistics.Win.Misc.UltraButton _nextWeekButton;

        /// <summary>
        /// Replace the normal bar colors when the file or project is overdue.
        /// </summary>
        private Color _overDueBorderColor = Color.Red;
        private Color _overDueFillColor = Color.Red;
        private Color _overDueLightFillColor = Color.FromArgb(0xff, 0xc0, 0xc0);
        /// <summary>
        /// Marker drawn at the due date; its height also sets where the bar sits vertically in the
        /// cell.
        /// </summary>
        private Image _dueDateImage = Studio.Common.ImageResources.duedate;
        /// <summary>
        /// Built on the first GetFontDueDateSize call and reused afterwards, so its size follows
        /// the first cell height it was measured for.
        /// </summary>
        private Font _lazyDueDateFont = null;

        /// <summary>
        /// Day offset of _firstDayOfFirstWeek from _firstDay; 0 to -6, because the Monday never
        /// lies after the first day.
        /// </summary>
        private int _firstDayOfFirstWeekOffset;

        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileScheduleDataListHeaderControl));
            Infragistics.Win.Appearance _previousWeekButton_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _previousDayButton_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _nextDayButton_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _nextWeekButton_Appearance = new Infragistics.Win.Appearance();
            this._bigImageList = new System.Windows.Forms.ImageList(this.components);
            this._smallImageList = new System.Windows.Forms.ImageList(this.components);
            this._leftPanel = new System.Windows.Forms.Panel();
            this._previousWeekButton = new Infragistics.Win.Misc.UltraButton();
            this._previousDayButton = new Infragistics.Win.Misc.UltraButton();
            this._rightPanel = new System.Windows.Forms.Panel();
            this._nextDayButton = new Infragistics.Win.Misc.UltraButton();
            this._nextWeekButton = new Infragistics.Win.Misc.UltraButton();
            this._leftPanel.SuspendLayout();
            this._rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bigImageList
            // 
            this._bigImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_bigImageList.ImageStream")));
            this._bigImageList.TransparentColor = System.Drawing.Color.Transparent;
            this._bigImageList.Images.SetKeyName(0, "previousWeek.png");
            this._bigImageList.Images.SetKeyName(1, "nextWeek.png");
            // 
            // _smallImageList
            // 
            this._smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_smallImageList.ImageStream")));
            this._smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this._smallImageList.Images.SetKeyName(0, "nextDay.png");
            this._smallImageList.Images.SetKeyName(1, "previousDay.png");
            // 
            // _leftPanel
            // 
            this._leftPanel.Controls.Add(this._previousWeekButton);
            this._leftPanel.Controls.Add(this._previousDayButton);
            resources.ApplyResources(this._leftPanel, "_leftPanel");
            this._leftPanel.Name = "_leftPanel";
            // 
            // _previousWeekButton
            // 
            _previousWeekButton_Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _previousWeekButton_Appearance.Image = "previousWeek.png";
            this._previousWeekButton.Appearance = _previousWeekButton_Appearance;
            this._previousWeekButton.AutoRepeat = true;
            this._previousWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._previousWeekButton, "_previousWeekButton");
            this._previousWeekButton.ImageList = this._bigImageList;
            this._previousWeekButton.Name = "_previousWeekButton";
            this._previousWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._previousWeekButton.Click += new System.EventHandler(this._previousWeekButton_Click);
            // 
            // _previousDayButton
            // 
            _previousDayButton_Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _previousDayButton_Appearance.Image = "previousDay.png";
            this._previousDayButton.Appearance = _previousDayButton_Appearance;
            this._previousDayButton.AutoRepeat = true;
            this._previousDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._previousDayButton, "_previousDayButton");
            this._previousDayButton.ImageList = this._smallImageList;
            this._previousDayButton.ImageSize = new System.Drawing.Size(10, 12);
            this._previousDayButton.Name = "_previousDayButton";
            this._previousDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._previousDayButton.Click += new System.EventHandler(this._previousDayButton_Click);
            // 
            // _rightPanel
            // 
            this._rightPanel.Controls.Add(this._nextDayButton);
            this._rightPanel.Controls.Add(this._nextWeekButton);
            resources.ApplyResources(this._rightPanel, "_rightPanel");
            this._rightPanel.Name = "_rightPanel";
            // 
            // _nextDayButton
            // 
            _nextDayButton_Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _nextDayButton_Appearance.Image = "nextDay.png";
            _nextDayButton_Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this._nextDayButton.Appearance = _nextDayButton_Appearance;
            this._nextDayButton.AutoRepeat = true;
            this._nextDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._nextDayButton, "_nextDayButton");
            this._nextDayButton.ImageList = this._smallImageList;
            this._nextDayButton.ImageSize = new System.Drawing.Size(10, 12);
            this._nextDayButton.Name = "_nextDayButton";
            this._nextDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._nextDayButton.Click += new System.EventHandler(this._nextDayButton_Click);
            // 
            // _nextWeekButton
            // 
            _nextWeekButton_Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _nextWeekButton_Appearance.Image = "nextWeek.png";
            _nextWeekButton_Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this._nextWeekButton.Appearance = _nextWeekButton_Appearance;
            this._nextWeekButton.AutoRepeat = true;
            this._nextWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._nextWeekButton, "_nextWeekButton");
            this._nextWeekButton.ImageList = this._bigImageList;
            this._nextWeekButton.Name = "_nextWeekButton";
            this._nextWeekButton.Padding = new System.Drawing.Size(0, 1);
            this._nextWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._nextWeekButton.Click += new System.EventHandler(this._nextWeekButton_Click);
            // 
            // FileScheduleDataListHeaderControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._rightPanel);
            this.Controls.Add(this._leftPanel);
            this.Name = "FileScheduleDataListHeaderControl";
            this._leftPanel.ResumeLayout(false);
            this._rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owning list; used to resolve rows to project files, to read the active UI state and to
        /// invalidate the list body.
        /// </summary>
        private FileListControl _list;

        /// <summary>
        /// _list is assigned before anything else so that the FirstDay setter and the renderer
        /// calls can reach the list; Init then switches on custom painting.
        /// </summary>
        public FileScheduleDataListHeaderControl(FileListControl list)
        {
            _list = list;
            
            // required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            
            Init();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Date part only, so comparisons with column days, which carry no time, work.
        /// </summary>
        public DateTime Today
        {
            get { return DateTime.Now.Date; }
        }
        /// <summary>
        /// The getter fills in the default first day on first read. The setter strips the time,
        /// recomputes the week start and repaints the list body and its children so the cells
        /// follow; the header itself is repainted by the button handlers.
        /// </summary>
        public DateTime FirstDay
        {
            get 
            {
                EnsureFirstDayInitialized();
                return _firstDay; 
            }
            set 
            { 
                InitializeFirstDay(value.Date);
                _list.List.Body.Invalidate(true);

            }
        }
        /// <summary>
        /// For a 400 pixel wide control, 25 days are visible, so this is FirstDay plus 25.
        /// </summary>
        public DateTime LastDay
        {
            get { return FirstDay.AddDays(NumberOfVisibleDays); }
        }

        public DateTime FirstDayOfFirstWeek
        {
            get 
            {
                EnsureFirstDayInitialized();
                return _firstDayOfFirstWeek; 
            }
        }

        public int FirstDayOfFirstWeekOffset
        {
            get
            {
                EnsureFirstDayInitialized();
                return _firstDayOfFirstWeekOffset;
            }
        }

        /// <summary>
        /// DateTime.MinValue marks "not yet set". The default puts today about mid-view: 400 pixels
        /// give 25 days, 25 / 2 = 12, so the first day is today minus 12. The width at the moment
        /// of first access decides this, and it is not recomputed later.
        /// </summary>
        private void EnsureFirstDayInitialized()
        {
            if (_firstDay == System.DateTime.MinValue)
            {
                InitializeFirstDay(this.Today.AddDays(-(this.NumberOfVisibleDays / 2)));
            }
        }
        /// <summary>
        /// Example: a Wednesday first day gives index 2, the week starts on the Monday two days
        /// earlier, and the offset is -2.
        /// </summary>
        private void InitializeFirstDay(System.DateTime firstDay)
        {
            _firstDay = firstDay;
            _firstDayOfFirstWeek = GetFirstDayOfWeek(_firstDay);
            _firstDayOfFirstWeekOffset = _firstDayOfFirstWeek.Subtract(_firstDay).Days;
        }

        /// <summary>
        /// Integer division drops a partly visible trailing day.
        /// </summary>
        public int NumberOfVisibleDays
        {
            get { return ClientSize.Width / DAYWIDTH; }
        }

        private int GetDayOfWeekIndex(System.DateTime date)
        {
            return GetDayOfWeekIndex(date.DayOfWeek);
        }
        /// <summary>
        /// Weeks always start on Monday here, whatever the culture's first day of week; the default
        /// branch maps Sunday and any value outside the enum to 6.
        /// </summary>
        private int GetDayOfWeekIndex(System.DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    return 0;

                case DayOfWeek.Tuesday:
                    return 1;

                case DayOfWeek.Wednesday:
                    return 2;

                case DayOfWeek.Thursday:
                    return 3;

                case DayOfWeek.Friday:
                    return 4;

                case DayOfWeek.Saturday:
                    return 5;

                case DayOfWeek.Sunday:
                default:
                    return 6;
            }
        }
        /// <summary>
        /// Uses the first letter of the current culture's full day name, so two days can show the
        /// same letter.
        /// </summary>
        private char GetDayOfWeekCharacter(System.DateTime date)
        {
            return date.ToString("dddd", System.Globalization.DateTimeFormatInfo.CurrentInfo)[0];
        }

        private DateTime GetFirstDayOfWeek(DateTime date)
        {
            int dayofWeek = GetDayOfWeekIndex(date);
            return date.AddDays(-dayofWeek);
        }

        /// <summary>
        /// Uses fractional days, so the time of day shifts the result: noon two days after FirstDay
        /// gives 2.5 * 16 = 40 pixels. Dates before FirstDay give negative offsets, and the int
        /// cast truncates toward zero.
        /// </summary>
        private int GetDateTimeOffset(DateTime dt)
        {
            double days = dt.Subtract(this.FirstDay).TotalDays;
            return (int)(days * DAYWIDTH);
        }

        /// <summary>
        /// Double buffering with all painting done in WM_PAINT keeps the header from flickering
        /// when it is repainted during auto-repeat navigation.
        /// </summary>
        private void Init()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Only the clip rectangle is filled, since OnPaint covers the rest with week blocks.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            using(Brush brush = new SolidBrush(_headerBackGroundColor))
            {
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }
        }

        /// <summary>
        /// Painting starts at the week containing FirstDay, at x = offset * 16 (zero or negative),
        /// so the first week may be partly off to the left. The loop adds week blocks until one
        /// starts past the right edge; being a do-while, it draws at least one even at zero width.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {            
            int x = (FirstDayOfFirstWeekOffset * DAYWIDTH);
            DateTime firstDayOfWeek = this.FirstDayOfFirstWeek;
            
            do
            {
                DrawWeek(e, ref x, ref firstDayOfWeek);
            }
            while (x < this.ClientSize.Width);

            base.OnPaint(e);
        }

        /// <summary>
        /// draw header
        /// </summary>
        private void DrawWeek(PaintEventArgs e, ref int x, ref System.DateTime firstDayOfWeek)
        {
            // Draws one week block at x, then advances x by a week's width and firstDayOfWeek by
            // seven days through the ref parameters so the loop in OnPaint continues from them.
            using (Brush headerLineBrush = new SolidBrush(_headerLineColor))
            using (Brush headerTextBrush = new SolidBrush(_headerTextColor))
            using (Pen headerLinePen = new Pen(headerLineBrush, 1))
            {
                // date separator line
                e.Graphics.DrawLines(headerLinePen, new Point[] {
                    new Point(x + WEEKWIDTH, 0), 
                    new Point(x, 0), 
                    new Point(x, ClientSize.Height - 1), 
                    new Point(x + WEEKWIDTH, ClientSize.Height - 1)
                } );

                // horizontal separator line
                e.Graphics.DrawLine(
                    headerLinePen, 
                    x, 
                    HORIZONTALSEPARATOR_Y, 
                    x + WEEKWIDTH, 
                    HORIZONTALSEPARATOR_Y);
                //draw week
                string firstDayOfWeekText = firstDayOfWeek.ToShortDateString();
                // The top band shows the week's Monday as a short date, clipped to the block
                // width.
                e.Graphics.DrawString(
                    firstDayOfWeekText,
                    this.Font,
                    headerTextBrush,
                    new RectangleF( 
                        x + FIRSTWEEKDAYTEXT_PADDING_X,
                        0,
                        WEEKWIDTH - 2,
                        HORIZONTALSEPARATOR_Y));

                // Draw Day
                for (int j = 1; j <= DAYSINWEEK; j++)
                {
                    // acc is the right edge of day j, so day j occupies acc - 16 up to acc. The
                    // divider after the seventh day is skipped because the next block's left
                    // border draws it.
                    int acc = x + j * DAYWIDTH;
                    if (j < DAYSINWEEK)
                    {
                        e.Graphics.DrawLine(
                            headerLinePen, 
                            acc, 
                            HORIZONTALSEPARATOR_Y, 
                            acc, 
                            ClientSize.Height - 1);
                    }

                    // j runs from 1, so day j - 1 counts from the Monday.
                    DateTime day = firstDayOfWeek.AddDays(j - 1);
                    char dayOfWeek = GetDayOfWeekCharacter(day);

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;

                    RectangleF displayRect = new RectangleF(
                                                        acc - DAYWIDTH,
                                                        HORIZONTALSEPARATOR_Y,
                                                        DAYWIDTH,
                                                        ClientSize.Height - HORIZONTALSEPARATOR_Y);

                    // Draw Today's background
                    bool isToday = (day.Equals(System.DateTime.Now.Date));
                    // Column days carry no time, because both ways of setting the first day drop
                    // it, so they can equal Now.Date exactly.
                    if (isToday)
                    {
                        using (SolidBrush hightlightBrush = new SolidBrush(_todayFillColor))
                        {
                            e.Graphics.FillRectangle(hightlightBrush, displayRect);
                        }
                    }

                    e.Graphics.DrawString(
                        new string(new char[] { dayOfWeek }),
                        this.Font,
                        isToday ? SystemBrushes.HighlightText : headerTextBrush,
                        displayRect,
                        stringFormat);
                }
            }
            x += WEEKWIDTH;
            firstDayOfWeek = firstDayOfWeek.AddDays(DAYSINWEEK);
        }

        /// <summary>
        /// AutoRepeat keeps this firing while the button is held; the FirstDay setter repaints the
        /// list body, and this call repaints the header.
        /// </summary>
        private void _previousWeekButton_Click(object sender, System.EventArgs e)
        {
            this.FirstDay = this.FirstDay.AddDays(-DAYSINWEEK);
            this.Invalidate(false);
        }

        /// <summary>
        /// Moves the view one week later; the setter repaints the list body and this repaints the
        /// header.
        /// </summary>
        private void _nextWeekButton_Click(object sender, System.EventArgs e)
        {
            this.FirstDay = this.FirstDay.AddDays(DAYSINWEEK);
            this.Invalidate(false);
        }

        /// <summary>
        /// Moves the view one day later; the header needs its own repaint here.
        /// </summary>
        private void _nextDayButton_Click(object sender, System.EventArgs e)
        {
            this.FirstDay = this.FirstDay.AddDays(1);
            this.Invalidate(false);
        }

        /// <summary>
        /// Moves the view one day earlier; the header needs its own repaint here.
        /// </summary>
        private void _previousDayButton_Click(object sender, System.EventArgs e)
        {
            this.FirstDay = this.FirstDay.AddDays(-1);
            this.Invalidate(false);
        }

        #region IDataListCellRenderer Members

        /// <summary>
        /// Every row gets its background, weekend stripes and now line in that order, each painted
        /// over the last. Only non-source files with the Control or Translatable role then get a
        /// schedule bar, due-date marker and due-date text; the edge lines are drawn last and only
        /// on that path.
        /// </summary>
        public void DrawCell(DataList list, DataListRow row, 
            DataListColumn column, Graphics g, Rectangle region, object data)
        {
            IProjectFile projectFile = _list.GetProjectFile(row);
            IProject project = projectFile.Project;
            DateTime dayOfFirstColumn = this.FirstDay;
            int nowOffset = this.GetDateTimeOffset(DateTime.Now);
            
            using (Brush backBrush = new SolidBrush(list.RowFormatter.GetBackColor(row)))
            {
                g.FillRectangle(backBrush, region);
            }
            using (Brush weekendBrush = new SolidBrush(_weekendFillColor))
            {
                // One more day than NumberOfVisibleDays covers the partial column at the right;
                // each stripe is one pixel wider than a day so adjacent stripes leave no gap.
                for (int i = 0, n = this.NumberOfVisibleDays+1; i < n; i++)
                {
                    DateTime day = dayOfFirstColumn.AddDays(i);
                    if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    {
                        int offset = GetDateTimeOffset(day);
                        g.FillRectangle(weekendBrush, region.X + offset, region.Y, DAYWIDTH + 1, region.Height);
                    }
                }
            }

            using (SolidBrush nowBrush = new SolidBrush(this._nowLineColor))
            using (Pen nowPen = new Pen(nowBrush, 1))
            {
                g.DrawLine(nowPen, region.X + nowOffset, region.Y, region.X + nowOffset, region.Y + region.Height);
            }

            // Files of other roles keep just the background, stripes and now line.
            if (projectFile.FileRole != FileRole.Control &&
                projectFile.FileRole != FileRole.Translatable)
            {
                return;
            }

            // Relies on files with these two roles implementing ILocalizableFile; if one does not,
            // the cast throws InvalidCastException.
            ILocalizableFile localFile = (ILocalizableFile)projectFile;
            if (localFile.IsSource)
            {
                return;
            }

            // Get some values shortcuts
            System.DateTime projectStart = project.StartedAt;
            System.DateTime projectEnd = project.DueDate;
            System.DateTime lastImport = localFile.LastProjectPackageImportedAt;
            System.DateTime localFileEnd;
            IFileStatus targetStatus;
            
            // In the package schedule view the bar uses the current package's due date and target
            // status; in any other view it uses the file's own.
            if(this._list.List.GetUIStateCollection().ActiveState == StringResources.FileListControl_PjmScheduleView)
            {
                localFileEnd = localFile.CurrentProjectPackageDueDate;
                targetStatus = localFile.CurrentProjectPackageTargetFileStatus;
            }
            else
            {
                localFileEnd = localFile.DueDate;
                targetStatus = localFile.TargetFileStatus;
            }
			
            // start date for schedule bar
            DateTime fileStart =  lastImport == DateTime.MinValue ? projectStart : lastImport;

            // end date for schedule bar
            DateTime fileEnd = localFileEnd == DateTime.MaxValue ? projectEnd : localFileEnd;

            //file status
            IFileStatus fileStatus = localFile.Status;

            // IFileStatus is an interface, so == compares references; the file counts as complete
            // only when its status is the same object as the target status.
            bool isCompleted = (project.Status == ProjectStatus.Completed) || (project.Status == ProjectStatus.Cancelled) || (targetStatus == fileStatus);
            
            // A completed or cancelled project that carries no completion time is treated as
            // completed now.
            DateTime completed = project.CompletedAt == DateTime.MinValue ? DateTime.Now : project.CompletedAt;
            // A file due date of DateTime.MaxValue means the file has none, so the project's
            // overdue state decides instead.
            bool isOverdue = localFileEnd == DateTime.MaxValue ? ProjectUtil.IsProjectOverdue(project) : localFileEnd < DateTime.Now;
            int fileStartOffset = GetDateTimeOffset(fileStart);
            int fileEndOffset = GetDateTimeOffset(fileEnd);
            // Left at 0 for open files, where x2 does not use it.
            int projectCompletedOffset = isCompleted ? GetDateTimeOffset(completed) : 0;


            // This is the top of the cell; the due-date image is drawn here. The bar is centered
            // against the image: a 16 pixel image gives (16 - 7) / 2 = 4, so the bar starts 4
            // pixels lower.
            int middleOfBar = region.Y;
            int dueDateTopMargin = middleOfBar + (_dueDateImage.Height - BARHEIGHT) / 2;
            int x1 = fileStartOffset;
            // A completed, cancelled or fully progressed file ends its bar at the project's
            // completion time, or at now while the project has none. An open file extends at
            // least to now, so an overdue bar keeps growing until it is finished.
            int x2 = isCompleted ? 
                projectCompletedOffset : 
                Math.Max(fileEndOffset, nowOffset);
            // Splits the bar at now. With start 32, end 160 and now 96, the solid part covers 32
            // to 96 and the light part 96 to 160. When x2 is at or before now, the whole bar is
            // solid.
            int xNow = x2 > nowOffset ? nowOffset : x2;

            Color BarFillColor = isOverdue ? _overDueFillColor : _barFillColor;
            Color BarBorderColor = isOverdue ? _overDueBorderColor : _barBorderColor;
            Color BarLightFillColor = isOverdue ? _overDueLightFillColor : _barLightFillColor;

            // Solid part of the bar: the time that has already passed.
            Rectangle barRect1 = new Rectangle(region.X + x1, dueDateTopMargin, xNow - x1, BARHEIGHT);
            using (Brush backBrush = new SolidBrush(BarFillColor))
            {
                g.FillRectangle(backBrush, barRect1);
            }
            using (Brush borderBrush = new SolidBrush(BarBorderColor))
            using (Pen borderPen = new Pen(borderBrush, 1))
            {
                g.DrawRectangle(borderPen, barRect1);
            }
            // The light part exists only when the bar's end lies after now.
            if (xNow < x2)
            {
                Rectangle barRect2 = new Rectangle(region.X + xNow, dueDateTopMargin, x2 - xNow, BARHEIGHT);
                using (Brush backBrush = new SolidBrush(BarLightFillColor))
                {
                    g.FillRectangle(backBrush, barRect2);
                }
                using (Brush borderBrush = new SolidBrush(BarBorderColor))
                using (Pen borderPen = new Pen(borderBrush, 1))
                {
                    g.DrawRectangle(borderPen, barRect2);
                }
            }
            // Draw a duedate image at the end of schedule
            g.DrawImageUnscaled(_dueDateImage, region.X + fileEndOffset - _dueDateImage.Width / 2, middleOfBar);

            // draw a duedate 
            int duedateMenuTopMargin = dueDateTopMargin + BARHEIGHT;
            // The due-date text fills the space from the bar's bottom to the cell's bottom.
            int dueDateMenuHeight = region.Y + region.Height - duedateMenuTopMargin;
            // The font is cached after the first call, so later rows reuse the size measured for
            // the first row's height.
            Font duedateFont = this.GetFontDueDateSize(g, dueDateMenuHeight, new System.Drawing.FontFamily("Tahoma"));
            StringFormat dueDateStringFormat = new StringFormat();
            dueDateStringFormat.Alignment = StringAlignment.Near;
            dueDateStringFormat.LineAlignment = StringAlignment.Near;
            // The text starts two pixels right of the due-date position in a 200 pixel wide box
            // and may spill past the marker image.
            RectangleF displayRect = new RectangleF(
                                                fileEndOffset + region.X + 2,
                                                duedateMenuTopMargin,
                                                200,
                                                dueDateMenuHeight);
            using( Brush dueDateBrush = new SolidBrush(System.Drawing.SystemColors.ControlText))
            {
                g.DrawString(
                    ProjectUtil.FormatDueDate(fileEnd),
                    duedateFont,
                    dueDateBrush, 
                    displayRect,
                    dueDateStringFormat);
            }

            // draw edges
            using (Brush scheduleEdgeBrush  = new SolidBrush(_scheduleEdegeColor))
            using (Pen scheduleEdgePen = new Pen(scheduleEdgeBrush, 1))
            {
                // Left and right edges of the cell, drawn last so that stripes and bars do not
                // cover them.
                g.DrawLine(scheduleEdgePen, region.X, region.Y, region.X, region.Y + region.Height);
                g.DrawLine(scheduleEdgePen, region.X + region.Width - 1, region.Y, region.X + region.Width - 1, region.Y + region.Height);
            }
        }

        /// <summary>
        /// Picks a point size whose ascent fills ascentPixels. Pixels become points through 72 /
        /// dpi, then are divided by the family's ascent-to-em ratio. Example: 12 pixels at 96 dpi
        /// is 9 points; with a ratio of 0.75 the font is 12 points. The lock keeps two callers from
        /// building the font at the same time.
        /// </summary>
        private Font GetFontDueDateSize(Graphics g, int ascentPixels, FontFamily fontfamily)
        {
            lock (this) 
            {
                if (this._lazyDueDateFont == null)
                {
                    FontStyle style = FontStyle.Regular;
                    // grab the em height and cell ascent values
                    double fEmHeight = fontfamily.GetEmHeight(style);
                    double fAscent = fontfamily.GetCellAscent(style);
                    double fAscentProportion = fAscent / fEmHeight;

                    float dpi = g.DpiY;
                    double pointsPerPixel = 72.0 / dpi;

                    float desiredSize = (float)(ascentPixels * pointsPerPixel / fAscentProportion);
                    this._lazyDueDateFont = new Font(fontfamily, desiredSize, GraphicsUnit.Point);
                }
            }
            return this._lazyDueDateFont;
        }

        /// <summary>
        /// Tooltip and cell text are the same project summary.
        /// </summary>
        public string GetToolTipText(DataListRow row, DataListColumn column)
        {
            return GetText(_list.GetProjectFile(row));
        }

        public string GetText(DataListRow row, DataListColumn column)
        {
            return GetText(_list.GetProjectFile(row));
        }

        /// <summary>
        /// Group rows get no text in this column.
        /// </summary>
        public string GetGroupText(DataListGroup group, DataListColumn column, object data)
        {
            return "";
        }

        /// <summary>
        /// Fixed preferred size, independent of the row and data.
        /// </summary>
        public Size GetPreferredCellSize(DataList list, DataListRow row, 
            DataListColumn column, Graphics g, object data)
        {
            return new Size(300, 10);
        }

        #endregion

        /// <summary>
        /// Summarizes the file's project, not the file itself: name, status with an overdue note,
        /// creation date and due date, one per line separated by CRLF. It is virtual, so subclasses
        /// can supply other text.
        /// </summary>
        protected virtual string GetText(IProjectFile file)
        {
            IProject project = file.Project;
            StringBuilder sb = new StringBuilder();

            bool isOverdue = ProjectUtil.IsProjectOverdue(project);
            sb.Append(project.Name);
            sb.Append("\r\n");
            sb.Append(StringResources.ScheduleHeaderControl_Status);
            sb.Append(project.Status);
            if (isOverdue)
            {
                sb.Append(StringResources.ScheduleHeaderControl_Overdue);
            }
            sb.Append("\r\n");
            sb.Append(StringResources.ScheduleHeaderControl_Created);
            sb.Append(ProjectUtil.FormatDueDate(project.CreatedAt));
            sb.Append("\r\n");
            sb.Append(StringResources.ScheduleHeaderControl_Due);
            sb.Append(ProjectUtil.FormatDueDate(project.DueDate));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Creates the schedule column and uses one control as both its header and its cell renderer,
    /// so the header's first day drives the cell drawing as well. DataMember is set to the row's
    /// Guid; DrawCell ignores the data value and looks the file up from the row.
    /// </summary>
    public class FileScheduleDataListColumn : DataListColumn
    {
        public FileScheduleDataListColumn(FileListControl list) : base()
        {
            Name = "Schedule";
            DataMember = "Guid";
            FileScheduleDataListHeaderControl headerControl = new FileScheduleDataListHeaderControl(list);
            HeaderControl = headerControl;
            CellRenderer = headerControl;
            AlwaysShowToolTip = true;
        }
    }
    
}
