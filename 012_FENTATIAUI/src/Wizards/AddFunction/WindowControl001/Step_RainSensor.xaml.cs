/*
 * Lets the user set the start and stop raining positions of a rain sensor signal, each through a
 * spin editor paired with a label. On show, UpdateUIbyModel decodes each stored position word
 * through MovementAndTiltHelper into a movement percentage for the editor and a text for the
 * label. IsUiInitialized is held false meanwhile, so the resulting change events do not write
 * back. After that, every committed spin value goes through UpdateModelByUI, which encodes the
 * movement with a fixed tilt of -1 into a word on the model. While a value is being edited, the
 * label shows the owner function's event label for the new number instead.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Core.Wizards;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_RainSensor.xaml
    /// </summary>
    public partial class Step_RainSensor : WizardStepPage
    {
        #region Construction

        public Step_RainSensor(FunctionItemSignalRainSensor fiRainSensor, BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();

            // A null header falls back to a literal "Rain sensor" key.
            UIStepName = header ?? new BaseStringKey("Rain sensor");

            FIRainSensor = fiRainSensor;

            AddFunctionItem(FIRainSensor);

            IsCollapsable = true;
        }

        #endregion

        #region Properties (Private)

        private FunctionItemSignalRainSensor FIRainSensor { get; set; }
        
        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)IWizardViewModel;
            }
        }

        #endregion

        #region Helpers
        
        protected override void OnBeforeShow()
        {
            // Cleared first so the EditValueChanged handlers ignore the values UpdateUIbyModel
            // assigns below; otherwise the model would be rewritten from its own decoded value.
            IsUiInitialized = false;

            //set up bindings
            fentatiaHeader.DataContext = IWizardViewModel;
            fentatiaSignals.CurrentFunctionItem = FIRainSensor;
            grdLower.DataContext = FIRainSensor;
            
            // update UI
            UpdateUIbyModel(spnStartRainingPosition, FIRainSensor.StartRainingPosition, lblRangeOneState);
            UpdateUIbyModel(spnStopRainingPosition, FIRainSensor.StopRainingPosition ,lblRangeTwoState);
            
            IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            //reset bindings
            fentatiaHeader.DataContext = null;
            fentatiaSignals.CurrentFunctionItem = null;
            grdLower.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FIRainSensor.Reset();
        }

        #region Range Changing
        private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            double result = -1;
            if (!Double.TryParse(Convert.ToString(e.NewValue), out result))
                return; // invalid, ignore it
        }

        private void rangeTwo_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            double result = -1;
            if (!Double.TryParse(Convert.ToString(e.NewValue), out result))
                return; // invalid, ignore it
        }

        private void spnStartRainingPosition_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            double result = -1;
            if (!Double.TryParse(Convert.ToString(e.NewValue), out result))
                return; // invalid, ignore it

            // Convert.ToString followed by Double.TryParse drops a null or non-numeric value and
            // leaves the label unchanged; for a new value of 50 the label shows the event label
            // for 50.0. Once the value is committed and the UI is initialized, the
            // EditValueChanged handler replaces this with the movement text.
            lblRangeOneState.Content = FIRainSensor.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        private void spnStopRainingPosition_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            double result = -1;
            if (!Double.TryParse(Convert.ToString(e.NewValue), out result))
                return; // invalid, ignore it

            lblRangeTwoState.Content = FIRainSensor.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        /// <summary>
        /// Limits the editor to -1 through 100, then loads it from the model word, so the editor
        /// and label follow the stored position rather than any earlier input.
        /// </summary>
        private void UpdateUIbyModel(SpinEdit spinMovement, FENTATIA.Model.Options.OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            int MinimumPercentage = -1;
            int MaximumPercentage = 100;

            spinMovement.MinValue = MinimumPercentage;
            spinMovement.MaxValue = MaximumPercentage;

            MovementAndTiltHelper.Position tempPosition = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);

            spinMovement.Value = tempPosition.GetMovementForPercentage();
            lblToUpdate.Content = tempPosition.GetMovementAsText();
        }

        private void UpdateModelByUI(FENTATIA.Model.Options.OptionRangeValued<int> currentModel, SpinEdit spinMovement, Label lblToUpdate)
        {
            // Convert.ToInt32 rounds a fractional value to the nearest integer with ties to even,
            // so 42.5 becomes 42 and 43.5 becomes 44.
            int movement = Convert.ToInt32(spinMovement.Value);
            // Only the movement comes from the editor; the tilt part handed to the helper is
            // always -1.
            int tilt = -1;

            // word to current model
            MovementAndTiltHelper.Position tempPosition = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilt);
            currentModel.CurrentValue = tempPosition.GetPositionAsWord();
            lblToUpdate.Content = tempPosition.GetMovementAsText();
        }

        /// <summary>
        /// Starts false and becomes true only at the end of OnBeforeShow, so editor changes before
        /// then never reach the model.
        /// </summary>
        private bool IsUiInitialized = false;

        private void spnStartRainingPosition_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIRainSensor.StartRainingPosition, spnStartRainingPosition, lblRangeOneState);
            }
        }

        private void spnStopRainingPosition_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIRainSensor.StopRainingPosition, spnStopRainingPosition, lblRangeTwoState);
            }
        }
        #endregion

        #endregion
    }
}
