// Stands in for the Telerik UI for ASP.NET AJAX date and time pickers (RadDatePicker,
// RadDateTimePicker, RadTimePicker, RadDateInput, RadCalendar), written from the calls in this program.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI.Calendar;

namespace Telerik.Web.UI.Calendar
{
    public enum RecurringEvents { None, DayInMonth, DayAndMonth, Week, WeekAndMonth, Today }

    public class SelectedDateChangedEventArgs : EventArgs
    {
        public SelectedDateChangedEventArgs(DateTime? oldDate, DateTime? newDate)
        {
            OldDate = oldDate;
            NewDate = newDate;
        }

        public DateTime? OldDate { get; private set; }
        public DateTime? NewDate { get; private set; }
    }

    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
}

namespace Telerik.Web.UI
{
    /// <summary>A special day of the calendar (only kept, the calendar is not drawn).</summary>
    public class RadCalendarDay
    {
        private readonly TableItemStyle _itemStyle = new TableItemStyle();

        public DateTime Date { get; set; }
        public RecurringEvents Repeatable { get; set; }
        public string ToolTip { get; set; }

        public TableItemStyle ItemStyle
        {
            get { return _itemStyle; }
        }
    }

    public class CalendarDayCollection : Collection<RadCalendarDay> { }

    /// <summary>The calendar of a picker: holds the settings the pages give it.</summary>
    public class RadCalendar : RadWebControl
    {
        private readonly CalendarDayCollection _specialDays = new CalendarDayCollection();

        public string ImagesPath { get; set; }
        public bool ShowRowHeaders { get; set; }
        public bool ShowOtherMonthsDays { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public CalendarDayCollection SpecialDays
        {
            get { return _specialDays; }
        }
    }

    /// <summary>The text box of a picker. It shows the picker's date and gives the posted text back to it.</summary>
    public class RadDateInput : RadInputControl
    {
        private readonly RadDatePicker _owner;

        public RadDateInput() { }

        internal RadDateInput(RadDatePicker owner)
        {
            _owner = owner;
        }

        public string DateFormat
        {
            get { return (string)ViewState["DateFormat"] ?? ""; }
            set { ViewState["DateFormat"] = value; }
        }

        internal string EffectiveFormat
        {
            get
            {
                if (DateFormat.Length > 0) return DateFormat;
                return _owner != null ? _owner.DefaultFormat : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
        }

        public override bool AutoPostBack
        {
            get { return _owner != null ? _owner.AutoPostBack : base.AutoPostBack; }
            set { if (_owner != null) _owner.AutoPostBack = value; else base.AutoPostBack = value; }
        }

        public override string Text
        {
            get
            {
                if (_owner == null) return base.Text;
                return _owner.SelectedDate.HasValue ? _owner.SelectedDate.Value.ToString(EffectiveFormat, CultureInfo.CurrentCulture) : "";
            }
            set
            {
                if (_owner == null) base.Text = value;
                else _owner.SelectedDate = Parse(value);
            }
        }

        internal DateTime? Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime d;
            text = text.Trim();
            if (DateTime.TryParseExact(text, EffectiveFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                return d;
            }
            return null;
        }

        protected override bool LoadPostedText(string posted)
        {
            if (_owner == null) return base.LoadPostedText(posted);
            DateTime? old = _owner.SelectedDate;
            DateTime? value = Parse(posted);
            if (value.HasValue && (value.Value < _owner.MinDate || value.Value > _owner.MaxDate)) value = null;
            _owner.SelectedDate = value;
            _owner.PendingOldDate = old;
            return old != value;
        }

        public override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            if (_owner != null) _owner.RaiseSelectedDateChanged();
        }
    }

    /// <summary>Date picker: a date text box whose value is SelectedDate.</summary>
    [ParseChildren(true), PersistChildren(false), ValidationProperty("SelectedDate"), DefaultEvent("SelectedDateChanged")]
    public class RadDatePicker : RadWebControl, INamingContainer
    {
        private readonly RadDateInput _dateInput;
        private RadCalendar _calendar;

        public event SelectedDateChangedEventHandler SelectedDateChanged;

        public RadDatePicker() : base(HtmlTextWriterTag.Span)
        {
            _dateInput = new RadDateInput(this);
            _dateInput.ID = "dateInput";
            Controls.Add(_dateInput);
        }

        internal DateTime? PendingOldDate { get; set; }

        internal virtual string DefaultFormat
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual RadDateInput DateInput
        {
            get { return _dateInput; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadCalendar Calendar
        {
            // The calendar is made on first use but never added to Controls, so its settings and
            // special days are only held and nothing of it is shown. Telerik's RadDatePicker opens
            // its calendar in a popup.
            get { return _calendar ?? (_calendar = new RadCalendar()); }
        }

        public virtual DateTime? SelectedDate
        {
            get { return (DateTime?)ViewState["SelectedDate"]; }
            set { ViewState["SelectedDate"] = value; }
        }

        public object DbSelectedDate
        {
            get { return SelectedDate.HasValue ? (object)SelectedDate.Value : null; }
            set
            {
                if (value == null || value is DBNull) SelectedDate = null;
                else if (value is DateTime) SelectedDate = (DateTime)value;
                else
                {
                    DateTime d;
                    SelectedDate = DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (DateTime?)d : null;
                }
            }
        }

        public DateTime MinDate
        {
            get { return (DateTime?)ViewState["MinDate"] ?? new DateTime(1980, 1, 1); }
            set { ViewState["MinDate"] = value; }
        }

        public DateTime MaxDate
        {
            get { return (DateTime?)ViewState["MaxDate"] ?? new DateTime(2099, 12, 31); }
            set { ViewState["MaxDate"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool?)ViewState["AutoPostBack"] ?? false; }
            set { ViewState["AutoPostBack"] = value; }
        }

        public string ImagesPath
        {
            get { return (string)ViewState["ImagesPath"] ?? ""; }
            set { ViewState["ImagesPath"] = value; }
        }

        public override void Focus()
        {
            _dateInput.Focus();
        }

        internal void RaiseSelectedDateChanged()
        {
            OnSelectedDateChanged(new SelectedDateChangedEventArgs(PendingOldDate, SelectedDate));
        }

        protected virtual void OnSelectedDateChanged(SelectedDateChangedEventArgs e)
        {
            SelectedDateChanged?.Invoke(this, e);
        }
    }

    /// <summary>Picker of a date and a time.</summary>
    public class RadDateTimePicker : RadDatePicker
    {
        internal override string DefaultFormat
        {
            get
            {
                DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
                return f.ShortDatePattern + " " + f.ShortTimePattern;
            }
        }
    }

    /// <summary>Picker of a time of day.</summary>
    public class RadTimePicker : RadDatePicker
    {
        /// <summary>
        /// Only the default text format differs from the date picker here. Telerik's RadTimePicker
        /// and RadDateTimePicker also offer a popup list of times (TimeView), which this stub
        /// lacks.
        /// </summary>
        internal override string DefaultFormat
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
        }
    }
}
