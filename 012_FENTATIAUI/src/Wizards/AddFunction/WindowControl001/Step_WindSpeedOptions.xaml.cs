/*
 * Wizard page that edits two wind-speed event positions of a roller blind item through two spin
 * editors. On show, MovementAndTiltHelper decodes each stored integer into a movement value for
 * the spin and a text for its label. Each later spin change encodes the value back into the item,
 * with tilt fixed at -1. IsUiInitialized stays false while the spins are filled, and the
 * editing-time handler refreshes each label with the owner function's event label as the value
 * changes.
 */
using System;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_WindSpeedOptions.xaml
    /// </summary>
    public partial class Step_WindSpeedOptions : WizardStepPage
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// False while OnBeforeShow loads the spins. The EditValueChanged handlers write to the
        /// model only once it is true, so loading never re-encodes the stored values.
        /// </summary>
        private bool IsUiInitialized;
        public Step_WindSpeedOptions(FunctionItemSignalRollerblindWindSpeed functionItemWindOpt, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();

            UIStepName = header;

            FIWindOpt = functionItemWindOpt;
            AddFunctionItem(FIWindOpt);
            this.IsCollapsable = isCollapsable;
        }

        private FunctionItemSignalRollerblindWindSpeed FIWindOpt { get; set; }

        #region INavigation
        protected override void OnBeforeShow()
        {
            this.IsUiInitialized = false;
            fentatiaHeader.DataContext = IWizardViewModel;
            grdInner.DataContext = FIWindOpt;


            UpdateUIbyModel(spnEventLowSpeedOn, FIWindOpt.EventLowSpeedOn, lblEventLowSpeedOnState);
            UpdateUIbyModel(spnEventLowSpeedOff, FIWindOpt.EventLowSpeedOff, lblEventLowSpeedOffState);
            this.IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            // A failure while unbinding is logged, and the hide goes on.
            try
            {
                fentatiaHeader.DataContext = null;
                grdInner.DataContext = null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error on unbind step Rollerblind.WindSpeedOption");
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            FIWindOpt.Reset();
        }
        #endregion

        #region SPIN EDIT CHANGING
        /// <summary>
        /// Updates a state label while the value is still being edited. A null or non-numeric new
        /// value becomes a string that does not parse, and the label is left unchanged.
        /// </summary>
        private void spn_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            SpinEdit spin = sender as SpinEdit;
            if (spin == null) return;

            double tmpValue = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out tmpValue)) return;
            if (spin == spnEventLowSpeedOn)
            {
                lblEventLowSpeedOnState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
            else if (spin == spnEventLowSpeedOff)
            {
                lblEventLowSpeedOffState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
        }
        #endregion

        #region EETHODS FOR UPDATE/SYNC UI/MODEL
        private void UpdateUIbyModel(SpinEdit spinMovement, OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            // The spin bounds are fixed at -1 and 100 on every show.
            var min = -1;
            var max = 100;
            spinMovement.MinValue = min;
            spinMovement.MaxValue = max;

            var position = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);

            spinMovement.Value = position.GetMovementForPercentage();
            lblToUpdate.Content = position.GetMovementAsText();
        }

        private void UpdateModelByUI(OptionRangeValued<int> currentModel, SpinEdit spinMovement, Label lblToUpdate)
        {
            // Convert.ToInt32 rounds a fractional spin value to the nearest integer, with halves
            // going to even: 2.5 becomes 2 and 3.5 becomes 4. Tilt is always passed as -1, so only
            // movement comes from the UI.
            int movement = Convert.ToInt32(spinMovement.Value);
            int tilt = -1;

            var position = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilt);
            currentModel.CurrentValue = position.GetPositionAsWord();
            lblToUpdate.Content = position.GetMovementAsText();
        }

        /// <summary>
        /// When both handlers are attached, EditValueChanging has already set the label to the
        /// event label, and this handler then overwrites it with the movement text.
        /// </summary>
        private void spnEventLowSpeedOn_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
                UpdateModelByUI(FIWindOpt.EventLowSpeedOn, spnEventLowSpeedOn, lblEventLowSpeedOnState);
        }

        private void spnEventLowSpeedOff_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
                UpdateModelByUI(FIWindOpt.EventLowSpeedOff, spnEventLowSpeedOff, lblEventLowSpeedOffState);
        }
        #endregion
    }
}
