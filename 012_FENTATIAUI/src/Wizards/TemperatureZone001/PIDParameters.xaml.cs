/*
 * Edits a pair of temperature PID function items, one for heating and one for cooling, each shown
 * on its own tab. The constructor registers both items with the page. OnBeforeShow binds the tabs,
 * hysteresis spinners and band controls to them, then checks the work-mode radio button that
 * matches each item's stored mode. OnBeforeHide unbinds those controls, writes the checked radio
 * buttons back into the items and resets an analogue output whose analogue PID is switched off.
 * Two value converters turn a boolean, compared by its string form, into an enabled flag or a
 * visibility.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for PIDParameters.xaml
    /// </summary>
    public partial class PIDParameters 
    {
        #region Constructor
        /// <summary>
        /// Both items go through AddFunctionItem before anything binds to them. The header becomes
        /// the step name, and isCollapsable defaults to true.
        /// </summary>
        public PIDParameters(FunctionItemTemperaturePID functionItemPidOptHeat, FunctionItemTemperaturePID functionItemPidOptCool, 
            BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            PidHeat = functionItemPidOptHeat;
            AddFunctionItem(PidHeat);
            PidCool = functionItemPidOptCool;
            AddFunctionItem(PidCool);
            IsCollapsable = isCollapsable;
            tabItemHeat.Header = CommonEntries.HeatingTab;
            tabItemCool.Header = CommonEntries.CoolingTab;
        }
        #endregion
        #region Private Methods

        #region Properties

        private FunctionItemTemperaturePID PidHeat { get; set; }
        private FunctionItemTemperaturePID PidCool { get; set; }

        #endregion
        /// <summary>
        /// Each control gets the exact sub-object it edits as its DataContext. For example, the
        /// heat hysteresis spinner binds to PidHeat.Hysteresis, not to PidHeat itself.
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            
            tabItemHeat.DataContext = PidHeat;
            tabItemCool.DataContext = PidCool;
            spinHysteresisHeat.DataContext = PidHeat.Hysteresis;
            spinHysteresisCool.DataContext = PidCool.Hysteresis;
            ccfcHeatBand.DataContext = PidHeat.Band;
            ccfcCoolBand.DataContext = PidCool.Band;
            ccfcAnaloguePidHeatBand.DataContext = PidHeat.BandAnaloguePid;
            ccfcAnaloguePidCoolBand.DataContext = PidCool.BandAnaloguePid;
            
            rbComparatorModeCoolEnabled.ToolTip = Common.UILabels.ComparatorMode.Localize();
            rbComparatorModeHeatEnabled.ToolTip = Common.UILabels.ComparatorMode.Localize();
            rbPidCoolEnabled.ToolTip = Common.UILabels.Pid1.Localize();
            rbPidHeatEnabled.ToolTip = Common.UILabels.Pid1.Localize();
            rbAnaloguePidCoolEnabled.ToolTip = Common.UILabels.Pid2.Localize();
            rbAnaloguePidHeatEnabled.ToolTip = Common.UILabels.Pid2.Localize();

            lblPidWorkModeCool.Content = Common.UILabels.Mode.Localize();
            rbCDescending.ToolTip = Common.UILabels.Descending.Localize();
            rbCBalancedDescending.ToolTip = Common.UILabels.BalancedDescending.Localize();

            lblPidWorkModeHeat.Content = Common.UILabels.Mode.Localize();
            rbHAscending.ToolTip = Common.UILabels.Ascending.Localize();
            rbHBalancedAscending.ToolTip = Common.UILabels.BalancedAscending.Localize();
           
            // The heat tab offers only the two ascending modes. Any other PidWorkMode leaves both
            // heat buttons unchecked, and OnBeforeHide then keeps the stored mode unless the user
            // picks one.
            switch (PidHeat.PidWorkMode)
            {
                case PidWorkMode.Ascending:
                    rbHAscending.IsChecked = true;
                    break;
                case PidWorkMode.BalancedAscending:
                    rbHBalancedAscending.IsChecked = true;
                    break;
            }

            // The cooling side mirrors the heating side with the two descending modes. Any other
            // stored value leaves both cool buttons unchecked.
            switch (PidCool.PidWorkMode)
            {
                case PidWorkMode.Descending:
                    rbCDescending.IsChecked = true;
                    break;
                case PidWorkMode.BalancedDescending:
                    rbCBalancedDescending.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// The bindings are detached before the items' work modes are written below.
        /// </summary>
        protected override void OnBeforeHide()
        {
            tabItemHeat.DataContext = null;
            tabItemCool.DataContext = null;
            ccfcHeatBand.DataContext = null;
            ccfcCoolBand.DataContext = null;
            ccfcAnaloguePidHeatBand.DataContext = null;
            ccfcAnaloguePidCoolBand.DataContext = null;
            spinHysteresisHeat.DataContext = null;
            spinHysteresisCool.DataContext = null;

            // IsChecked is a nullable bool, so null counts as unchecked. Descending is tested
            // first, which means it wins over BalancedDescending if both report checked.
            if (rbCDescending.IsChecked != null && (bool) rbCDescending.IsChecked)
            {
                PidCool.PidWorkMode = PidWorkMode.Descending;
            }
            else if (rbCBalancedDescending.IsChecked != null && (bool) rbCBalancedDescending.IsChecked)
            {
                PidCool.PidWorkMode = PidWorkMode.BalancedDescending;
            }

            if (rbHAscending.IsChecked != null && (bool) rbHAscending.IsChecked)
            {
                PidHeat.PidWorkMode = PidWorkMode.Ascending;
            }
            else if (rbHBalancedAscending.IsChecked != null && (bool) rbHBalancedAscending.IsChecked)
            {
                PidHeat.PidWorkMode = PidWorkMode.BalancedAscending;
            }

            // A false current value resets the function's cooling analogue output. A true value
            // leaves that output untouched.
            if (PidCool.AnaloguePidEnabled.CurrentValue == false)
            {
                WizardViewModel.CurrentFunction.CoolAnalogueOutput.Reset();
            }

            if (PidHeat.AnaloguePidEnabled.CurrentValue == false)
            {
                WizardViewModel.CurrentFunction.HeatAnalogueOutput.Reset();
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the page's view model is not an FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        /// <summary>
        /// Both PID items are reset whenever the advanced view hides.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            PidHeat.Reset();
            PidCool.Reset();
        }
        #endregion
    }


    /// <summary>
    /// Inverts a boolean by its text. Only a value whose ToString is exactly "False" yields true.
    /// True, null or any other value yields false, and the comparison is case-sensitive.
    /// </summary>
    public class HysteresisEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return (value.ToString() == "False") ? true : false;
            }
            return false;
        }
        /// <summary>
        /// The converter works in one direction only, so a TwoWay binding that writes back fails
        /// with NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Null or "False" gives Collapsed. Anything else, including true or a non-boolean object,
    /// gives Visible.
    /// </summary>
    public class BooleanToCollapsedConverterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value != null) ? (value.ToString() == "False" ? Visibility.Collapsed : Visibility.Visible) : Visibility.Collapsed;
        }
        /// <summary>
        /// The value is passed back unchanged, so a Visibility is handed to the source as is, not
        /// turned back into a bool.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return value; }
    }
}
