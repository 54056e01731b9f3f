/*
 * A wizard page that edits one fan-output function item: the constructor hands the item to the
 * base page, and the show and hide hooks attach and detach it and the wizard view model as data
 * contexts.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    public partial class FanOutput : WizardStepPage
    {
        public FanOutput(FunctionItemTemperatureFanOutput functionItemThresholds, Localization.Keys.BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIThresholds = functionItemThresholds;
            IsCollapsable = isCollapsable;
            AvailableSelections = new Dictionary<int, string>();

            // The item is passed to the base page's AddFunctionItem, and OnBeforeAdvancedHide
            // later calls Reset on this same instance.
            AddFunctionItem(FIThresholds);
        }

        private Dictionary<int, string> AvailableSelections { get; set; }
        private FunctionItemTemperatureFanOutput FIThresholds { get; set; }

        public override void OnBeforeAdvancedHide()
        {
            FIThresholds.Reset();
        }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            grdMain.DataContext = FIThresholds;
        }

        protected override void OnBeforeHide()
        {
            // Both contexts are cleared on hide, and OnBeforeShow sets them again on the next
            // show.
            uwpHeader.DataContext = null;
            grdMain.DataContext = null;
        }
    }
}
