/*
 * Wizard page for the Light014 motion detectors. OnBeforeShow hands the motion item to the signal
 * control and binds the PIR grid and both radio buttons to it. It binds each scenario's editors to
 * that item's Scenario1 or Scenario2 object. OnBeforeHide clears the control's item and the grid,
 * radio-button and spin-editor contexts. The page is collapsable and resets the item when the
 * advanced part is hidden.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using NLog;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light014
{
    /// <summary>
    /// Interaction logic for Step_Motion.xaml
    /// </summary>
    public partial class Step_Motion : WizardStepPage
    {
        #region Contructors

        public Step_Motion(FunctionItemSignalMotionDetectionCompatibility fiMotion, BaseKey header = null)
        {
            InitializeComponent();

            // A null header falls back to a fixed string key.
            UIStepName = header ?? new BaseStringKey("Motion detectors");

            FIMotion = fiMotion;
            AddFunctionItem(FIMotion);

            IsCollapsable = true;
        }
        #endregion

        #region Properties

        private FunctionItemSignalMotionDetectionCompatibility FIMotion { get; set; }
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method executed before the page is shown to the user 
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FIMotion;
            grdAllowPir.DataContext = FIMotion;

            // The scenario editors bind to the scenario objects, not to the item itself.
            txtScenario1.DataContext = spnScenario1.DataContext = FIMotion.Scenario1;
            txtScenario2.DataContext = spnScenario2.DataContext = FIMotion.Scenario2;

            rbAllowPirToSwithOn.DataContext = FIMotion;
            rbUseAutoScenarios.DataContext = FIMotion;
        }

        /// <summary>
        /// Method executed before the page is hidden for the user 
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            grdAllowPir.DataContext = null;

            lblScenario1.DataContext = spnScenario1.DataContext = null;
            lblScenario2.DataContext = spnScenario2.DataContext = null;

            rbAllowPirToSwithOn.DataContext = null;
            rbUseAutoScenarios.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only this hook resets the motion item; a normal hide just detaches it.
            FIMotion.Reset();
        }

        #endregion

        #region Code Behind

        /// <summary>
        /// Sets Handled on every key-down in the scenario spin editors, so handlers further along
        /// the route that don't ask for handled events never see the key.
        /// </summary>
        private void spnScenario_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
