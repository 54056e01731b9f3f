/*
 * Holds the date, time and zone a user edits, raising PropertyChanged for each property so bound
 * controls stay current, and packs them into a DateTimeControllerInfo. The time is built from six
 * integer parts: BuildCurrentTime recomposes _currentTime from them after any part changes and on
 * every read of CurrentTime. While IsSyncWithPc is true, the selected zone is reset to the local
 * one, and GetControllerInfo replaces the parts with the PC clock before building its result.
 * AreControlsEnabled is the inverse flag for manual input.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;
using FENTATIA.IO;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Wizards.ControllerDateAndTime
{
    public class DateTimeInfoUI : INotifyPropertyChanged
    {
        private DateTime _currentTime;
        private TimeZoneInfo _currentTimeZoneInfo;
        private int _day;
        public int _dstOffset;
        private int _hours;
        private bool _isSyncWithPc;
        private int _minutes;
        private int _month;
        private string _olsonTimeZone;
        private int _seconds;
        private TimeZoneInfo _selectedFuse;
        private int _utcOffset;
        private int _year;
        ObservableCollection<TimeZoneInfo> timeZonesList;

        /// <summary>
        /// Parts start from the PC's local clock and both zones from TimeZoneInfo.Local. Fields are
        /// assigned directly, so construction raises no events, and _currentTime stays at its
        /// default until CurrentTime is first read.
        /// </summary>
        public DateTimeInfoUI()
        {
            this.TimeZonesList = new ObservableCollection<TimeZoneInfo>();
            foreach (var item in TimeZoneInfo.GetSystemTimeZones())
            {
                this.TimeZonesList.Add(item);
            }

            var now = DateTime.Now;

            _selectedFuse = TimeZoneInfo.Local;
            _hours = now.Hour;
            _minutes = now.Minute;
            _seconds = now.Second;
            _year = now.Year;
            _month = now.Month;
            _day = now.Day;
            _isSyncWithPc = true;
            _utcOffset = 0;
            _dstOffset = 0;
            _currentTimeZoneInfo = TimeZoneInfo.Local;
        }

        public int UtcOffset
        {
            get { return _utcOffset; }
            set
            {
                if (_utcOffset != value)
                {
                    _utcOffset = value;
                    OnPropertyChanged("UtcOffset");
                }
            }
        }

        public TimeZoneInfo SelectedFuse
        {
            get { return _selectedFuse; }
            set
            {
                if (_selectedFuse != value)
                {
                    _selectedFuse = value;
                    OnPropertyChanged("SelectedFuse");
                }
            }
        }

        public int DSTOffset
        {
            get { return _dstOffset; }
            set
            {
                if (_dstOffset != value)
                {
                    _dstOffset = value;
                    OnPropertyChanged("DSTOffset");
                }
            }
        }

        public bool IsSyncWithPc
        {
            get { return _isSyncWithPc; }
            // Switching sync on also resets SelectedFuse to the local zone, which raises its own
            // event when the zone differs. AreControlsEnabled is announced here because it has no
            // setter to do so.
            set
            {
                if (_isSyncWithPc != value)
                {
                    _isSyncWithPc = value;
                    if (_isSyncWithPc)
                    {
                        SelectedFuse = TimeZoneInfo.Local;
                    }

                    OnPropertyChanged("IsSyncWithPc");
                    OnPropertyChanged("AreControlsEnabled");
                }
            }
        }

        public bool AreControlsEnabled
        {
            get
            {
                return !IsSyncWithPc;
            }
        }

        /// <summary>
        /// The six part setters share one pattern with no range check: store, rebuild, notify.
        /// Hours wraps by 24 in BuildCurrentTime, so 25 becomes 1. With a valid date, Minutes = 60
        /// or Seconds = -1 makes the DateTime constructor throw ArgumentOutOfRangeException out of
        /// the setter.
        /// </summary>
        public int Seconds
        {
            get { return _seconds; }
            set
            {
                if (_seconds != value)
                {
                    _seconds = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Seconds");
                }
            }
        }

        public int Hours
        {
            get { return _hours; }
            set
            {
                if (_hours != value)
                {
                    _hours = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Hours");
                }
            }
        }

        public int Minutes
        {
            get { return _minutes; }
            set
            {
                if (_minutes != value)
                {
                    _minutes = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Minutes");
                }
            }
        }

        public int Day
        {
            get { return _day; }
            set
            {
                if (_day != value)
                {
                    _day = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Day");
                }
            }
        }

        public int Month
        {
            get { return _month; }
            set
            {
                if (_month != value)
                {
                    _month = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Month");
                }
            }
        }

        public int Year
        {
            get { return _year; }
            set
            {
                if (_year != value)
                {
                    _year = value;
                    OnPropertyChanged("CurrentTime");
                    BuildCurrentTime();
                    OnPropertyChanged("Year");
                }
            }
        }

        /// <summary>
        /// An unset value reads as string.Empty, never null.
        /// </summary>
        public string OlsonTimeZone
        {
            get
            {
                if (string.IsNullOrEmpty(_olsonTimeZone))
                {
                    return string.Empty;
                }

                return _olsonTimeZone;
            }

            set
            {
                if (_olsonTimeZone != value)
                {
                    _olsonTimeZone = value;
                    BuildCurrentTime();
                    OnPropertyChanged("OlsonTimeZone");
                }
            }
        }

        public TimeZoneInfo CurrentTimeZoneInfo
        {
            get { return _currentTimeZoneInfo; }
            set
            {
                if (_currentTimeZoneInfo != value)
                {
                    _currentTimeZoneInfo = value;
                    OnPropertyChanged("CurrentTimeZoneInfo");
                }
            }
        }

        /// <summary>
        /// Each read rebuilds from the six parts without raising an event. The setter stores the
        /// value, but BuildCurrentTime then recomposes it from the parts, so the parts decide what
        /// reads back.
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                BuildCurrentTime(false);
                return _currentTime;
            }
            set
            {
                if (_currentTime != value)
                {
                    _currentTime = value;
                    BuildCurrentTime(false);
                    OnPropertyChanged("CurrentTime");
                }
            }
        }

        public ObservableCollection<TimeZoneInfo> TimeZonesList
        {
            get { return timeZonesList; }
            // object.Equals compares references here, so assigning the same collection instance
            // raises nothing.
            set
            {
                if (object.Equals(timeZonesList, value))
                {
                    return;
                }

                timeZonesList = value;
                OnPropertyChanged("TimeZonesList");
            }
        }

        /// <summary>
        /// The date parts are first validated by parsing them as a year-month-day string. On
        /// success, hours wrap by 24, the wrapped value is stored back into _hours without an Hours
        /// event, and the full time is built. On failure, TryParse leaves DateTime.MinValue in
        /// _currentTime: Year 2023, Month 2, Day 29 makes CurrentTime read 0001-01-01 00:00:00
        /// until the parts form a real date again.
        /// </summary>
        private void BuildCurrentTime(bool notify = true)
        {
            if (DateTime.TryParse($"{_year}-{_month}-{_day}", out _currentTime))
            {
                _hours %= 24;
                _currentTime = new DateTime(_year, _month, _day, _hours, _minutes, _seconds);
                if (notify)
                {
                    OnPropertyChanged("CurrentTime");
                }
            }
        }

        /// <summary>
        /// The DateTime built first throws for an impossible date such as 2023-02-29. Day, Year and
        /// Month are then set one by one, each rebuilding the time, so a passing mix may be
        /// invalid. Going from 2024-02-10 to 2024-03-31, Day 31 briefly gives 2024-02-31, which
        /// leaves MinValue until Month 3 is set.
        /// </summary>
        public void SetCurrentDate(int year, int month, int day)
        {
            var newCurretnTime = new DateTime(year, month, day, _hours, _minutes, _seconds);
            CurrentTime = newCurretnTime;

            Day = day;
            Year = year;
            Month = month;
        }

        public DateTimeControllerInfo GetControllerInfo()
        {
            // Synced with the PC, the PC's time at the send is the one sent.
            if (IsSyncWithPc)
            {
                var now = DateTime.Now;
                // Assigned to the fields rather than the properties, so no events fire; the Year,
                // Month, Day and CurrentTime reads below then use these values.
                _year = now.Year; _month = now.Month; _day = now.Day;
                _hours = now.Hour; _minutes = now.Minute; _seconds = now.Second;
            }

            // Needs a non-null SelectedFuse. Its Windows Id is mapped to an IANA name by
            // TimeZoneConverter, for example "W. Europe Standard Time" to "Europe/Berlin".
            var controllerInfoToSave = new DateTimeControllerInfo()
            {
                OlsonTimeZone = TimeZoneConverter.TZConvert.WindowsToIana(SelectedFuse.Id),
                CurrentTimeZoneInfo = CurrentTimeZoneInfo
            };

            controllerInfoToSave.GenerateNewDate(Year, Month, Day);
            controllerInfoToSave.CurrentTime = CurrentTime;
            // The daylight saving shift of the selected zone at CurrentTime in whole hours: 1 in
            // summer where the clock goes forward one hour, 0 in winter or in a zone without DST.
            controllerInfoToSave.DSTOffset = (int)(SelectedFuse.GetUtcOffset(CurrentTime) - SelectedFuse.BaseUtcOffset).TotalHours;
            controllerInfoToSave.Hours = Hours;
            controllerInfoToSave.Minutes = Minutes;
            controllerInfoToSave.Seconds = Seconds;
            // Within this class UtcOffset is never derived from SelectedFuse; it is 0 unless set
            // through its property.
            controllerInfoToSave.UtcOffset = UtcOffset;

            return controllerInfoToSave;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed by another thread between the
            // check and the call cannot cause a call on null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
