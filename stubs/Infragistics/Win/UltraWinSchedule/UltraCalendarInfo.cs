// Stand-in for the commercial control suite's calendar information component: the appointments
// of a schedule and the active day, shared by the calendar controls that show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public class Appointment
    {
        public Appointment(DateTime startDateTime, DateTime endDateTime)
        {
            StartDateTime = startDateTime;
            EndDateTime = endDateTime < startDateTime ? startDateTime : endDateTime;
        }

        internal DateTime StartDateTime { get; private set; }

        internal DateTime EndDateTime { get; private set; }

        public string Subject { get; set; }

        public object Tag { get; set; }

        internal bool IsOn(DateTime date)
        {
            return StartDateTime.Date <= date.Date && date.Date <= EndDateTime.Date;
        }
    }

    public class AppointmentsCollection : IEnumerable
    {
        private readonly List<Appointment> _appointments = new List<Appointment>();
        private readonly UltraCalendarInfo _owner;

        internal AppointmentsCollection(UltraCalendarInfo owner)
        {
            _owner = owner;
        }

        public void Clear()
        {
            _appointments.Clear();
            _owner.OnAppointmentsChanged();
        }

        public void AddRange(Appointment[] appointments)
        {
            _appointments.AddRange(appointments);
            _owner.OnAppointmentsChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return _appointments.GetEnumerator();
        }
    }

    /// <summary>The appointments that fall on one day.</summary>
    public class AppointmentsSubsetCollection
    {
        private readonly List<Appointment> _appointments = new List<Appointment>();

        internal AppointmentsSubsetCollection(AppointmentsCollection all, DateTime date)
        {
            foreach (Appointment appointment in all)
            {
                if (appointment.IsOn(date))
                {
                    _appointments.Add(appointment);
                }
            }
        }

        public int Count
        {
            get { return _appointments.Count; }
        }

        public Appointment this[int index]
        {
            get { return _appointments[index]; }
        }
    }

    public class Day
    {
        private readonly UltraCalendarInfo _info;

        internal Day(UltraCalendarInfo info, DateTime date)
        {
            _info = info;
            Date = date.Date;
        }

        public DateTime Date { get; private set; }

        /// <summary>The appointments on this day, as they are now.</summary>
        public AppointmentsSubsetCollection Appointments
        {
            get { return new AppointmentsSubsetCollection(_info.Appointments, Date); }
        }
    }

    public delegate void AfterActiveDayChangedEventHandler(object sender, AfterActiveDayChangedEventArgs e);

    public class AfterActiveDayChangedEventArgs : EventArgs
    {
        public AfterActiveDayChangedEventArgs(Day day)
        {
            Day = day;
        }

        public Day Day { get; private set; }
    }

    /// <summary>Where bound appointment or owner data takes its binding context from. This
    /// stand-in takes appointments only from the Appointments collection.</summary>
    public class CalendarInfoDataBinding
    {
        public Control BindingContextControl { get; set; }
    }

    public class UltraCalendarInfo : Component
    {
        private readonly AppointmentsCollection _appointments;
        private readonly CalendarInfoDataBinding _dataBindingsForAppointments = new CalendarInfoDataBinding();
        private readonly CalendarInfoDataBinding _dataBindingsForOwners = new CalendarInfoDataBinding();
        private Day _activeDay;

        public event AfterActiveDayChangedEventHandler AfterActiveDayChanged;

        /// <summary>Raised when appointments are added or removed, so that calendars redraw.</summary>
        internal event EventHandler AppointmentsChanged;

        public UltraCalendarInfo(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            _appointments = new AppointmentsCollection(this);
            _activeDay = new Day(this, DateTime.Today);
        }

        public CalendarInfoDataBinding DataBindingsForAppointments
        {
            get { return _dataBindingsForAppointments; }
        }

        public CalendarInfoDataBinding DataBindingsForOwners
        {
            get { return _dataBindingsForOwners; }
        }

        public AppointmentsCollection Appointments
        {
            get { return _appointments; }
        }

        /// <summary>The day the user last picked in a calendar; today at first.</summary>
        public Day ActiveDay
        {
            get { return _activeDay; }
        }

        internal void SetActiveDay(DateTime date)
        {
            if (date.Date == _activeDay.Date)
            {
                return;
            }
            _activeDay = new Day(this, date);
            if (AfterActiveDayChanged != null)
            {
                AfterActiveDayChanged(this, new AfterActiveDayChangedEventArgs(_activeDay));
            }
        }

        internal void OnAppointmentsChanged()
        {
            if (AppointmentsChanged != null)
            {
                AppointmentsChanged(this, EventArgs.Empty);
            }
        }
    }
}
