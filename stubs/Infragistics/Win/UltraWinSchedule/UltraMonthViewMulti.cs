// Stand-in for the commercial control suite's multi-month calendar and its look component: a
// WinForms MonthCalendar that shows in bold every day that has an appointment in its
// CalendarInfo, and makes the day the user picks the CalendarInfo's active day.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum ViewStyle
    {
        Standard
    }

    public class UltraCalendarLook : Component
    {
        public UltraCalendarLook(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>Only the standard look is offered.</summary>
        public ViewStyle ViewStyle { get; set; }
    }

    public class UltraMonthViewMulti : MonthCalendar, ISupportInitialize
    {
        // Longest appointment, in days, that is marked day by day.
        private const int MaxMarkedDays = 366;

        private UltraCalendarInfo _calendarInfo;

        public UltraMonthViewMulti()
        {
            MaxSelectionCount = 1;
            // Mono's MonthCalendar makes its day rows Font.Height tall and draws the day names
            // and numbers only where a whole line fits, so with a font whose line is taller (the
            // default DejaVu Sans 8.25 pt) it shows none: the nearest smaller size that fits is
            // taken.
            while (TextRenderer.MeasureText("30", Font).Height > Font.Height && Font.SizeInPoints > 1)
            {
                Font = new System.Drawing.Font(Font.FontFamily, Font.SizeInPoints - 0.25f, Font.Style);
            }
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return _calendarInfo; }
            set
            {
                if (_calendarInfo != null)
                {
                    _calendarInfo.AppointmentsChanged -= CalendarInfo_AppointmentsChanged;
                }
                _calendarInfo = value;
                if (_calendarInfo != null)
                {
                    _calendarInfo.AppointmentsChanged += CalendarInfo_AppointmentsChanged;
                    SetDate(_calendarInfo.ActiveDay.Date);
                }
                MarkAppointments();
            }
        }

        public UltraCalendarLook CalendarLook { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            MarkAppointments();
        }

        private void CalendarInfo_AppointmentsChanged(object sender, EventArgs e)
        {
            MarkAppointments();
        }

        private void MarkAppointments()
        {
            List<DateTime> dates = new List<DateTime>();
            if (_calendarInfo != null)
            {
                foreach (Appointment appointment in _calendarInfo.Appointments)
                {
                    DateTime day = appointment.StartDateTime.Date;
                    for (int i = 0; i < MaxMarkedDays && day <= appointment.EndDateTime.Date; i++)
                    {
                        dates.Add(day);
                        if (day == DateTime.MaxValue.Date)
                        {
                            break;
                        }
                        day = day.AddDays(1);
                    }
                }
            }
            BoldedDates = dates.ToArray();
        }

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            base.OnDateChanged(drevent);
            if (_calendarInfo != null)
            {
                _calendarInfo.SetActiveDay(drevent.Start);
            }
        }
    }
}
