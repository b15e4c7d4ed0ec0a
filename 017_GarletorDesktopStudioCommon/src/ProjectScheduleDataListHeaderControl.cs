/*
 * Draws a week-by-week calendar header and renders each project row of a schedule column as a
 * timeline bar against the same scale. Dates map to x at 16 pixels per day, measured from
 * FirstDay, which is set lazily to half the visible days before today and then moved by the day
 * and week buttons. Setting FirstDay invalidates the list body so every row is redrawn. OnPaint
 * walks whole weeks from the Monday on or before FirstDay. DrawCell shades weekends and draws a
 * now line, a solid bar up to now, a lighter bar after it, and the due-date image and text.
 * GetText builds each row's text and tooltip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using Infragistics.Win.Misc;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class ProjectScheduleDataListHeaderControl : UserControl, IDataListCellRenderer
	{
		#region Constants
		private const int DAYSINWEEK = 7;
		private const int DAYWIDTH = 16;
		/// <summary>
		/// 7 days of 16 pixels, so each week column is 112 pixels wide.
		/// </summary>
		private const int WEEKWIDTH = DAYSINWEEK * DAYWIDTH;
		/// <summary>
		/// Y of the line that separates the week's date label from the row of day letters below it.
		/// </summary>
		private const int HORIZONTALSEPARATOR_Y = 14;
		private const int FIRSTWEEKDAYTEXT_PADDING_X = 2;
		private const int BARHEIGHT = 7;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraButton _previousWeekButton;
		private Infragistics.Win.Misc.UltraButton _nextWeekButton;
		private Infragistics.Win.Misc.UltraButton _previousDayButton;
		private Infragistics.Win.Misc.UltraButton _nextDayButton;
		private ImageList _bigImageList;
		private ImageList _smallImageList;
		private Panel _leftPanel;
		private Panel _rightPanel;
		#endregion

		#region Fields
		/// <summary>
		/// MinValue means FirstDay has not been chosen yet; EnsureFirstDayInitialized tests for it.
		/// </summary>
		private DateTime _firstDay = DateTime.MinValue;
		/// <summary>
		/// Monday on or before _firstDay, where the header's week grid starts.
		/// </summary>
		private DateTime _firstDayOfFirstWeek = DateTime.MinValue;
		/// <summary>
		/// Days from _firstDay to _firstDayOfFirstWeek, always zero or negative; a Wednesday
		/// FirstDay gives -2.
		/// </summary>
		private int _firstDayOfFirstWeekOffset = 0;
		/// <summary>
		/// Created on first use by GetFontDueDateSize and reused for every row after that.
		/// </summary>
		private Font _lazyDueDateFont;
		private DataList _list;

		private Color _headerLineColor = SystemColors.ControlDark;
		private Color _headerBackGroundColor = SystemColors.Control;
		private Color _headerTextColor = SystemColors.ControlText;
		private Color _todayFillColor = SystemColors.Highlight;
		private Color _todayTextColor = SystemColors.HighlightText;
		private Color _weekendFillColor = SystemColors.ControlLight;
		private Color _nowLineColor = SystemColors.Highlight;
		private Color _scheduleEdegeColor = SystemColors.ControlDark;
		private Color _barBorderColor = Color.FromArgb(0, 77, 61);
		private Color _barFillColor = Color.FromArgb(0, 77, 61);
		private Color _barLightFillColor = Color.FromArgb(191, 210, 206);
		private Color _overDueBorderColor = Color.Red;
		private Color _overDueFillColor = Color.Red;
		private Color _overDueLightFillColor = Color.FromArgb(255, 192, 192);

		private Image _dueDateImage = ImageResources.duedate;
		#endregion
		
		#region Initialization & Disposal
		public ProjectScheduleDataListHeaderControl(DataList list)
		{
			_list = list;
	
			InitializeComponent();
			Init();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectScheduleDataListHeaderControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this._previousWeekButton = new Infragistics.Win.Misc.UltraButton();
			this._bigImageList = new System.Windows.Forms.ImageList(this.components);
			this._nextWeekButton = new Infragistics.Win.Misc.UltraButton();
			this._previousDayButton = new Infragistics.Win.Misc.UltraButton();
			this._smallImageList = new System.Windows.Forms.ImageList(this.components);
			this._nextDayButton = new Infragistics.Win.Misc.UltraButton();
			this._leftPanel = new System.Windows.Forms.Panel();
			this._rightPanel = new System.Windows.Forms.Panel();
			this._leftPanel.SuspendLayout();
			this._rightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _previousWeekButton
			// 
			appearance1.BorderColor = System.Drawing.SystemColors.ControlDark;
			appearance1.Image = "previousWeek.png";
			this._previousWeekButton.Appearance = appearance1;
			this._previousWeekButton.AutoRepeat = true;
			this._previousWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
			resources.ApplyResources(this._previousWeekButton, "_previousWeekButton");
			this._previousWeekButton.ImageList = this._bigImageList;
			this._previousWeekButton.Name = "_previousWeekButton";
			this._previousWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this._previousWeekButton.Click += new System.EventHandler(this._previousWeekButton_Click);
			// 
			// _bigImageList
			// 
			this._bigImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_bigImageList.ImageStream")));
			this._bigImageList.TransparentColor = System.Drawing.Color.Transparent;
			this._bigImageList.Images.SetKeyName(0, "previousWeek.png");
			this._bigImageList.Images.SetKeyName(1, "nextWeek.png");
			// 
			// _nextWeekButton
			// 
			appearance2.BorderColor = System.Drawing.SystemColors.ControlDark;
			appearance2.Image = "nextWeek.png";
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Bottom;
			this._nextWeekButton.Appearance = appearance2;
			this._nextWeekButton.AutoRepeat = true;
			this._nextWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
			resources.ApplyResources(this._nextWeekButton, "_nextWeekButton");
			this._nextWeekButton.ImageList = this._bigImageList;
			this._nextWeekButton.Name = "_nextWeekButton";
			this._nextWeekButton.Padding = new System.Drawing.Size(0, 1);
			this._nextWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this._nextWeekButton.Click += new System.EventHandler(this._nextWeekButton_Click);
			// 
			// _previousDayButton
			// 
			appearance3.BorderColor = System.Drawing.SystemColors.ControlDark;
			appearance3.Image = "previousDay.png";
			this._previousDayButton.Appearance = appearance3;
			this._previousDayButton.AutoRepeat = true;
			this._previousDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
			resources.ApplyResources(this._previousDayButton, "_previousDayButton");
			this._previousDayButton.ImageList = this._smallImageList;
			this._previousDayButton.ImageSize = new System.Drawing.Size(10, 12);
			this._previousDayButton.Name = "_previousDayButton";
			this._previousDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this._previousDayButton.Click += new System.EventHandler(this._previousDayButton_Click);
			// 
			// _smallImageList
			// 
			this._smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_smallImageList.ImageStream")));
			this._smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			this._smallImageList.Images.SetKeyName(0, "nextDay.png");
			this._smallImageList.Images.SetKeyName(1, "previousDay.png");
			// 
			// _nextDayButton
			// 
			appearance4.BorderColor = System.Drawing.SystemColors.ControlDark;
			appearance4.Image = "nextDay.png";
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Bottom;
			this._nextDayButton.Appearance = appearance4;
			this._nextDayButton.AutoRepeat = true;
			this._nextDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
			resources.ApplyResources(this._nextDayButton, "_nextDayButton");
			this._nextDayButton.ImageList = this._smallImageList;
			this._nextDayButton.ImageSize = new System.Drawing.Size(10, 12);
			this._nextDayButton.Name = "_nextDayButton";
			this._nextDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this._nextDayButton.Click += new System.EventHandler(this._nextDayButton_Click);
			// 
			// _leftPanel
			// 
			this._leftPanel.Controls.Add(this._previousWeekButton);
			this._leftPanel.Controls.Add(this._previousDayButton);
			resources.ApplyResources(this._leftPanel, "_leftPanel");
			this._leftPanel.Name = "_leftPanel";
			// 
			// _rightPanel
			// 
			this._rightPanel.Controls.Add(this._nextDayButton);
			this._rightPanel.Controls.Add(this._nextWeekButton);
			resources.ApplyResources(this._rightPanel, "_rightPanel");
			this._rightPanel.Name = "_rightPanel";
			// 
			// ProjectScheduleDataListHeaderControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this._rightPanel);
			this.Controls.Add(this._leftPanel);
			this.Name = "ProjectScheduleDataListHeaderControl";
			this._leftPanel.ResumeLayout(false);
			this._rightPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		#region Public properties
		public DateTime Today
		{
			get
			{
				return DateTime.Now.Date;
			}
		}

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
				_list.Body.Invalidate(true);
			}
		}

		/// <summary>
		/// FirstDay plus the whole visible days, for example FirstDay plus 31 when 31 days fit.
		/// </summary>
		public DateTime LastDay
		{
			get
			{
				return this.FirstDay.AddDays(this.NumberOfVisibleDays);
			}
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
		/// Integer division drops a partial day, so a 500-pixel width gives 31 days.
		/// </summary>
		public int NumberOfVisibleDays
		{
			get
			{
				return ClientSize.Width / DAYWIDTH;
			}
		}
		#endregion

		#region Private properties
		/// <summary>
		/// Needed to initialize the properties FirstDay, FirstDayOfFirstWeek and FirstDayOfFirstWeekOffset
		/// </summary>
		private void EnsureFirstDayInitialized()
		{
			if (_firstDay == DateTime.MinValue)
			{
				// With 31 visible days this starts 15 days before today, putting today near the
				// middle; the result depends on the width at first access.
				InitializeFirstDay(this.Today.AddDays(-(this.NumberOfVisibleDays / 2)));
			}
		}

		private void InitializeFirstDay(DateTime firstDay)
		{
			_firstDay = firstDay;
			_firstDayOfFirstWeek = GetFirstDayOfWeek(_firstDay);
			// Computes the negative or zero day count that OnPaint multiplies by DAYWIDTH to place
			// the first week.
			_firstDayOfFirstWeekOffset = _firstDayOfFirstWeek.Subtract(_firstDay).Days;
		}

		#endregion
		#endregion
		
		

		#region Methods

		#region General
		private int GetDayOfWeekIndex(DateTime date)
		{
			return GetDayOfWeekIndex(date.DayOfWeek);
		}

		/// <summary>
		/// Monday-first index (Monday 0 to Sunday 6), so week starts are Mondays whatever the
		/// culture.
		/// </summary>
		private int GetDayOfWeekIndex(DayOfWeek dayOfWeek)
		{
			switch (dayOfWeek)
			{
				case DayOfWeek.Monday:      { return 0; }
				case DayOfWeek.Tuesday:     { return 1; }
				case DayOfWeek.Wednesday:   { return 2; }
				case DayOfWeek.Thursday:    { return 3; }
				case DayOfWeek.Friday:      { return 4; }
				case DayOfWeek.Saturday:    { return 5; }
				case DayOfWeek.Sunday:      { return 6; }
				default:                    { return 6; }
			}
		}

		private char GetDayOfWeekCharacter(DateTime date)
		{
			// First letter of the localized full day name, so different days can share a letter.
			string text = date.ToString("dddd", DateTimeFormatInfo.CurrentInfo);
			return text[0];
		}

		private DateTime GetFirstDayOfWeek(DateTime date)
		{
			int dayOfWeekIndex = GetDayOfWeekIndex(date);
			return date.AddDays(-dayOfWeekIndex);
		}

		/// <summary>
		/// Fractional days count, so a time inside a day lands partway across that day's column;
		/// 2.5 days gives 40 pixels. Dates before FirstDay give negative offsets, and the cast
		/// truncates toward zero.
		/// </summary>
		private int GetDateTimeOffset(DateTime dt)
		{
			TimeSpan diff = dt.Subtract(this.FirstDay);
			double days = diff.TotalDays;
			return (int)(days * DAYWIDTH);
		}
		#endregion

		#region Initialization
		private void Init()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}
		#endregion

		#region Drawing
		#region Event handling
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Paint the background to avoid flickering
			using (Brush backGroundBrush = new SolidBrush(_headerBackGroundColor))
			{
				e.Graphics.FillRectangle(backGroundBrush, e.ClipRectangle);
			} 
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// The first week may start left of the visible area. The do-while draws at least one
			// week and stops once a week begins at or past the right edge.
			int x = FirstDayOfFirstWeekOffset * DAYWIDTH;
			DateTime firstDayOfWeek = FirstDayOfFirstWeek;
			do
			{
				DrawWeek(e, ref x, ref firstDayOfWeek);
			} while (x < this.ClientSize.Width);

			base.OnPaint(e);
		}

		private void DrawWeek(PaintEventArgs e, ref int x, ref DateTime firstDayOfWeek)
		{
			using (Brush borderPadBrush = new SolidBrush(_headerLineColor))
			using (Brush headerTextBrush = new SolidBrush(_headerTextColor))
			{
				using (Pen weekBorderPen = new Pen(borderPadBrush, 1.0f))
				{
					// Draws the top, left and bottom edges only; the next week's left edge closes
					// the right side.
					e.Graphics.DrawLines(weekBorderPen, new Point[]{
																   new Point(x + WEEKWIDTH, 0),
																   new Point(x, 0),
																   new Point(x, ClientSize.Height - 1),
																   new Point(x + WEEKWIDTH, ClientSize.Height - 1)});

					e.Graphics.DrawLine(weekBorderPen, x, HORIZONTALSEPARATOR_Y, x + WEEKWIDTH, HORIZONTALSEPARATOR_Y);
					string label = firstDayOfWeek.ToShortDateString();
					e.Graphics.DrawString(label, this.Font, headerTextBrush, new RectangleF(x + FIRSTWEEKDAYTEXT_PADDING_X, 0, DAYWIDTH * DAYSINWEEK - 2, HORIZONTALSEPARATOR_Y)); 

					// dayX is the right edge of the day being drawn. Separators are drawn after
					// days 1 to 6 only, because the next week's border marks the seventh.
					for (int day = 1; day <= DAYSINWEEK; day++)
					{
						int dayX = x + (day * DAYWIDTH);
						
						if (day < DAYSINWEEK)
						{
							e.Graphics.DrawLine(weekBorderPen, dayX, HORIZONTALSEPARATOR_Y, dayX, ClientSize.Height - 1); 
						}

						DateTime datetime = firstDayOfWeek.AddDays(day - 1);
						char dayCharacter = GetDayOfWeekCharacter(datetime);
						StringFormat format = new StringFormat();
						format.Alignment = StringAlignment.Center;
						RectangleF rectangle = new RectangleF(dayX - DAYWIDTH, HORIZONTALSEPARATOR_Y, DAYWIDTH, ClientSize.Height - HORIZONTALSEPARATOR_Y);
						// Compared against today's date, so only the cell for the current day is
						// filled with the highlight color.
						bool isToday = datetime.Equals(DateTime.Now.Date);
						if (isToday)
						{
							using (Brush todayBrush = new SolidBrush(_todayFillColor))
							{
								e.Graphics.FillRectangle(todayBrush, rectangle);
							}
						}
						e.Graphics.DrawString(new string(dayCharacter, 1), this.Font, isToday ? SystemBrushes.HighlightText : headerTextBrush, rectangle, format);
					}
				}
			}
			// Advances the ref values so the next DrawWeek call draws the following week.
			x += WEEKWIDTH;
			firstDayOfWeek = firstDayOfWeek.AddDays(DAYSINWEEK);
		}
		#endregion

		#endregion
		

		#region Control event handling
		private void _previousWeekButton_Click(object sender, System.EventArgs e)
		{
			// The FirstDay setter redraws the list body; Invalidate(false) repaints this header,
			// so both stay on the same scale.
			this.FirstDay = this.FirstDay.AddDays(-DAYSINWEEK);
			this.Invalidate(false);
		}

		private void _nextWeekButton_Click(object sender, System.EventArgs e)
		{
			this.FirstDay = this.FirstDay.AddDays(DAYSINWEEK);
			this.Invalidate(false);
		}

		private void _nextDayButton_Click(object sender, System.EventArgs e)
		{
			this.FirstDay = this.FirstDay.AddDays(1);
			this.Invalidate(false);
		}

		private void _previousDayButton_Click(object sender, System.EventArgs e)
		{
			this.FirstDay = this.FirstDay.AddDays(-1);
			this.Invalidate(false);
		}

		#endregion


		#region IDataListCellRenderer
		public void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, Object data)
		{
			IProject project = (IProject)row.DataObject.Obj;
			DateTime first = this.FirstDay;
			DateTime start = project.StartedAt;
			DateTime dueDate = project.DueDate;
			bool done = project.Status == ProjectStatus.Completed || project.Status == ProjectStatus.Archived;
			// MinValue means no completion time is recorded, and now is used instead.
			DateTime completed = project.CompletedAt == DateTime.MinValue ? DateTime.Now : project.CompletedAt;
			bool overdue = ProjectUtil.IsProjectOverdue(project);

			int nowX = GetDateTimeOffset(DateTime.Now);
			int startX = GetDateTimeOffset(start);
			int dueX = GetDateTimeOffset(dueDate);
			// The finish position is computed only for done projects; the zero is not read
			// otherwise.
			int finishX = done ? GetDateTimeOffset(completed) : 0;

			using (Brush backgroundBrush = new SolidBrush(list.RowFormatter.GetBackColor(row)))
			{
				g.FillRectangle(backgroundBrush, region);
			}

			using (Brush weekendBrush = new SolidBrush(_weekendFillColor))
			{
				// One extra day covers the partly visible column at the right edge.
				int dayCount = this.NumberOfVisibleDays + 1;

				for(int dayNumber = 0; dayNumber < dayCount; dayNumber++)
				{
					DateTime day = first.AddDays(dayNumber);
					if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
					{
						int offset = GetDateTimeOffset(day);
						g.FillRectangle(weekendBrush, region.X + offset, region.Y, DAYWIDTH + 1 , region.Height);
					}
				}
			}

			using (SolidBrush nowBrush = new SolidBrush(_nowLineColor))
			using (Pen nowPen = new Pen(nowBrush, 1.0f))
			{
				g.DrawLine(nowPen, region.X + nowX, region.Y, region.X + nowX, region.Y + region.Height);
			}

			int topMargin = region.Y;

			// Centres the bar on the height of the due-date image: an image 16 pixels high puts
			// the bar (16 - 7) / 2 = 4 pixels below the row top.
			int bottomMargin = topMargin + (_dueDateImage.Height - BARHEIGHT) / 2;

			int start_x = startX; 
			// Open projects extend to the later of the due date and now, so a late project's bar
			// reaches the now line; done projects end at completion, or at now when they have none.
			int end_x = done ? finishX : Math.Max(dueX, nowX);
				
			// Clamps the end to now. Start 0, now 80 and end 160 give a solid segment from 0 to 80
			// and a light one from 80 to 160; an end before now gives no light segment.
			int today_x = (end_x > nowX) ? nowX : end_x;

			Color fillColor = overdue ? _overDueFillColor : _barFillColor;
			Color borderColor = overdue ? _overDueBorderColor : _barBorderColor;
			Color lightFillColor = overdue ? _overDueLightFillColor : _barLightFillColor;

			Rectangle barLeftRect = new System.Drawing.Rectangle(region.X + start_x, bottomMargin, today_x - start_x, BARHEIGHT);

			using(Brush fillBrush = new SolidBrush(fillColor))
			{
				g.FillRectangle(fillBrush, barLeftRect);
			}

			using (Brush borderBrush = new SolidBrush(borderColor))
			using (Pen borderPen = new Pen(borderBrush, 1.0f))
			{
				g.DrawRectangle(borderPen, barLeftRect);
			}
			if (today_x < end_x)
			{
				Rectangle BarRightRect = new System.Drawing.Rectangle(region.X + today_x, bottomMargin, end_x - today_x, BARHEIGHT);

				using(Brush fillBrush = new SolidBrush(lightFillColor))
				using(Brush borderBrush = new SolidBrush(borderColor))
				using(Pen borderPen = new Pen(borderBrush, 1.0f))
				{
					g.FillRectangle(fillBrush, BarRightRect);
					g.DrawRectangle(borderPen, BarRightRect);
				}
			}
			// Centres the image horizontally on the due date, at the top of the row.
			g.DrawImageUnscaled(_dueDateImage, region.X + dueX - _dueDateImage.Width / 2, topMargin);

			int dueDateTextTop = bottomMargin + BARHEIGHT;
			// The space left between the bar and the row bottom sets the due-date font size.
			int dueDateTextHeight = region.Y + region.Height - dueDateTextTop;

			// Only the first call's height shapes the font, because GetFontDueDateSize caches it.
			Font dueDateFont = GetFontDueDateSize(g, dueDateTextHeight, new FontFamily("Tahoma"));
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;
			RectangleF dueDateTextRect = new RectangleF(dueX + region.X + 2, dueDateTextTop, 200, dueDateTextHeight);

			using (SolidBrush brush = new SolidBrush(SystemColors.ControlText))
			{
				g.DrawString(ProjectUtil.FormatDueDate(dueDate), dueDateFont, brush, dueDateTextRect, format);
			}

			using (Brush borderBrush = new SolidBrush(_scheduleEdegeColor))
			using (Pen borderPen = new Pen(borderBrush, 1.0f))
			{
				g.DrawLine(borderPen, region.X, region.Y, region.X, region.Y + region.Height);
				g.DrawLine(borderPen, region.X + region.Width - 1, region.Y, region.X + region.Width - 1, region.Y + region.Height);
			}
		}

		private Font GetFontDueDateSize(Graphics g, int ascentPixels, FontFamily fontfamily)
		{
			// The lock makes only one caller create the cached font.
			lock(this)
			{
				if (_lazyDueDateFont == null)
				{
					const FontStyle fontstyle = FontStyle.Regular;
					// Converts a pixel ascent to points. At 96 dpi, 72 / 96 = 0.75 points per
					// pixel, so 10 pixels with an ascent ratio of 0.8 gives 10 * 0.75 / 0.8 ≈ 9.4
					// points.
					double ascentProportion = fontfamily.GetCellAscent(fontstyle) / (double)fontfamily.GetEmHeight(fontstyle);
					double pointsPerPixel = 72 / g.DpiY;
					float fontSize = (float)(ascentPixels * pointsPerPixel / ascentProportion);
					_lazyDueDateFont = new Font(fontfamily, fontSize, GraphicsUnit.Point);
				}

				return _lazyDueDateFont;
			}
		}
		#endregion

		#region IDataListTextProvider
		public string GetToolTipText(DataListRow row, DataListColumn column)
		{
			return GetText((IProject)row.DataObject.Obj);
		}

        public string GetText(DataListRow row, DataListColumn column)
        {
            return GetText((IProject)row.DataObject.Obj);
        }
		
		public string GetGroupText(DataListGroup group, DataListColumn column, Object data)
		{
			// Group rows get no text in this column.
			return "";
		}
		
		public Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, Object data)
		{
			// Fixed preferred size, whatever the project.
			return new Size(300, 10);
		}

		/// <summary>
		/// Lines are the name, the status with an overdue marker appended when overdue, then the
		/// created and due dates, separated by CRLF. Tooltips and cell text share this text.
		/// </summary>
		protected virtual string GetText(IProject project)
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append(project.Name);
			buffer.Append("\r\n");
			buffer.Append(StringResources.ScheduleHeaderControl_Status);
			buffer.Append(project.Status);

			bool overdue = ProjectUtil.IsProjectOverdue(project);
			if (overdue)
			{
				buffer.Append(StringResources.ScheduleHeaderControl_Overdue);
			}
			buffer.Append("\r\n");
			buffer.Append(StringResources.ScheduleHeaderControl_Created);
			buffer.Append(ProjectUtil.FormatDueDate(project.CreatedAt));
			buffer.Append("\r\n");
			buffer.Append(StringResources.ScheduleHeaderControl_Due);
			buffer.Append(ProjectUtil.FormatDueDate(project.DueDate));

			return buffer.ToString();
		}
        #endregion
		#endregion

	}
}
