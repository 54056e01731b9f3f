/*
 * Drives a wizard step that edits an alarm output's blink options. While the page is shown, its
 * header is bound to the wizard view model and its main grid to one alarm output options item;
 * both are cleared again on hide. For zone alarms the all-armed and acknowledge rows are
 * collapsed. Every slider change goes through one shared handler, which finds the matching label
 * by the slider's name and writes the value through ValueToStringConverter, where 16 becomes a
 * localized On or Off.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.SharedSteps {

    /// <summary>
    /// Interaction logic for AlarmOutputOptions.xaml
    /// </summary>
    public partial class AlarmOutputOptions : WizardStepPage {

        #region "Constructors"

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent has already run before
        /// the item is stored and registered with the step.
        /// </summary>
        public AlarmOutputOptions(FunctionItemAlarmOutputOptions fiSignal, bool isZoneAlarm, BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable) {
            IsZoneAlarm = isZoneAlarm;
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
        }

        public AlarmOutputOptions(BaseKey header = null, bool isCollapsable = true) {
            InitializeComponent();
            // A null header falls back to the fixed step name Options.
            UIStepName = header ?? new BaseStringKey("Options");
            IsCollapsable = isCollapsable;
        }

        #endregion        

        #region "Properties"

        /// <summary>
        /// Read only in OnBeforeShow, so it decides again on every show which rows appear.
        /// </summary>
        private bool IsZoneAlarm { get; set; }

        private FunctionItemAlarmOutputOptions FISignal { get; set; }

        #endregion

        #region "Methods"

        /// <summary>
        /// Data contexts are set on every show rather than once, because OnBeforeHide clears them
        /// again.
        /// </summary>
        protected override void OnBeforeShow() {
            uwpHeader.DataContext = IWizardViewModel;
            grdMain.DataContext = FISignal;
            if (IsZoneAlarm) {
                // For a zone alarm, the all-armed and acknowledge labels and their on and off
                // grids are collapsed. The else branch makes them visible again explicitly, so a
                // page shown again always matches the current flag.
                lblAllArmed.Visibility = lblAck.Visibility = grdAllArmedOff.Visibility = grdAllArmedOn.Visibility = grdAckOn.Visibility = grdAckOff.Visibility = Visibility.Collapsed;
            }
            else {
                lblAllArmed.Visibility = lblAck.Visibility = grdAllArmedOff.Visibility = grdAllArmedOn.Visibility = grdAckOn.Visibility = grdAckOff.Visibility = Visibility.Visible;
            }
        }

        protected override void OnLocalizePage() {
            lblTimeOn.Content = UILabels.OnTimeSec.Localize();
            lblTimeOff.Content = UILabels.OffTimeSec.Localize();
            lblBlinkWhen.Content = UILabels.BlinkWhenAlarmIs.Localize();
        }

        /// <summary>
        /// Detaching the contexts while the page is hidden stops its bindings from reading or
        /// writing the item until the next show.
        /// </summary>
        protected override void OnBeforeHide() {
            uwpHeader.DataContext = null;
            grdMain.DataContext = null;
        }

        /// <summary>
        /// Resets the item and unbinds the grid, while the header's context is left as it is.
        /// </summary>
        public override void OnBeforeAdvancedHide() {
            FISignal.Reset();
            grdMain.DataContext = null;
        }

        /// <summary>
        /// Base cleanup runs first. Then the grid is unbound, the item reference is dropped and
        /// every binding set on grdMain itself is cleared.
        /// </summary>
        protected override void OnDispose() {
            base.OnDispose();
            grdMain.DataContext = null;
            FISignal = null;
            BindingOperations.ClearAllBindings(grdMain);
        }

        #endregion

        #region "Slider handlers"

        /// <summary>
        /// The slider handlers all have the same body and differ only by name, because
        /// ShowSliderValue works out the target label from the sender rather than from the handler.
        /// </summary>
        private void sldOption_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldDeactivatedWithMovementOff_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldArmingOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldWarningOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldArmedOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldAllArmedOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldPreAlarmOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldAlarmOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        private void sldAckOn_EditValueChanged(object sender, EditValueChangedEventArgs e) {
            ShowSliderValue(sender, e.NewValue);
        }

        /// <summary>
        /// Shows a slider's value on the label beside it (lblXOn for sldXOn, lblsldXOff for
        /// sldXOff), through ValueToStringConverter: 16 reads as On or Off.
        /// </summary>
        private void ShowSliderValue(object sender, object value) {
            // Senders that are not framework elements, or whose names lack the sld prefix, are
            // ignored.
            var slider = sender as FrameworkElement;
            if (slider == null || !slider.Name.StartsWith("sld")) {
                return;
            }
            // A name that does not end in On takes the off branch. For example, sldOption is
            // looked up as lblsldOption and the converter receives off.
            bool isOn = slider.Name.EndsWith("On");
            string labelName = (isOn ? "lbl" : "lblsld") + slider.Name.Substring(3);
            // FindName gives null when no element has that name, and then nothing is written.
            if (FindName(labelName) is Label label) {
                // A new converter is built for each call; it ignores targetType and culture and
                // uses only the on or off parameter.
                label.Content = new ValueToStringConverter().Convert(value, typeof(object), isOn ? "on" : "off", CultureInfo.CurrentCulture);
            }
        }

        #endregion

    }

    /// <summary>
    /// Maps a slider value to label text. Null, or anything that fails conversion, gives an empty
    /// string. A value of 16 gives the localized On or Off depending on whether the parameter is
    /// on. Any other number is returned unchanged, not as a string.
    /// </summary>
    public class ValueToStringConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            try {
                if (value != null) {
                    // Convert.ToInt32 rounds fractional values, so 15.6 from a slider also counts
                    // as 16 and shows On or Off, while 8 comes back as 8.
                    if (System.Convert.ToInt32(value) == 16) {
                        if (parameter.ToString().Equals("on")) {
                            return UILabels.On.Localize();
                        } else {
                            return UILabels.Off.Localize();
                        }
                    } else {
                        return value;
                    }
                }

                return string.Empty;
            }
            catch {
                // Any failure, such as a non-numeric value or a null parameter when the value is
                // 16, yields an empty string instead of an exception.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Only one-way display is supported, so converting back always throws.
            throw new NotSupportedException();
        }
    }

}
