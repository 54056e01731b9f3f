/*
 * A wizard step page for editing seven timeout slots, A to F and Off, where each slot pairs a time
 * span item with an autoscene dimmer item. The full constructor chains to the short one, which
 * loads the XAML and sets the step name and collapsibility, then stores all fourteen items. Only
 * the seven time span items are registered through AddFunctionItem. On each show, every slot
 * control is bound to its pair, and parts of each slot are shown or hidden from the current
 * function's motion detection and luxmeter signal counts. On hide, the header's data context is
 * cleared, and OnBeforeAdvancedHide resets all fourteen items.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Gauges;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Light004;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public partial class DelayTimeDimmerMultiple : WizardStepPage
    {
        #region Properties

        /// <summary>
        /// Time span item for each slot, set only by the full constructor. OnBeforeShow and
        /// OnBeforeAdvancedHide call members on these without null checks, so a page built with the
        /// short constructor alone must not reach them.
        /// </summary>
        private FunctionItemValuedTimeSpan FTimeSpanA { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanB { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanC { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanD { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanE { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanF { get; set; }
        private FunctionItemValuedTimeSpan FTimeSpanOff { get; set; }
        /// <summary>
        /// Dimmer items paired by letter with the time span items above. They are handed to Bind
        /// and reset in OnBeforeAdvancedHide, but are not registered with AddFunctionItem.
        /// </summary>
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerA { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerB { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerC { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerD { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerE { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerF { get; set; }
        private FunctionItemValuedAutosceneDimmer FAutosceneDimmerOff { get; set; }

        #endregion

        
        #region Constructor

        /// <summary>
        /// The chained call runs first, so InitializeComponent, the step name and IsCollapsable are
        /// already set before the items are stored. A null header still falls back to the "Timeout"
        /// key there.
        /// </summary>
        public DelayTimeDimmerMultiple(FunctionItemValuedTimeSpan fiTimeSpanA,
                                       FunctionItemValuedTimeSpan fiTimeSpanB,
                                       FunctionItemValuedTimeSpan fiTimeSpanC,
                                       FunctionItemValuedTimeSpan fiTimeSpanD,
                                       FunctionItemValuedTimeSpan fiTimeSpanE,
                                       FunctionItemValuedTimeSpan fiTimeSpanF,
                                       FunctionItemValuedTimeSpan fiTimeSpanOFF,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerA,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerB,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerC,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerD,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerE,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerF,
                                       FunctionItemValuedAutosceneDimmer fidAutosceneDimmerOff,
                                       Localization.Keys.BaseKey header,
                                       bool isCollapsable = true) : this(header, isCollapsable)
        {
            FTimeSpanA = fiTimeSpanA;
            FTimeSpanB = fiTimeSpanB;
            FTimeSpanC = fiTimeSpanC;
            FTimeSpanD = fiTimeSpanD;
            FTimeSpanE = fiTimeSpanE;
            FTimeSpanF = fiTimeSpanF;
            FTimeSpanOff = fiTimeSpanOFF;
            FAutosceneDimmerA = fidAutosceneDimmerA;
            FAutosceneDimmerB = fidAutosceneDimmerB;
            FAutosceneDimmerC = fidAutosceneDimmerC;
            FAutosceneDimmerD = fidAutosceneDimmerD;
            FAutosceneDimmerE = fidAutosceneDimmerE;
            FAutosceneDimmerF = fidAutosceneDimmerF;
            FAutosceneDimmerOff = fidAutosceneDimmerOff;

            // Only the time span half of each slot is registered here; the dimmer items are not
            // passed to AddFunctionItem.
            AddFunctionItem(FTimeSpanA);
            AddFunctionItem(FTimeSpanB);
            AddFunctionItem(FTimeSpanC);
            AddFunctionItem(FTimeSpanD);
            AddFunctionItem(FTimeSpanE);
            AddFunctionItem(FTimeSpanF);
            AddFunctionItem(FTimeSpanOff);
        }

        /// <summary>
        /// Used on its own, this constructor leaves all fourteen item properties null.
        /// </summary>
        public DelayTimeDimmerMultiple(Localization.Keys.BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            // Passing null yields a new BaseStringKey("Timeout"); a non-null header is used as
            // given.
            UIStepName = header ?? new Localization.Keys.BaseStringKey("Timeout");
            IsCollapsable = isCollapsable;
        }


        /// <summary>
        /// Resets both halves of every slot, the seven time spans and the seven dimmers, not just
        /// the registered time span items.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FTimeSpanA.Reset();
            FTimeSpanB.Reset();
            FTimeSpanC.Reset();
            FTimeSpanD.Reset();
            FTimeSpanE.Reset();
            FTimeSpanF.Reset();
            FTimeSpanOff.Reset();
            FAutosceneDimmerA.Reset();
            FAutosceneDimmerB.Reset();
            FAutosceneDimmerC.Reset();
            FAutosceneDimmerD.Reset();
            FAutosceneDimmerE.Reset();
            FAutosceneDimmerF.Reset();
            FAutosceneDimmerOff.Reset();
        }


        #endregion

        #region Events

        /// <summary>
        /// The header gets the wizard view model, and each slot control gets its own time span and
        /// dimmer pair plus two slot-specific strings. Visibility setup runs last, after every slot
        /// is bound.
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpTimespanA.Bind(FTimeSpanA, FAutosceneDimmerA, "AAA1", "AAA2");
            uwpTimespanB.Bind(FTimeSpanB, FAutosceneDimmerB, "BBB1", "BBB2");
            uwpTimespanC.Bind(FTimeSpanC, FAutosceneDimmerC, "CCC1", "CCC2");
            uwpTimespanD.Bind(FTimeSpanD, FAutosceneDimmerD, "DDD1", "DDD2");
            uwpTimespanE.Bind(FTimeSpanE, FAutosceneDimmerE, "EEE1", "EEE2");
            uwpTimespanF.Bind(FTimeSpanF, FAutosceneDimmerF, "FFF1", "FFF2");
            uwpTimespanOff.Bind(FTimeSpanOff, FAutosceneDimmerOff, "OOO1", "OOO2");
            // Runs on every show, so a change in the function's motion or lux signals between
            // shows is reflected the next time the page appears.
            SetupButtonsRelativeByPirAndLuxSignals();
        }

        /// <summary>
        /// Off uses the TimeoutOFF label; the other six map letter for letter.
        /// </summary>
        protected override void OnLocalizePage()
        {
            dxTimeoutA.Header = Common.UILabels.TimeoutA.Localize();
            dxTimeoutB.Header = Common.UILabels.TimeoutB.Localize();
            dxTimeoutC.Header = Common.UILabels.TimeoutC.Localize();
            dxTimeoutD.Header = Common.UILabels.TimeoutD.Localize();
            dxTimeoutE.Header = Common.UILabels.TimeoutE.Localize();
            dxTimeoutF.Header = Common.UILabels.TimeoutF.Localize();
            dxTimeoutOff.Header = Common.UILabels.TimeoutOFF.Localize();
        }


        /// <summary>
        /// Does nothing unless the wizard view model is an FnViewModel; in that case every control
        /// keeps whatever visibility it already had.
        /// </summary>
        private void SetupButtonsRelativeByPirAndLuxSignals()
        {
            // Button visibilities for PIR

            if (IWizardViewModel is FnViewModel fnViewModel)
            {
                // With at least one consumed motion detection signal, each slot's
                // startTimeoutPirOn is Visible; with zero it is Hidden, which keeps its layout
                // space.
                if (fnViewModel.CurrentFunction.MotionDetection.ConsumedSignalsCount() > 0)
                {
                    uwpTimespanOff.startTimeoutPirOn.Visibility =
                    uwpTimespanOff.startTimeoutPirOn.Visibility =
                    uwpTimespanA.startTimeoutPirOn.Visibility =
                    uwpTimespanA.startTimeoutPirOn.Visibility =
                    uwpTimespanB.startTimeoutPirOn.Visibility =
                    uwpTimespanB.startTimeoutPirOn.Visibility =
                    uwpTimespanC.startTimeoutPirOn.Visibility =
                    uwpTimespanC.startTimeoutPirOn.Visibility =
                    uwpTimespanD.startTimeoutPirOn.Visibility =
                    uwpTimespanD.startTimeoutPirOn.Visibility =
                    uwpTimespanE.startTimeoutPirOn.Visibility =
                    uwpTimespanE.startTimeoutPirOn.Visibility =
                    uwpTimespanF.startTimeoutPirOn.Visibility =
                    uwpTimespanF.startTimeoutPirOn.Visibility = Visibility.Visible; }

                else
                { 
                    uwpTimespanOff.startTimeoutPirOn.Visibility =
                    uwpTimespanOff.startTimeoutPirOn.Visibility =
                    uwpTimespanA.startTimeoutPirOn.Visibility =
                    uwpTimespanA.startTimeoutPirOn.Visibility =
                    uwpTimespanB.startTimeoutPirOn.Visibility =
                    uwpTimespanB.startTimeoutPirOn.Visibility =
                    uwpTimespanC.startTimeoutPirOn.Visibility =
                    uwpTimespanC.startTimeoutPirOn.Visibility =
                    uwpTimespanD.startTimeoutPirOn.Visibility =
                    uwpTimespanD.startTimeoutPirOn.Visibility =
                    uwpTimespanE.startTimeoutPirOn.Visibility =
                    uwpTimespanE.startTimeoutPirOn.Visibility =
                    uwpTimespanF.startTimeoutPirOn.Visibility =
                    uwpTimespanF.startTimeoutPirOn.Visibility = Visibility.Hidden; 
                }

                //-----------------------------------------------------
                // Visibility of GroupBox dayCondition for Lux

                if (fnViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0) 
                {
                    uwpTimespanOff.gBoxDayCondition.Visibility =
                    uwpTimespanA.gBoxDayCondition.Visibility =
                    uwpTimespanB.gBoxDayCondition.Visibility =
                    uwpTimespanC.gBoxDayCondition.Visibility =
                    uwpTimespanD.gBoxDayCondition.Visibility =
                    uwpTimespanE.gBoxDayCondition.Visibility =
                    uwpTimespanF.gBoxDayCondition.Visibility = Visibility.Visible; }
                else
                {
                    uwpTimespanOff.gBoxDayCondition.Visibility =
                    uwpTimespanA.gBoxDayCondition.Visibility =
                    uwpTimespanB.gBoxDayCondition.Visibility =
                    uwpTimespanC.gBoxDayCondition.Visibility =
                    uwpTimespanD.gBoxDayCondition.Visibility =
                    uwpTimespanE.gBoxDayCondition.Visibility =
                    uwpTimespanF.gBoxDayCondition.Visibility = Visibility.Collapsed; 
                }
            }
        }

        /// <summary>
        /// Only the header's data context is cleared, and only the A slot control gets Done. The
        /// other slot bindings made in OnBeforeShow are not undone here.
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpTimespanA.Done();
        }

        #endregion
    }
}
