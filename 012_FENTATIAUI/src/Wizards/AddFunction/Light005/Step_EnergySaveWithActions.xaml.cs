/*
 * A wizard step page for a dimmer's time-span function item. On show it binds the header to the
 * wizard view model, the all-day action label and spin edit to the item's ActionOnAllDayTime, and
 * the picker to its DelayTimeSpan. Hiding detaches only the label and the spin edit, and the
 * advanced hide resets the item. When the spin value changes, a separate state label shows the
 * owning function's event label for that number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    public partial class Step_EnergySaveWithActions : WizardStepPage
    {
        #region Constructors
        public Step_EnergySaveWithActions(FunctionItemValuedTimeSpanForDimmer funItem, BaseKey header)
        {
            InitializeComponent();
            UIStepName = header;
            FiTimeSpan = funItem;
            IsCollapsable = true;
            LabelGenerator = funItem.OwnerFunction.StateLabel;
            AddFunctionItem(FiTimeSpan);
            IsCollapsable = true;
        }

        #endregion


        #region Properties
        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
        private FunctionItemValuedTimeSpanForDimmer FiTimeSpan { get; set; }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        #endregion


        #region Methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = WizardViewModel;
            lblActionOnAllDayTime.DataContext = FiTimeSpan.ActionOnAllDayTime;
            spnActionOnAllDayTime.DataContext = FiTimeSpan.ActionOnAllDayTime;
            uwpTsPicker.Bind(FiTimeSpan.DelayTimeSpan);
        }

        protected override void OnBeforeHide()
        {
            // The header and the picker keep their bindings while the page is hidden, and the next
            // show binds them again.
            lblActionOnAllDayTime.DataContext = null;
            spnActionOnAllDayTime.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FiTimeSpan.Reset();
        }

        #endregion

        #region Events
        private void SpnActionOnAllDayTime_OnEditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;
            if (!double.TryParse(System.Convert.ToString(e.NewValue), out _))
                return;
            lblActionOnAllDayTimeState.Content =
                FiTimeSpan.OwnerFunction.StateLabel.GetEventLabel(System.Convert.ToDouble(e.NewValue));
        }

        #endregion
    }
}
