/*
 * Wizard step page for the temperature regulation sensor options: whether the room, the floor or
 * both are measured, and the floor minimum and maximum. The options panel is shown only when the
 * first consumed temperature signal comes from one of three listed module part numbers in a
 * specific analogue temperature work mode. While the page is shown, radio button events toggle the
 * floor limit control. On hide, the checked radio button is written back into the three flags and
 * the floor limits are cross-bounded. An advanced hide resets the whole option item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    /// <summary>
    /// Interaction logic for TemperatureOptions.xaml
    /// </summary>
    public partial class TemperatureOptions : WizardStepPage
    {
        #region Properties
        /// <summary>
        /// Object binded to this ui
        /// </summary>
        private FunctionItemTemperatureRegulationSensorOption FITemperatureRegulationSensorOption { get; set; }
        #endregion

        #region Helping Properties
        /// <summary>
        /// Casts the base wizard view model to this namespace's FnViewModel; the cast throws if the
        /// wizard holds any other type.
        /// </summary>
        private FnViewModel WizardViewModel
        { get { return (FnViewModel)(IWizardViewModel); } }
        #endregion

        public TemperatureOptions(FunctionItemTemperatureRegulationSensorOption fiLux, BaseKey header = null, 
            bool isCollapsable = true) : base()
        {
            InitializeComponent();
            ccfcTreeFloorTemperature.SetupComponent(true, true);

            UIStepName = header ?? new BaseStringKey(key: "Temperature settings");
            FITemperatureRegulationSensorOption = fiLux;
            AddFunctionItem(FITemperatureRegulationSensorOption);
            IsCollapsable = true;
        }

        #region Protected overridden members
        protected override void OnLocalizePage()
        {
            // The radio buttons' tooltips come from the display names of the matching boolean
            // options.
            rbIsRoomTemperature.ToolTip = FITemperatureRegulationSensorOption.IsRoomTemperature.DisplayName;
            rbIsFloorTemperature.ToolTip = FITemperatureRegulationSensorOption.IsFloorTemperature.DisplayName;
            rbIsRoomAndFloorTemperature.ToolTip = FITemperatureRegulationSensorOption.IsRoomAndFloorTemperature.DisplayName;
            
        }


        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // Collapses the whole options panel unless the consumed signal is a temperature module
            // signal.
            if (IsTemperatureModuleSignal())
            {
                stkMain.Visibility = Visibility.Visible;
            }
            else
            {
                stkMain.Visibility = Visibility.Collapsed;
            }


            // These handlers are attached before IsChecked is set below, so the initial check
            // already sets the floor control's visibility. OnBeforeHide detaches them, so repeated
            // shows do not stack handlers.
            rbIsRoomTemperature.Checked += rbIsRoomTemperature_Checked;
            rbIsRoomTemperature.Unchecked += rbIsRoomTemperature_Checked;

            // Checks the first flag found true, in this order. If all three are false, no button
            // is checked and the handler does not run.
            if (FITemperatureRegulationSensorOption.IsRoomTemperature.CurrentValue)
                rbIsRoomTemperature.IsChecked = true;
            else if (FITemperatureRegulationSensorOption.IsFloorTemperature.CurrentValue)
                rbIsFloorTemperature.IsChecked = true;
            else if (FITemperatureRegulationSensorOption.IsRoomAndFloorTemperature.CurrentValue)
                rbIsRoomAndFloorTemperature.IsChecked = true;
            ccfcTreeFloorTemperature.BindOptions(FITemperatureRegulationSensorOption.FloorMinTemperature,
                FITemperatureRegulationSensorOption.FloorMaxTemperature,
                null);

        }

        /// <summary>
        /// Handles both Checked and Unchecked of the room button. Picking either other option
        /// unchecks room, which fires this handler and shows the floor limits.
        /// </summary>
        private void rbIsRoomTemperature_Checked(object sender, RoutedEventArgs e)
        {
            if (rbIsRoomTemperature.IsChecked.GetValueOrDefault())
                ccfcTreeFloorTemperature.Visibility = Visibility.Hidden;
            else
                ccfcTreeFloorTemperature.Visibility = Visibility.Visible;
        }

        private bool IsTemperatureModuleSignal()
        {
            bool result = false;
            // With no consumed signals, the result stays false. Otherwise, only the first consumed
            // signal is inspected.
            if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() > 0)
            {
                ISignal sig = WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignal();

                // Both the provider part number and the signal's current work mode must match.
                result = (sig.Provider.PartNumber == "B4X_TEMDIS" || sig.Provider.PartNumber == "B5X_TEMDIS" || sig.Provider.PartNumber == "BEW_TEMDIS")
                    && sig.CurrentWorkMode == FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_TempDat;
            }
            return result;
        }

        public override void OnBeforeAdvancedHide()
        {
            FITemperatureRegulationSensorOption.Reset();
        }

        protected override void OnBeforeHide()
        {
            // Detaches the handlers attached in OnBeforeShow.
            rbIsRoomTemperature.Checked -= rbIsRoomTemperature_Checked;
            rbIsRoomTemperature.Unchecked -= rbIsRoomTemperature_Checked;
            ccfcTreeFloorTemperature.UnBindOptions();
            uwpHeader.DataContext = null;
            grdMain.DataContext = null;


            // Clears all three flags first, so at most one is true afterwards; with no button
            // checked, all stay false.
            FITemperatureRegulationSensorOption.IsRoomTemperature.CurrentValue = false;
            FITemperatureRegulationSensorOption.IsFloorTemperature.CurrentValue = false;
            FITemperatureRegulationSensorOption.IsRoomAndFloorTemperature.CurrentValue = false;

            if (rbIsRoomTemperature.IsChecked.GetValueOrDefault())
            {
                FITemperatureRegulationSensorOption.IsRoomTemperature.CurrentValue = true;
            }
            else if (rbIsFloorTemperature.IsChecked.GetValueOrDefault())
            {
                FITemperatureRegulationSensorOption.IsFloorTemperature.CurrentValue = true;
            }
            else if (rbIsRoomAndFloorTemperature.IsChecked.GetValueOrDefault())
            {
                FITemperatureRegulationSensorOption.IsRoomAndFloorTemperature.CurrentValue = true;
            }


            // Cross-bounds the floor limits using the current values. For example, with min 18 and
            // max 28, the minimum's upper bound becomes 28 and the maximum's lower bound becomes
            // 18.
            FITemperatureRegulationSensorOption.FloorMinTemperature.MaxValue = FITemperatureRegulationSensorOption.FloorMaxTemperature.CurrentValue;
            FITemperatureRegulationSensorOption.FloorMaxTemperature.MinValue = FITemperatureRegulationSensorOption.FloorMinTemperature.CurrentValue;

        }
        #endregion
    }
}
