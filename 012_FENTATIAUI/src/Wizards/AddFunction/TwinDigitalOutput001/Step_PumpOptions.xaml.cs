/*
 * Wizard page for the work-hour options of a FunctionItemTwinAnDigOutputOption, where the user
 * chooses the unit (Minute or Hour100) in a combo and enters a limit in a spin editor.
 * OnBeforeShow turns the item's Hour100 flag into a combo selection and loads the limit. The
 * SelectionChanged handler relabels the spin editor and clamps it to that unit's maximum.
 * OnBeforeHide writes flags, maximums, units and names onto both the limit and counter items,
 * stores the limit, and unbinds the page. The item is registered in the constructor and reset by
 * OnBeforeAdvancedHide.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutput001
{
    /// <summary>
    ///     Interaction logic for Step_PumpOptions.xaml
    /// </summary>
    public partial class Step_PumpOptions : WizardStepPage
    {
        #region Constructor

        public enum WorkHourSetting
        {
            Minute,
            Hour60,
            Hour100
        }

        /// <summary>
        /// Combo items keyed by setting; the casts of SelectedValue to WorkHourSetting below rely
        /// on the combo reporting the dictionary key as its value.
        /// </summary>
        public Dictionary<WorkHourSetting, string> _dicWorkHourSetting;

        public Step_PumpOptions(FunctionItemTwinAnDigOutputOption fiTwinAnDigOutputOptions, BaseKey header):base()
        {
            InitializeComponent();
            UIStepName = header;

            // Only Minute and Hour100 are added, so these two are the only choices the combo
            // offers; captions are localized once, at construction.
            _dicWorkHourSetting = new Dictionary<WorkHourSetting, string>();
            _dicWorkHourSetting.Add(WorkHourSetting.Minute, ModelLabels.Minute.Localize());
            _dicWorkHourSetting.Add(WorkHourSetting.Hour100, ModelLabels.Hour100.Localize());

            FITwinAnDigOutputOptions = fiTwinAnDigOutputOptions;
            AddFunctionItem(FITwinAnDigOutputOptions);
        }

        #endregion

        #region Properties

        private FunctionItemTwinAnDigOutputOption FITwinAnDigOutputOptions { get; set; }

        #endregion

        #region Additional events

        protected override void OnLocalizePage()
        {
            lblWorkHourSettings.Content = UILabels.WorkHourSettings.Localize();
        }

        public override void OnBeforeAdvancedHide()
        {
            // Hiding the advanced view resets the whole options item.
            FITwinAnDigOutputOptions.Reset();
        }

        /// <summary>
        /// Shows the item's unit and limit; OnBeforeHide writes them back.
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            grdContent.DataContext = FITwinAnDigOutputOptions;
            cmbWorkHourSetting.ItemsSource = _dicWorkHourSetting;
            // Any state other than Hour100 being true shows as Minute. Setting the selection can
            // raise SelectionChanged, which sets the label and spin maximum before the limit is
            // loaded on the next line.
            cmbWorkHourSetting.SelectedValue = FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue ? WorkHourSetting.Hour100 : WorkHourSetting.Minute;
            spinWorkHourLimit.Value = (decimal)FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue;
        }

        protected override void OnBeforeHide()
        {
            // Each recognized selection leaves exactly one of the three flags true. The limit and
            // counter both get the same maximum, unit and suffix: Minute allows up to 50,000,000
            // and Hour100 up to 1,000,000. With no selection, neither branch runs.
            if (cmbWorkHourSetting.SelectedValue != null &&
                (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Minute)
            {
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = false;

                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 50000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = FENTATIA.Common.MeasureUnits.Minute;
                // Chained assignment: Name gets the localized text plus " (min)", and DisplayName
                // is set to that same string.
                FITwinAnDigOutputOptions.WorkHourLimit.DisplayName =
                    FITwinAnDigOutputOptions.WorkHourLimit.Name = $"{UILabels.WorkHoursLimit.Localize()} (min)";

                FITwinAnDigOutputOptions.WorkHourCounter.MaxValue = 50000000;
                FITwinAnDigOutputOptions.WorkHourCounter.MeasureUnit = FENTATIA.Common.MeasureUnits.Minute;
                FITwinAnDigOutputOptions.WorkHourCounter.DisplayName =
                    FITwinAnDigOutputOptions.WorkHourCounter.Name = $"{UILabels.WorkHourCounter.Localize()} (min)";
            }
            else if (cmbWorkHourSetting.SelectedValue != null &&
                     (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;

                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 1000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = FENTATIA.Common.MeasureUnits.Hour100;
                FITwinAnDigOutputOptions.WorkHourLimit.DisplayName =
                    FITwinAnDigOutputOptions.WorkHourLimit.Name = $"{UILabels.WorkHoursLimit.Localize()} (h)";

                FITwinAnDigOutputOptions.WorkHourCounter.MaxValue = 1000000;
                FITwinAnDigOutputOptions.WorkHourCounter.MeasureUnit = FENTATIA.Common.MeasureUnits.Hour100;
                FITwinAnDigOutputOptions.WorkHourCounter.DisplayName =
                    FITwinAnDigOutputOptions.WorkHourCounter.Name = $"{UILabels.WorkHourCounter.Localize()} (h)";
            }

            // Runs for every selection, including none; the spin value is converted to double
            // after the unit fields have been updated.
            FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue = (double)spinWorkHourLimit.Value;
            uwpHeader.DataContext = null;
            grdContent.DataContext = null;

            // ItemsSource is cleared only after the selection has been read above. If this raises
            // SelectionChanged, the null value matches neither branch and nothing changes.
            cmbWorkHourSetting.ItemsSource = null;
        }

        /// <summary>
        /// Cast ViewModel to Wizard step class
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        #endregion

        /// <summary>
        /// Keeps the spin editor in line with the chosen unit. It updates the label, lowers any
        /// value above the new maximum, then applies that maximum. For example, switching to
        /// Hour100 with 3,000,000 entered sets the value to 1,000,000. Only the chosen flag is set
        /// true here; the other flags are cleared in OnBeforeHide.
        /// </summary>
        private void cmbWorkHourSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // These limits match the maximums written in OnBeforeHide.
            int workHourValueMinute = 50000000;
            int workHourValueHour100 = 1000000;

            if (cmbWorkHourSetting.SelectedValue != null &&
                 (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Minute)
            {
                lblWorkHourLimit.Content = $"{UILabels.WorkHoursLimit.Localize()} (min)";

                // The value is lowered before MaxValue is set, so the editor never holds a value
                // above its new maximum.
                if (spinWorkHourLimit.Value > 50000000)
                {
                    spinWorkHourLimit.Value = 50000000;
                }

                spinWorkHourLimit.MaxValue = workHourValueMinute;

                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
            }
            else if (cmbWorkHourSetting.SelectedValue != null &&
                       (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                lblWorkHourLimit.Content = $"{UILabels.WorkHoursLimit.Localize()} (h)";

                if (spinWorkHourLimit.Value > 1000000)
                {
                    spinWorkHourLimit.Value = 1000000;
                }

                spinWorkHourLimit.MaxValue = workHourValueHour100;

                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;
            }
        }
    }
}
