/*
 * A wizard page that edits the preset heating and cooling temperature thresholds of one function
 * item, which the constructor receives and which OnBeforeShow binds to the editors. OnBeforeShow
 * subscribes the page's handlers, binds each threshold editor, restores the enable check boxes and
 * shows the manual-threshold editors only when a connected Temdis module allows manual mode. While
 * the page is visible, the handlers keep linked set values equal, switch between one combined tab
 * and separate heat and cool tabs, and enable each offset editor from its threshold check box.
 * OnBeforeHide detaches the same handlers and clears the bindings, copies heat values onto cool
 * ones when setpoints are shared, and writes the check box states back to the item.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for Step_TemperatureThresold.xaml
    /// </summary>
    public partial class Step_TemperatureThreshold : WizardStepPage
    {
        /// <summary>
        /// Stores the item this page edits and sets the first tab headers, which OnLocalizePage
        /// sets again later; isCollapsable defaults to true.
        /// </summary>
        public Step_TemperatureThreshold(FunctionItemTemperaturePresetThresholds functionItemThresholdOpt, Localization.Keys.BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();


            UIStepName = header;
            FIThresholdOpt = functionItemThresholdOpt;
            // The same item kept in FIThresholdOpt is handed to the base page here, so the base
            // page and this page work on one object.
            AddFunctionItem(FIThresholdOpt);
            IsCollapsable = isCollapsable;

            tabPanelHeat.Header = CommonEntries.HeatingTab;
            tabPanelCool.Header = CommonEntries.CoolingTab;
        }

        /// <summary>
        /// Sets and gets the FIThresholdOpt property.
        /// </summary>
        FunctionItemTemperaturePresetThresholds FIThresholdOpt { get; set; }

        /// <summary>
        /// Rebuilds every visible label in the current language. Whenever shared setpoints are on,
        /// the heating tab also stands for cooling and gets the combined header.
        /// </summary>
        protected override void OnLocalizePage()
        {
            tabPanelHeat.Header = CommonEntries.HeatingTab;
            tabPanelCool.Header = CommonEntries.CoolingTab;
            // The null check covers the case where no wizard view model is attached yet; the plain
            // headers set just above then stay.
            if (WizardViewModel != null && WizardViewModel.CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
            {
                tabPanelHeat.Header = $"{CommonEntries.HeatingTab}/{CommonEntries.CoolingTab}";
            }
            tabPanelHeatOffset.Header = Common.UILabels.HeatingOffset.Localize();
            tabPanelCoolOffset.Header = Common.UILabels.CoolingOffset.Localize();
            ckHeatOffManual.Content = Common.UILabels.EnableHeatOff.Localize();
            ckCoolOffManual.Content = Common.UILabels.EnableCoolOff.Localize();
        }

        FnViewModel WizardViewModel
        {
            // The cast throws if the attached view model is some other type. A null view model
            // stays null, which is what OnLocalizePage tests for.
            get { return (FnViewModel)IWizardViewModel; }
        }

        /// <summary>
        /// Prepares the page each time it is shown. The handlers are attached before the bindings
        /// and check box values are set, so any change those assignments cause already reaches the
        /// handlers. Every subscription here is removed in OnBeforeHide; without that pairing, each
        /// new showing would add a second copy of every handler.
        /// </summary>
        protected override void OnBeforeShow()
        {
            rbCheckControlOptions.rdbNo.Checked += rdbNo_Checked;
            rbCheckControlOptions.rdbYes.Checked += rdbYes_Checked;

            // Checked and Unchecked both go to one handler, because the offset enables must follow
            // the check box in either direction.
            ccfcCool1.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcCool2.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcCool3.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcHeat1.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcHeat2.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcHeat3.ckIsEnabled.Checked += ckIsEnabled_Checked;
            ccfcCool1.ckIsEnabled.Unchecked += ckIsEnabled_Checked;
            ccfcCool2.ckIsEnabled.Unchecked += ckIsEnabled_Checked;
            ccfcCool3.ckIsEnabled.Unchecked += ckIsEnabled_Checked;
            ccfcHeat1.ckIsEnabled.Unchecked += ckIsEnabled_Checked;
            ccfcHeat2.ckIsEnabled.Unchecked += ckIsEnabled_Checked;
            ccfcHeat3.ckIsEnabled.Unchecked += ckIsEnabled_Checked;

            // Each of the six spin editors has its own handler, which knows which two editors of
            // its group to overwrite.
            ccfcCool1.spinRangeOne.EditValueChanged += ccfcCool1_EditValueChanged;
            ccfcCool2.spinRangeOne.EditValueChanged += ccfcCool2_EditValueChanged;
            ccfcCool3.spinRangeOne.EditValueChanged += ccfcCool3_EditValueChanged;
            ccfcHeat1.spinRangeOne.EditValueChanged += ccfcHeat1_EditValueChanged;
            ccfcHeat2.spinRangeOne.EditValueChanged += ccfcHeat2_EditValueChanged;
            ccfcHeat3.spinRangeOne.EditValueChanged += ccfcHeat3_EditValueChanged;

            // Only the Yes button of each linking choice is watched. Choosing No leaves the three
            // values as they are and only stops further copying.
            rbSetValuesAreLinkedTogetherHeat.rdbYes.Checked += rdbYesSetValuesAreLinkedTogetherHeat_Checked;
            rbSetValuesAreLinkedTogetherCool.rdbYes.Checked += rdbYesSetValuesAreLinkedTogetherCool_Checked;

            uwpHeader.DataContext = IWizardViewModel;
            stkHeat.DataContext = FIThresholdOpt;
            stkCool.DataContext = FIThresholdOpt;
            // The shared-setpoints choice binds to the function's shared threshold object, not to
            // the item that the rest of the page edits.
            rbCheckControlOptions.DataContext = WizardViewModel.CurrentFunction.SharedPreSetThresholds;
            // Each threshold and offset editor binds to its own sub-value, so edits land directly
            // on the item.
            ccfcHeat1.DataContext = FIThresholdOpt.HeatT1;
            ccfcHeat2.DataContext = FIThresholdOpt.HeatT2;
            ccfcHeat3.DataContext = FIThresholdOpt.HeatT3;
            ccfcHeatManual.DataContext = FIThresholdOpt.HeatManual;
            ccfcCool1.DataContext = FIThresholdOpt.CoolT1;
            ccfcCool2.DataContext = FIThresholdOpt.CoolT2;
            ccfcCool3.DataContext = FIThresholdOpt.CoolT3;
            ccfcCoolManual.DataContext = FIThresholdOpt.CoolManual;
            ccfcHeat1Offset.DataContext = FIThresholdOpt.HeatT1Offset;
            ccfcHeat2Offset.DataContext = FIThresholdOpt.HeatT2Offset;
            ccfcHeat3Offset.DataContext = FIThresholdOpt.HeatT3Offset;
            ccfcHeatManualOffset.DataContext = FIThresholdOpt.HeatManualOffset;
            ccfcCool1Offset.DataContext = FIThresholdOpt.CoolT1Offset;
            ccfcCool2Offset.DataContext = FIThresholdOpt.CoolT2Offset;
            ccfcCool3Offset.DataContext = FIThresholdOpt.CoolT3Offset;
            ccfcCoolManualOffset.DataContext = FIThresholdOpt.CoolManualOffset;
            rbSetValuesAreLinkedTogetherHeat.DataContext = FIThresholdOpt;
            rbSetValuesAreLinkedTogetherCool.DataContext = FIThresholdOpt;
            // These assignments restore the stored enable flags. Because the handlers are already
            // attached, every change here also updates the offset enables.
            ccfcHeat1.ckIsEnabled.IsChecked = FIThresholdOpt.EnableHeatT1;
            ccfcHeat2.ckIsEnabled.IsChecked = FIThresholdOpt.EnableHeatT2;
            ccfcHeat3.ckIsEnabled.IsChecked = FIThresholdOpt.EnableHeatT3;
            ckHeatOffManual.IsChecked = FIThresholdOpt.EnableHeatOff;
            ccfcCool1.ckIsEnabled.IsChecked = FIThresholdOpt.EnableCoolT1;
            ccfcCool2.ckIsEnabled.IsChecked = FIThresholdOpt.EnableCoolT2;
            ccfcCool3.ckIsEnabled.IsChecked = FIThresholdOpt.EnableCoolT3;
            ckCoolOffManual.IsChecked = FIThresholdOpt.EnableCoolOff;


            // tempdisEnableManual decides whether the manual editors appear below. It stays false
            // unless a Temdis module is found and reports ManualEnable.
            bool tempdisEnableManual = false;
            bool hasConnectedModule = false;

            // The search runs only when at least one of the three signal sets has consumed
            // signals. If none do, both flags keep their false defaults.
            if (WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0
                || WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0
                || WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0)
            {
                // The interface signals are searched first, then the auxiliary ones, then the
                // external ones. The first module found with either the Temdis or the TEMEXT
                // option ends the whole search.
                foreach (var cs in WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignals())
                {
                    var module = cs.GetConsumedSignalsModule();
                    // A module without the Temdis option, or a signal with no module, is skipped,
                    // and the loop goes on to the next signal.
                    if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.Module_Temdis))
                    {
                        // The "as" cast yields null when the stored option is another type. The
                        // module still counts as connected, but manual mode stays off.
                        var opt = module.Properties[Model.Common.OptionFamilies.Module_Temdis] as Model.Options.OptionTemdisModule;
                        if (opt != null)
                        {
                            tempdisEnableManual = opt.ManualEnable;
                        }
                        hasConnectedModule = true;
                        break;
                    }
                    else if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.TEMEXT))
                    {
                        // A TEMEXT module ends the search without reading any manual setting, so
                        // the manual editors stay hidden.
                        hasConnectedModule = true;
                        break;
                    }
                }

                // This later search runs only if the interface signals produced no matching
                // module.
                if (!hasConnectedModule)
                {
                    foreach (var cs in WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals())
                    {
                        var module = cs.GetConsumedSignalsModule();
                        if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.Module_Temdis))
                        {
                            var opt = module.Properties[Model.Common.OptionFamilies.Module_Temdis] as Model.Options.OptionTemdisModule;
                            if (opt != null)
                            {
                                tempdisEnableManual = opt.ManualEnable;
                            }
                            hasConnectedModule = true;
                            break;
                        }
                        else if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.TEMEXT))
                        {
                            hasConnectedModule = true;
                            break;
                        }
                    }
                }
                // The external signals are the last source. They are searched only when neither
                // earlier set found a module.
                if (!hasConnectedModule)
                {
                    foreach (var cs in WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals())
                    {
                        var module = cs.GetConsumedSignalsModule();
                        if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.Module_Temdis))
                        {
                            var opt = module.Properties[Model.Common.OptionFamilies.Module_Temdis] as Model.Options.OptionTemdisModule;
                            if (opt != null)
                            {
                                tempdisEnableManual = opt.ManualEnable;
                            }
                            hasConnectedModule = true;
                            break;
                        }
                        else if (module != null && module.Properties.ContainsKey(Model.Common.OptionFamilies.TEMEXT))
                        {
                            hasConnectedModule = true;
                            break;
                        }
                    }
                }
            }

            // All four manual editors, thresholds and offsets for both heat and cool, are shown or
            // hidden together.
            ccfcHeatManual.Visibility = ccfcCoolManual.Visibility = ccfcCoolManualOffset.Visibility = ccfcHeatManualOffset.Visibility = tempdisEnableManual ? Visibility.Visible : Visibility.Collapsed;

            // The T1 check boxes can't be changed by the user, though their checked state still
            // comes from the item.
            ccfcHeat1.ckIsEnabled.IsEnabled = ccfcCool1.ckIsEnabled.IsEnabled = false;
        }

        /// <summary>
        /// While linking is on for cooling, the value just edited is copied into the other two
        /// cooling editors. For example, entering 22 in Cool2 sets Cool1 and Cool3 to 22 as well.
        /// </summary>
        private void ccfcCool1_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherCool.IsChecked)
            {
                ccfcCool2.spinRangeOne.Value = ccfcCool1.spinRangeOne.Value;
                ccfcCool3.spinRangeOne.Value = ccfcCool1.spinRangeOne.Value;
            }
        }

        private void ccfcCool2_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherCool.IsChecked)
            {
                ccfcCool1.spinRangeOne.Value = ccfcCool2.spinRangeOne.Value;
                ccfcCool3.spinRangeOne.Value = ccfcCool2.spinRangeOne.Value;
            }
        }

        private void ccfcCool3_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherCool.IsChecked)
            {
                ccfcCool1.spinRangeOne.Value = ccfcCool3.spinRangeOne.Value;
                ccfcCool2.spinRangeOne.Value = ccfcCool3.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Does the same as the cooling handlers, for the three heating editors and the heating
        /// linking choice.
        /// </summary>
        private void ccfcHeat1_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherHeat.IsChecked)
            {
                ccfcHeat2.spinRangeOne.Value = ccfcHeat1.spinRangeOne.Value;
                ccfcHeat3.spinRangeOne.Value = ccfcHeat1.spinRangeOne.Value;
            }
        }

        private void ccfcHeat2_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherHeat.IsChecked)
            {
                ccfcHeat1.spinRangeOne.Value = ccfcHeat2.spinRangeOne.Value;
                ccfcHeat3.spinRangeOne.Value = ccfcHeat2.spinRangeOne.Value;
            }
        }

        private void ccfcHeat3_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherHeat.IsChecked)
            {
                ccfcHeat1.spinRangeOne.Value = ccfcHeat3.spinRangeOne.Value;
                ccfcHeat2.spinRangeOne.Value = ccfcHeat3.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Turning linking on makes Heat1 the source. For example, with 18, 20 and 21 shown, Heat2
        /// and Heat3 both become 18.
        /// </summary>
        private void rdbYesSetValuesAreLinkedTogetherHeat_Checked(object sender, RoutedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherHeat.IsChecked)
            {
                ccfcHeat2.spinRangeOne.Value = ccfcHeat1.spinRangeOne.Value;
                ccfcHeat3.spinRangeOne.Value = ccfcHeat1.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Does the same for cooling: Cool1's value overwrites Cool2 and Cool3 when linking is
        /// turned on.
        /// </summary>
        private void rdbYesSetValuesAreLinkedTogetherCool_Checked(object sender, RoutedEventArgs e)
        {
            if (rbSetValuesAreLinkedTogetherCool.IsChecked)
            {
                ccfcCool2.spinRangeOne.Value = ccfcCool1.spinRangeOne.Value;
                ccfcCool3.spinRangeOne.Value = ccfcCool1.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Any check box change recomputes all six offset enables rather than only the one that
        /// changed.
        /// </summary>
        private void ckIsEnabled_Checked(object sender, RoutedEventArgs e)
        {
            UpdateThresholdsEnables();
        }

        /// <summary>
        /// Enables each offset editor to match whether its threshold is checked. IsChecked.Value
        /// throws if a check box is ever left in the indeterminate state.
        /// </summary>
        private void UpdateThresholdsEnables()
        {
            // With shared setpoints, the cooling tab is hidden, so the cooling offsets follow the
            // heating check boxes. If Heat2 is checked and Cool2 is not, Cool2Offset is still
            // enabled.
            if (rbCheckControlOptions.IsChecked)
            {
                ccfcCool1Offset.IsEnabled = ccfcHeat1.ckIsEnabled.IsChecked.Value;
                ccfcCool2Offset.IsEnabled = ccfcHeat2.ckIsEnabled.IsChecked.Value;
                ccfcCool3Offset.IsEnabled = ccfcHeat3.ckIsEnabled.IsChecked.Value;
                ccfcHeat1Offset.IsEnabled = ccfcHeat1.ckIsEnabled.IsChecked.Value;
                ccfcHeat2Offset.IsEnabled = ccfcHeat2.ckIsEnabled.IsChecked.Value;
                ccfcHeat3Offset.IsEnabled = ccfcHeat3.ckIsEnabled.IsChecked.Value;
            }
            else
            {
                // With separate setpoints, each side's offsets follow that side's own check boxes.
                ccfcCool1Offset.IsEnabled = ccfcCool1.ckIsEnabled.IsChecked.Value;
                ccfcCool2Offset.IsEnabled = ccfcCool2.ckIsEnabled.IsChecked.Value;
                ccfcCool3Offset.IsEnabled = ccfcCool3.ckIsEnabled.IsChecked.Value;
                ccfcHeat1Offset.IsEnabled = ccfcHeat1.ckIsEnabled.IsChecked.Value;
                ccfcHeat2Offset.IsEnabled = ccfcHeat2.ckIsEnabled.IsChecked.Value;
                ccfcHeat3Offset.IsEnabled = ccfcHeat3.ckIsEnabled.IsChecked.Value;
            }
        }

        /// <summary>
        /// Switching to shared setpoints merges both sides into the heating tab. The cooling tab is
        /// hidden and the heating tab is selected, so the user is not left on a hidden tab.
        /// </summary>
        private void rdbYes_Checked(object sender, RoutedEventArgs e)
        {
            tabPanelCool.Visibility = Visibility.Collapsed;
            tabMain.SelectedItem = tabPanelHeat;
            tabPanelHeat.Header = $"{CommonEntries.HeatingTab}/{CommonEntries.CoolingTab}";
            UpdateThresholdsEnables();

            // The heat threshold names get the matching cool names added, so summaries show the
            // value applies to both sides.
            FIThresholdOpt.HeatT1.DisplayName = Model.Common.ModelLabels.HeatT2.Localize() + " / " + Model.Common.ModelLabels.CoolT2.Localize();
            FIThresholdOpt.HeatT2.DisplayName = Model.Common.ModelLabels.HeatT1.Localize() + " / " + Model.Common.ModelLabels.CoolT1.Localize();
            FIThresholdOpt.HeatT3.DisplayName = Model.Common.ModelLabels.HeatT3.Localize() + " / " + Model.Common.ModelLabels.CoolT3.Localize();
            ckHeatOffManual.Content = Common.UILabels.EnableHeatOff.Localize() + " / " + Common.UILabels.EnableCoolOff.Localize();
        }

        /// <summary>
        /// Switching back to separate setpoints restores the plain heating header and labels and
        /// shows the cooling tab again. The selected tab is left unchanged.
        /// </summary>
        private void rdbNo_Checked(object sender, RoutedEventArgs e)
        {
            tabPanelHeat.Header = CommonEntries.HeatingTab;
            tabPanelCool.Visibility = Visibility.Visible;

            FIThresholdOpt.HeatT1.DisplayName = Model.Common.ModelLabels.HeatT2.Localize();
            FIThresholdOpt.HeatT2.DisplayName = Model.Common.ModelLabels.HeatT1.Localize();
            FIThresholdOpt.HeatT3.DisplayName = Model.Common.ModelLabels.HeatT3.Localize();

            ckHeatOffManual.Content = Common.UILabels.EnableHeatOff.Localize();
            // The enables are recomputed after the tab change, because the rule for the cooling
            // offsets depends on the shared choice.
            UpdateThresholdsEnables();
        }

        /// <summary>
        /// Runs when the page is left. It undoes every subscription and binding made in
        /// OnBeforeShow, then writes the page state back to the item.
        /// </summary>
        protected override void OnBeforeHide()
        {
            rbCheckControlOptions.rdbNo.Checked -= rdbNo_Checked;
            rbCheckControlOptions.rdbYes.Checked -= rdbYes_Checked;

            ccfcCool1.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcCool2.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcCool3.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcHeat1.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcHeat2.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcHeat3.ckIsEnabled.Checked -= ckIsEnabled_Checked;
            ccfcCool1.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;
            ccfcCool2.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;
            ccfcCool3.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;
            ccfcHeat1.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;
            ccfcHeat2.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;
            ccfcHeat3.ckIsEnabled.Unchecked -= ckIsEnabled_Checked;

            rbSetValuesAreLinkedTogetherHeat.rdbYes.Checked -= rdbYesSetValuesAreLinkedTogetherHeat_Checked;
            rbSetValuesAreLinkedTogetherCool.rdbYes.Checked -= rdbYesSetValuesAreLinkedTogetherCool_Checked;

            ccfcCool1.spinRangeOne.EditValueChanged -= ccfcCool1_EditValueChanged;
            ccfcCool2.spinRangeOne.EditValueChanged -= ccfcCool2_EditValueChanged;
            ccfcCool3.spinRangeOne.EditValueChanged -= ccfcCool3_EditValueChanged;
            ccfcHeat1.spinRangeOne.EditValueChanged -= ccfcHeat1_EditValueChanged;
            ccfcHeat2.spinRangeOne.EditValueChanged -= ccfcHeat2_EditValueChanged;
            ccfcHeat3.spinRangeOne.EditValueChanged -= ccfcHeat3_EditValueChanged;

            // Clearing the data contexts cuts the bindings before the item's values are changed
            // below, so those changes don't flow back into the editors.
            uwpHeader.DataContext = null;
            stkHeat.DataContext = null;
            stkCool.DataContext = null;
            rbCheckControlOptions.DataContext = null;
            ccfcCool1.DataContext = ccfcCool2.DataContext = ccfcCool3.DataContext = ccfcCoolManual.DataContext = ccfcHeat1.DataContext = ccfcHeat2.DataContext = ccfcHeat3.DataContext = ccfcHeatManual.DataContext = null;
            ccfcHeat1Offset.DataContext = ccfcHeat2Offset.DataContext = ccfcHeat3Offset.DataContext = ccfcHeatManualOffset.DataContext = ccfcCool1Offset.DataContext = ccfcCool2Offset.DataContext = ccfcCool3Offset.DataContext = ccfcCoolManualOffset.DataContext = null;
            rbSetValuesAreLinkedTogetherHeat.DataContext = null;
            rbSetValuesAreLinkedTogetherCool.DataContext = null;

            // With shared setpoints, only the heating side was editable. The cooling values, the
            // cooling linking choice and the cooling limits are overwritten with their heating
            // counterparts.
            if (FIThresholdOpt.UseSharedSetpoints.CurrentValue)
            {
                FIThresholdOpt.SetValuesAreLinkedTogetherCool.CurrentValue = FIThresholdOpt.SetValuesAreLinkedTogetherHeat.CurrentValue;
                FIThresholdOpt.CoolT1.CurrentValue = FIThresholdOpt.HeatT1.CurrentValue;
                FIThresholdOpt.CoolT2.CurrentValue = FIThresholdOpt.HeatT2.CurrentValue;
                FIThresholdOpt.CoolT3.CurrentValue = FIThresholdOpt.HeatT3.CurrentValue;
                // These limits belong to the function's shared threshold object rather than to
                // FIThresholdOpt, so they are set there.
                WizardViewModel.CurrentFunction.SharedPreSetThresholds.CoolLimitLow.CurrentValue = WizardViewModel.CurrentFunction.SharedPreSetThresholds.HeatLimitLow.CurrentValue;
                WizardViewModel.CurrentFunction.SharedPreSetThresholds.CoolLimitHigh.CurrentValue = WizardViewModel.CurrentFunction.SharedPreSetThresholds.HeatLimitHigh.CurrentValue;
            }
            // The check box states are written back only here, on leaving the page. Check box
            // changes made while the page is visible don't reach the item until then.
            FIThresholdOpt.EnableHeatT2 = ccfcHeat2.ckIsEnabled.IsChecked.Value;
            FIThresholdOpt.EnableHeatT3 = ccfcHeat3.ckIsEnabled.IsChecked.Value;
            FIThresholdOpt.EnableHeatOff = ckHeatOffManual.IsChecked.Value;

            FIThresholdOpt.EnableCoolT2 = ccfcCool2.ckIsEnabled.IsChecked.Value;
            FIThresholdOpt.EnableCoolT3 = ccfcCool3.ckIsEnabled.IsChecked.Value;
            FIThresholdOpt.EnableCoolOff = ckCoolOffManual.IsChecked.Value;
        }

        /// <summary>
        /// Called on the advanced hide path; it hands all clearing of the edited item to that
        /// item's Reset.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIThresholdOpt.Reset();
        }
    }
}
