/*
 * A WPF time-span picker that keeps hour, minute and second boxes and a slider in step, and
 * exposes the value as Hours/Minutes/Seconds, Interval and a bound OptionRangeValued<int>. The
 * slider value is a total number of seconds. Editing a box sets the matching property, which moves
 * the slider. Moving the slider splits its seconds back into the three parts, writes the total
 * into the option's CurrentValue and sets Interval, which raises UserSelectionChanged. Two flags
 * stop the slider and the property setters from feeding each other in a loop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPTimeSpanPicker.xaml
    /// </summary>
    public partial class UWPTimeSpanPicker : UserControl
    {
        #region Properties

        /// <summary>
        /// Hours, Minutes and Seconds have no metadata callbacks. Only their CLR setters push
        /// values into the text boxes and the slider, so a binding that writes through SetValue
        /// skips that step.
        /// </summary>
        public static readonly DependencyProperty HoursProperty = DependencyProperty.Register("Hours", typeof(int), typeof(UWPTimeSpanPicker));

        public static readonly DependencyProperty MinutesProperty = DependencyProperty.Register("Minutes", typeof(int), typeof(UWPTimeSpanPicker));

        public static readonly DependencyProperty SecondsProperty = DependencyProperty.Register("Seconds", typeof(int), typeof(UWPTimeSpanPicker));

        public static readonly DependencyProperty TotalSecondsProperty = DependencyProperty.Register("TotalSeconds", typeof(int), typeof(UWPTimeSpanPicker));

        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(TimeSpan), typeof(UWPTimeSpanPicker));

        /// <summary>
        /// Set while SetFromTimeSpan writes the parts, so sldTime_EditValueChanged returns early
        /// instead of copying the slider back into the properties.
        /// </summary>
        private bool _isBtnPressed;

        /// <summary>
        /// Set during the slider handler, so the property setters it calls skip UpdateSlider and
        /// leave the slider where the user put it.
        /// </summary>
        private bool _isSliderPressed;

        private OptionRangeValued<int> _optionRange;

        private IFunction _function;


        #endregion

        public UWPTimeSpanPicker()
        {
            this.InitializeComponent();
            // These setters write to the named text boxes and slider, so they must run after
            // InitializeComponent.
            this.Hours = 0;
            this.Minutes = 0;
            this.Seconds = 0;
            this._optionRange = new OptionRangeValued<int>();
            this.LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            this.lxlSldPlus.Content = UILabels.Disable.Localize();
            this.lxlSldMinus.Content = UILabels.TwentyFourHours.Localize();
            this.lblHH.Content = UILabels.HH.Localize();
            this.lblMM.Content = UILabels.MM.Localize();
            this.lblSS.Content = UILabels.SS.Localize();
        }

        #region EventHandlers

        public event EventHandler<EventArgs> UserSelectionChanged;
        private void NotifyUserSelectionChanged()
        {
            if (this.UserSelectionChanged != null)
            {
                this.UserSelectionChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Values

        public FENTATIA.Model.Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        public int Hours
        {
            get { return (int)GetValue(HoursProperty); }
            set
            {
                SetValue(HoursProperty, value);
                this.txtHH.Value = value;
                this.UpdateSlider();
            }
        }

        public int Minutes
        {
            get { return (int)GetValue(MinutesProperty); }
            set
            {
                SetValue(MinutesProperty, value);
                this.txtMM.Value = value;
                this.UpdateSlider();
            }
        }

        public int Seconds
        {
            get { return (int)GetValue(SecondsProperty); }
            set
            {
                SetValue(SecondsProperty, value);
                this.txtSS.Value = value;
                this.UpdateSlider();
            }
        }

        public int TotalSeconds
        {
            get { return (int)GetValue(TotalSecondsProperty); }
            set { SetValue(TotalSecondsProperty, value); }
        }

        /// <summary>
        /// Example: 3725 gives 1:02:05, so Hours 1, Minutes 2, Seconds 5. TimeSpan.Hours stays
        /// within 0-23, so 90000 seconds (25 h) shows as Hours 1 and the day is dropped.
        /// </summary>
        private void SetFromTimeSpan(int totalSeconds)
        {
            var intervalTS = new TimeSpan(0, 0, totalSeconds);
            this._isBtnPressed = true;
            this.Hours = intervalTS.Hours;
            this.Minutes = intervalTS.Minutes;
            this.Seconds = intervalTS.Seconds;
            this.UpdateSlider();
            this._isBtnPressed = false;
        }

        private TimeSpan GetFromText()
        {
            // Out-of-range parts carry over: 0 h, 90 min, 0 s becomes 1:30:00, which is 5400
            // seconds.
            var ts = new TimeSpan(this.Hours, this.Minutes, this.Seconds);
            // CurrentValue is updated only while an option is bound. After UnBind the option is
            // null.
            if (this._optionRange != null)
                this._optionRange.CurrentValue = Convert.ToInt32(ts.TotalSeconds);
            return ts;
        }

        private void UpdateSlider()
        {
            if (!this._isSliderPressed)
                this.sldTime.Value = this.GetSliderFromText();
        }

        private int GetSliderFromText()
        {
            // Example: 1 h, 2 min, 5 s gives 3600 + 120 + 5 = 3725.
            return this.Hours * 3600 + this.Minutes * 60 + this.Seconds;
        }

        public TimeSpan Interval
        {
            get { return (TimeSpan)GetValue(IntervalProperty); }
            set
            {
                SetValue(IntervalProperty, value);
                // Re-splits the new value through SetFromTimeSpan, whose _isBtnPressed guard stops
                // slider changes from re-entering the slider handler.
                this.SetFromTimeSpan(Convert.ToInt32(value.TotalSeconds));
                this.NotifyUserSelectionChanged();
            }
        }


        public OptionRangeValued<int> OptionRange
        {
            get { return _optionRange; }
            set
            {
                _optionRange = value;
                // A null option is treated as 0 seconds, which zeroes the boxes and the slider.
                SetFromTimeSpan(_optionRange?.CurrentValue ?? 0);
            }
        }

        public IFunction Function
        {
            get { return _function; }
            set { _function = value; }
        }

        #endregion

        #region Binds

        public void Bind(OptionRangeValued<int> optionToBind)
        {
            this.Bind(null, optionToBind);
        }

        public void Bind(IFunction function, OptionRangeValued<int> optionToBind)
        {
            this.Function = function;
            // Assigned before the notification, so listeners already see the new option's value in
            // the boxes.
            this.OptionRange = optionToBind;
            this.NotifyUserSelectionChanged();
        }

        public void UnBind()
        {
            this.Function = null;
            // Resets the display to zero through the OptionRange setter. No UserSelectionChanged
            // is raised.
            this.OptionRange = null;
        }

        #endregion
        
        public void Done()
        {
            return;
        }

        #region Events

        private void sldTime_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this._isBtnPressed)
            {
                return;
            }

            this._isSliderPressed = true;
            // Splits the slider's total seconds, e.g. 5400 becomes Hours 1, Minutes 30, Seconds 0.
            var selectedIntervalTS = TimeSpan.FromSeconds(this.sldTime.Value);
            this.Hours = selectedIntervalTS.Hours;
            this.Minutes = selectedIntervalTS.Minutes;
            this.Seconds = selectedIntervalTS.Seconds;

            this.txtHH.Value = this.Hours;
            this.txtMM.Value = this.Minutes;
            this.txtSS.Value = this.Seconds;

            // GetFromText writes the total into the bound option, then the Interval setter raises
            // UserSelectionChanged.
            this.Interval = this.GetFromText();
            this._isSliderPressed = false;
        }

        private void txtHH_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            this.Hours = (int)this.txtHH.Value;
        }

        private void txtMM_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            this.Minutes = (int)this.txtMM.Value;
        }

        private void txtSS_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            this.Seconds = (int)this.txtSS.Value;
        }

        #endregion

    }
}
