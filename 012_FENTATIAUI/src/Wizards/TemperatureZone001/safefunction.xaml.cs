/*
 * Wizard step page that edits the heating and cooling safe-mode actions of a temperature
 * safe-function item, using one group of three radio buttons for each. OnBeforeShow binds the grid
 * to the item and checks the radio button that matches each stored TemperatureActions value. It
 * also enables the time-on and time-off spinners only when the recycler option is chosen, and the
 * two Checked handlers keep that enabling up to date afterwards. OnBeforeHide writes the checked
 * options back into the item, except once right after OnBeforeAdvancedHide has reset it. The
 * _isStepHinginByUser flag carries that signal between the two hide hooks.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using Localize = FENTATIA.UI.Extensions.LocalizationExtensions;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for SafeFunction.xaml
    /// </summary>
    public partial class SafeFunction : WizardStepPage
    {
        #region Fields

        /// <summary>
        /// Set by OnBeforeAdvancedHide and cleared by the next OnBeforeHide. That one hide then
        /// skips copying the radio buttons into the item, so the on-screen choices do not overwrite
        /// the values just reset.
        /// </summary>
        private bool _isStepHinginByUser;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// When header is null the step name falls back to a fixed "Temperature settings" key. The
        /// item is registered with AddFunctionItem, and FISafe must be set before OnBeforeShow
        /// reads it.
        /// </summary>
        public SafeFunction(FunctionItemTemperatureSafeFunction fiSafe, BaseKey header = null, bool isCollapsable = true)
        {
            this.InitializeComponent();
            this.UIStepName = header ?? new BaseStringKey("Temperature settings", null);
            this.FISafe = fiSafe;
            this.AddFunctionItem(this.FISafe);
            this.IsCollapsable = true;
            // The same header keys are assigned again in OnLocalizePage.
            this.tabItemHeat.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.HeatingTab;
            this.tabItemCool.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.CoolingTab;
        }

        #endregion Constructors

        #region Properties

        private FunctionItemTemperatureSafeFunction FISafe { get; set; }

        /// <summary>
        /// Casts the base IWizardViewModel to the temperature-zone view model, and throws
        /// InvalidCastException if the wizard uses any other view model type.
        /// </summary>
        private FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.FnViewModel WizardViewModel => (FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.FnViewModel)this.IWizardViewModel;

        #endregion Properties

        #region Methods

        protected override void OnBeforeShow()
        {
            // Bindings are set on every show and cleared in OnBeforeHide, so the controls reach
            // the item only while the page is shown.
            this.grdMain.DataContext = this.FISafe;
            this.fentatiaHeader.DataContext = this.IWizardViewModel;

            #region SafeMode

            // Each stored action checks one radio button. A value other than None, ForceOff or
            // ForceToRecycler leaves that group as it was.
            if (this.FISafe.HeatSafeMode.CurrentValue == TemperatureActions.None)
            {
                this.rbHeatSafeModeNone.IsChecked = true;
            }

            else if (this.FISafe.HeatSafeMode.CurrentValue == TemperatureActions.ForceOff)
            {
                this.rbHeatSafeModeOff.IsChecked = true;
            }

            else if (this.FISafe.HeatSafeMode.CurrentValue == TemperatureActions.ForceToRecycler)
            {
                this.rbHeatSafeModeRecycler.IsChecked = true;
            }

            if (this.FISafe.CoolSafeMode.CurrentValue == TemperatureActions.None)
            {
                this.rbCoolSafeModeNone.IsChecked = true;
            }

            else if (this.FISafe.CoolSafeMode.CurrentValue == TemperatureActions.ForceOff)
            {
                this.rbCoolSafeModeOff.IsChecked = true;
            }

            else if (this.FISafe.CoolSafeMode.CurrentValue == TemperatureActions.ForceToRecycler)
            {
                this.rbCoolSafeModeRecycler.IsChecked = true;
            }

            #endregion SafeMode

            #region Enable TimeOns and TimeOffs

            // Reads the radio state just set above. This keeps the spinners correct even when no
            // Checked event fires, for example because the button was already checked on a
            // previous visit.
            if (this.rbHeatSafeModeRecycler.IsChecked == true)
            {
                this.spinHeatTimeOn.IsEnabled = this.spinHeatTimeOff.IsEnabled = true;
            }
            else
            {
                this.spinHeatTimeOn.IsEnabled = this.spinHeatTimeOff.IsEnabled = false;
            }

            if (this.rbCoolSafeModeRecycler.IsChecked == true)
            {
                this.spinCoolTimeOn.IsEnabled = this.spinCoolTimeOff.IsEnabled = true;
            }
            else
            {
                this.spinCoolTimeOn.IsEnabled = this.spinCoolTimeOff.IsEnabled = false;
            }

            #endregion Enable TimeOns and TimeOffs
        }

        /// <summary>
        /// The two None buttons share one localized string. Every other tooltip gets its own
        /// UILabels entry.
        /// </summary>
        protected override void OnLocalizePage()
        {
            string strNone = LocalizationExtensions.Localize(UI.Common.UILabels.None);

            this.rbCoolSafeModeNone.ToolTip = strNone;
            this.rbHeatSafeModeNone.ToolTip = strNone;
            this.rbHeatSafeModeOff.ToolTip = LocalizationExtensions.Localize(UI.Common.UILabels.ForceHeatingOff);
            this.rbHeatSafeModeRecycler.ToolTip = LocalizationExtensions.Localize(UI.Common.UILabels.ForceHeatingOutputToRecycler);
            this.rbCoolSafeModeOff.ToolTip = LocalizationExtensions.Localize(UI.Common.UILabels.ForceCoolingOff);
            this.rbCoolSafeModeRecycler.ToolTip = LocalizationExtensions.Localize(UI.Common.UILabels.ForceCoolingOutputToRecycler);

            this.tabItemHeat.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.HeatingTab;
            this.tabItemCool.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.CoolingTab;
        }

        /// <summary>
        /// Reverts the item to its defaults and flags the next OnBeforeHide to skip the write-back,
        /// so the reset is kept after the page hides.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FISafe.Reset();
            this._isStepHinginByUser = true;
        }

        protected override void OnBeforeHide()
        {
            // Bindings are cleared before the early return, so they are dropped on both paths.
            this.fentatiaHeader.DataContext = null;
            this.grdMain.DataContext = null;

            if(this._isStepHinginByUser)
            {
                this._isStepHinginByUser = false;
                return;
            }


            // IsChecked.Value throws InvalidOperationException if a button's IsChecked is null. If
            // no button in a group is checked, that mode keeps its previous value.
            if (this.rbHeatSafeModeNone.IsChecked.Value == true)
            {
                this.FISafe.HeatSafeMode.CurrentValue = TemperatureActions.None;
            }
            else if (this.rbHeatSafeModeOff.IsChecked.Value == true)
            {
                this.FISafe.HeatSafeMode.CurrentValue = TemperatureActions.ForceOff;
            }
            else if (this.rbHeatSafeModeRecycler.IsChecked.Value == true)
            {
                this.FISafe.HeatSafeMode.CurrentValue = TemperatureActions.ForceToRecycler;
            }

            if (this.rbCoolSafeModeNone.IsChecked.Value == true)
            {
                this.FISafe.CoolSafeMode.CurrentValue = TemperatureActions.None;
            }
            else if (this.rbCoolSafeModeOff.IsChecked.Value == true)
            {
                this.FISafe.CoolSafeMode.CurrentValue = TemperatureActions.ForceOff;
            }
            else if (this.rbCoolSafeModeRecycler.IsChecked.Value == true)
            {
                this.FISafe.CoolSafeMode.CurrentValue = TemperatureActions.ForceToRecycler;
            }
        }

        /// <summary>
        /// Although named for Checked, this handler also treats a false IsChecked and then disables
        /// both heat spinners.
        /// </summary>
        private void rbHeatSafeModeRecycler_Checked(object sender, RoutedEventArgs e)
        {
            if (this.rbHeatSafeModeRecycler.IsChecked == true)
            {
                this.spinHeatTimeOn.IsEnabled = this.spinHeatTimeOff.IsEnabled = true;
            }
            else
            {
                this.spinHeatTimeOn.IsEnabled = this.spinHeatTimeOff.IsEnabled = false;
            }
        }

        /// <summary>
        /// Cooling counterpart of rbHeatSafeModeRecycler_Checked. It enables both cooling spinners
        /// only while the cooling recycler button is checked.
        /// </summary>
        private void rbCoolSafeModeRecycler_Checked(object sender, RoutedEventArgs e)
        {
            if (this.rbCoolSafeModeRecycler.IsChecked == true)
            {
                this.spinCoolTimeOn.IsEnabled = this.spinCoolTimeOff.IsEnabled = true;
            }
            else
            {
                this.spinCoolTimeOn.IsEnabled = this.spinCoolTimeOff.IsEnabled = false;
            }
        }

        #endregion Methods
    }
}
