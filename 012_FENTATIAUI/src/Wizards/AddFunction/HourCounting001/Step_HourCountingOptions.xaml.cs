/*
 * Wizard step that lets the user choose whether an hour-counting output's work-hour limit is
 * counted in minutes or in hundredths of an hour, and edit that limit. OnBeforeShow reads the
 * function item's unit flags to pick the spin box's label suffix, range and combo selection. The
 * selection-changed handler clamps the value and range when the unit switches. OnBeforeHide writes
 * the chosen flags, range, unit and limit back to the item and passes the unit to the wizard's
 * current function. OnBeforeHide reads the combo selection that OnBeforeShow set up, then clears
 * the combo's items.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Extensions;
using LocalizationExtensions_UI = FENTATIA.UI.Extensions.LocalizationExtensions;
using LocalizationExtensions_Model = FENTATIA.Model.Extensions.LocalizationExtensions;
using UILabels = FENTATIA.UI.Common.UILabels;

using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddFunction.HourCounting001
{
    public partial class Step_HourCountingOptions
    {
        /// <summary>
        /// Maps each unit offered in the combo box to its display text; Hour60 has no entry, so it
        /// can never be picked. The texts are localized once, here in the constructor, not again
        /// when the language changes.
        /// </summary>
        public Dictionary<WorkHourSetting, string> _dicWorkHourSetting;

        #region Constructors
        public Step_HourCountingOptions(FunctionItemTwinAnDigOutputOption fiHourCountingOption, BaseKey header)
        {
            InitializeComponent();
            UIStepName = header;

            _dicWorkHourSetting = new Dictionary<WorkHourSetting, string>
                                  {
                                      {
                                          WorkHourSetting.Minute, 
                                          FENTATIA.Model.Extensions.LocalizationExtensions.Localize(ModelLabels.Minutes)
                                      },
                                      {
                                          WorkHourSetting.Hour100,
                                          FENTATIA.Model.Extensions.LocalizationExtensions.Localize(ModelLabels.Hours100)
                                      }
                                  };
            // The item is kept in the property before being registered, so the base step and this
            // step's hooks work on the same instance.
            FITwinAnDigOutputOptions = fiHourCountingOption;
            AddFunctionItem(FITwinAnDigOutputOptions);
        }
        #endregion

        #region Properties
        private FunctionItemTwinAnDigOutputOption FITwinAnDigOutputOptions { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// This will make the labels be localized when culture changes.
        /// IMPORTANT: This function IS NOT optional. It is called once everytime the language is changed.
        /// </summary>
        protected override void OnLocalizePage()
        {
            lblWorkHourSettings.Content = UILabels.WorkHourSettings.Localize();    
        }

        /// <summary>
        /// Puts the function item back to its defaults when the advanced part of the step is
        /// hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FITwinAnDigOutputOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            // Spin box upper bounds per unit: 50,000,000 when counting minutes, 1,000,000 when
            // counting hundredths of an hour. OnBeforeHide and the selection handler repeat these
            // numbers, so all three places must change together.
            const Int32 maxValueMinute = 50000000;
            const Int32 maxValueHourMinute = 1000000;

            var runningOutMinutesInput = FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue;

            // Only the Minute flag is tested, so any other state, Hour60 included, gets the "(h)"
            // suffix and the 1,000,000 bound.
            if (runningOutMinutesInput == true)
            {
                lblWorkHourLimit.Content = UILabels.WorkHoursLimit.Localize() + " (min)";
                spinWorkHourLimit.Value = (decimal)FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue;
                spinWorkHourLimit.MinValue = 0;
                spinWorkHourLimit.MaxValue = maxValueMinute;
            }
            else
            {
                lblWorkHourLimit.Content = UILabels.WorkHoursLimit.Localize() + " (h)";
                spinWorkHourLimit.Value = (decimal)FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue;
                spinWorkHourLimit.MinValue = 0;
                spinWorkHourLimit.MaxValue = maxValueHourMinute;
            }

            // Bindings are attached on every show and detached in OnBeforeHide, so the step holds
            // the item only while visible.
            uwpHeader.DataContext = IWizardViewModel;
            grdContent.DataContext = FITwinAnDigOutputOptions;

            cmbWorkHourSetting.SelectedValuePath = "Key";
            cmbWorkHourSetting.DisplayMemberPath = "Value";
            cmbWorkHourSetting.ItemsSource = _dicWorkHourSetting;

            // If neither the Minute nor the Hour100 flag is set, the combo has no selection, and
            // OnBeforeHide then leaves the flags as they were.
            if (FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue == true)
            {
                cmbWorkHourSetting.SelectedValue = WorkHourSetting.Minute;
            }
            else if (FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue == true)
            {
                cmbWorkHourSetting.SelectedValue = WorkHourSetting.Hour100;
            }
        }

        protected override void OnBeforeHide()
        {
            // Comparing with 0 matches WorkHourSetting.Minute, the enum's first member. Each
            // branch makes exactly one of the three flags true and aligns the model's maximum and
            // measure unit with it.
            if (cmbWorkHourSetting.SelectedValue != null && 
                (WorkHourSetting)cmbWorkHourSetting.SelectedValue == 0)
            {
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = false;

                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 50000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = MeasureUnits.Minutes;
            }
            else if (cmbWorkHourSetting.SelectedValue != null && 
                (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;

                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 1000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = MeasureUnits.Hours100;
            }

            // This runs whatever the selection, so with none the limit is still saved under the
            // previous unit. The bindings and items are cleared afterwards, and the wizard's
            // current function then takes the limit's unit.
            FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue = (double)spinWorkHourLimit.Value;
            uwpHeader.DataContext = null;
            grdContent.DataContext = null;
            cmbWorkHourSetting.ItemsSource = null;
            WizardViewModel.CurrentFunction.UpdateFunctionMeasureUnit(FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit);
        }

        #endregion

        /// <summary>
        /// Members take the default values Minute = 0, Hour60 = 1 and Hour100 = 2; the code above
        /// relies on Minute being 0.
        /// </summary>
        public enum WorkHourSetting
        {
            Minute,
            Hour60,
            Hour100,
        }

        /// <summary>
        /// Casts the base view model; throws InvalidCastException if the step was given a view
        /// model of another type.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }

        /// <summary>
        /// When the unit switches, the value is clamped before the maximum is lowered; for example
        /// 3,000,000 entered as minutes becomes 1,000,000 after switching to Hour100. Only the
        /// chosen flag is set true here; the other flags are set false in OnBeforeHide.
        /// </summary>
        private void cmbWorkHourSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            const Int32 maxValueMinute = 50000000;
            const Int32 maxValueHourHundred = 1000000;

            // Minute selected
            if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == 0)
            {
                lblWorkHourLimit.Content = FENTATIA.Model.Extensions.LocalizationExtensions.Localize(ModelLabels.Minutes);

                if (spinWorkHourLimit.Value > maxValueMinute)
                {
                    spinWorkHourLimit.Value = maxValueMinute;
                }
                spinWorkHourLimit.MaxValue = maxValueMinute;
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
            }
            // Hour100 selected
            else if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                lblWorkHourLimit.Content = FENTATIA.Model.Extensions.LocalizationExtensions.Localize(ModelLabels.HoursLimit100);

                if (spinWorkHourLimit.Value > maxValueHourHundred)
                {
                    spinWorkHourLimit.Value = maxValueHourHundred;
                }
                spinWorkHourLimit.MaxValue = maxValueHourHundred;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;
            }            
        }
    }
}
