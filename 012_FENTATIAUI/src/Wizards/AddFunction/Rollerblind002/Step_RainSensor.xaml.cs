/*
 * Wizard page for the roller blind rain sensor. It shows a signal control for the sensor item and
 * two spin editors for the blind positions used when rain starts and when it stops. OnBeforeShow
 * binds the controls and loads each stored position into its spin editor and label through
 * UpdateUIbyModel. After that, each committed spin change is written back through UpdateModelByUI,
 * and the IsUiInitialized flag keeps these two directions apart.
 */
#region Using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;

#endregion

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    /// <summary>
    /// Interaction logic for Step_RainSensor.xaml
    /// </summary>
    public partial class Step_RainSensor : WizardStepPage
    {
        #region Fields
        /// <summary>
        /// This flag is false while OnBeforeShow loads values into the spin editors. The
        /// EditValueChanged handlers write to the model only when it is true.
        /// </summary>
        private bool IsUiInitialized;
        private FunctionItemSignalRainSensor FIRainSensor { get; set; }
        #endregion

        #region Cnst
        /// <summary>
        /// constructor
        /// </summary>
        public Step_RainSensor(FunctionItemSignalRainSensor fiRainSensor, BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();

            // When no header key is passed, the step is named by a literal string key.
            UIStepName = header ?? new BaseStringKey("Rain sensor");
            FIRainSensor = fiRainSensor;


            AddFunctionItem(FIRainSensor);
            IsCollapsable = true;
        }
        #endregion

        
        #region Properties

        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        #endregion

        protected override void OnBeforeShow()
        {
            // The flag is cleared first because setting the spin values below can raise
            // EditValueChanged, and those changes must not be written back to the model as user
            // edits.
            IsUiInitialized = false;
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FIRainSensor;

            grdLower.DataContext = FIRainSensor;

            UpdateUIbyModel(spnStartRainingPosition, FIRainSensor.StartRainingPosition, lblRangeOneState);
            UpdateUIbyModel(spnStopRainingPosition, FIRainSensor.StopRainingPosition, lblRangeTwoState);
            IsUiInitialized = true;

        }

        protected override void OnBeforeHide()
        {

            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;

            grdLower.DataContext = null;

        }

        public override void OnBeforeAdvancedHide()
        {
            FIRainSensor.Reset();
        }

        private void rangeOne_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
        {
            var spnValue = sender as DevExpress.Xpf.Editors.SpinEdit;
            if (spnValue == null) return;

            double enteredValue = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out enteredValue)) return;
        }

        private void rangeTwo_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
        {
            var spnValue = sender as DevExpress.Xpf.Editors.SpinEdit;
            if (spnValue == null) return;

            double enteredValue = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out enteredValue)) return;
        }

        /// <summary>
        /// While a value is being typed, the label shows the owner function's event label for it. A
        /// sender that is not a SpinEdit, or a value that does not parse as a double, leaves the
        /// label unchanged; typing 30, for example, shows the label for 30.0.
        /// </summary>
        private void spnStartRainingPosition_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
        {
            var spnValue = sender as DevExpress.Xpf.Editors.SpinEdit;
            if (spnValue == null)
            {
                return;
            }

            double result = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out result))
            {
                return;
            }

            lblRangeOneState.Content = FIRainSensor.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        private void spnStopRainingPosition_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
        {
            var spnValue = sender as DevExpress.Xpf.Editors.SpinEdit;
            if (spnValue == null)
            {
                return;
            }

            double result = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out result))
            {
                return;
            }

            lblRangeTwoState.Content = FIRainSensor.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }




        /// <summary>
        /// Limits the editor to the range -1 through 100, then decodes the stored word into a
        /// position with MovementAndTiltHelper. The editor then shows that position's movement
        /// percentage and the label its movement text.
        /// </summary>
        private void UpdateUIbyModel(DevExpress.Xpf.Editors.SpinEdit spinMovement, OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            int tiltMinValue = -1;
            int tiltMaxValue = 100;

            spinMovement.MinValue = tiltMinValue;
            spinMovement.MaxValue = tiltMaxValue;

            var position = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);
            spinMovement.Value = position.GetMovementForPercentage();
            lblToUpdate.Content = position.GetMovementAsText();

        }

        /// <summary>
        /// Does the reverse of UpdateUIbyModel. Convert.ToInt32 rounds the editor value to an int,
        /// so 42.7 becomes 43 and 42.5 becomes 42. The result is paired with a fixed tilt of -1,
        /// encoded as a word and stored in the option. The label then gets the movement text,
        /// replacing any event label set while typing.
        /// </summary>
        private void UpdateModelByUI(OptionRangeValued<int> currentModel, DevExpress.Xpf.Editors.SpinEdit spinMovement, Label lblToUpdate)
        {
            int movementValue = Convert.ToInt32(spinMovement.Value);
            int tiltValue = -1;

            var position = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movementValue, tiltValue);

            currentModel.CurrentValue = position.GetPositionAsWord();
            lblToUpdate.Content = position.GetMovementAsText();
        }


        /// <summary>
        /// A changed start value reaches the model only after OnBeforeShow has finished loading.
        /// </summary>
        private void spnStartRainingPosition_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
                UpdateModelByUI(FIRainSensor.StartRainingPosition, spnStartRainingPosition, lblRangeOneState);
        }

        private void spnStopRainingPosition_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
                UpdateModelByUI(FIRainSensor.StopRainingPosition, spnStopRainingPosition, lblRangeTwoState);
        }

    }
}
