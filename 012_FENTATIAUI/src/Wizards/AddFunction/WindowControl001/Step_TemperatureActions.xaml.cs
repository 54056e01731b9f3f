/*
 * Edits the high and low temperature actions of a temperature signal, each through a spin editor
 * and a state label. OnBeforeShow binds the header and inner grid. With IsUiInitialized false, it
 * decodes each stored action word through MovementAndTiltHelper into a movement percentage and
 * label text. Once initialized, each committed spin change is encoded back into a word with tilt
 * -1 by UpdateModelByUI. A single EditValueChanging handler serves both editors and picks the
 * label to update by comparing the sender with each editor.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Core.Wizards;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_TemperatureActions.xaml
    /// </summary>
    public partial class Step_TemperatureActions : WizardStepPage
    {
        #region Construction

        public Step_TemperatureActions(FunctionItemSignalTemperature functionItemWindOpt, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();

            UIStepName = header;

            FIWindOpt = functionItemWindOpt;

            AddFunctionItem(FIWindOpt);

            // Collapsing follows the caller's argument, which is true when omitted.
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties (Private)

        private FunctionItemSignalTemperature FIWindOpt { get; set; }

        private Dictionary<int, string> AvailableSelections { get; set; }

        #endregion

        #region Helpers

        protected override void OnBeforeShow()
        {
            // Held false while the editors are filled below so their EditValueChanged handlers do
            // not encode the loaded values back into the model.
            IsUiInitialized = false;

            //set up bindings
            fentatiaHeader.DataContext = IWizardViewModel;
            grdInner.DataContext = FIWindOpt;

            // update UI
            UpdateUIbyModel(spnHighTemperatureAction, FIWindOpt.HighTemperatureAction, lblHighTemperatureActionState);
            UpdateUIbyModel(spnLowTemperatureAction, FIWindOpt.LowTemperatureAction, lblLowTemperatureActionState);
            
            IsUiInitialized = true; 
        }

        protected override void OnBeforeHide()
        {
            //reset bindings
            fentatiaHeader.DataContext = null;
            grdInner.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FIWindOpt.Reset();
        }

        

        private void spn_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
           
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            double result = -1;
            // A null or non-numeric new value leaves both labels unchanged.
            if (!Double.TryParse(Convert.ToString(e.NewValue), out result))
                return; // invalid, ignore it
            // Reference comparison selects the label; a SpinEdit other than these two passes
            // parsing but changes nothing.
            if (spin == spnHighTemperatureAction)
            {
                lblHighTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
            else if (spin == spnLowTemperatureAction)
            {
                lblLowTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
        }

        private void UpdateUIbyModel(SpinEdit spinMovement, FENTATIA.Model.Options.OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            int MinimumPercentage = -1;
            int MaximumPercentage = 100;

            spinMovement.MinValue = MinimumPercentage;
            spinMovement.MaxValue = MaximumPercentage;

            // Decodes the stored int word into a position whose movement percentage fills the
            // editor, which accepts -1 through 100.
            MovementAndTiltHelper.Position tempPosition = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);

            spinMovement.Value = tempPosition.GetMovementForPercentage();
            lblToUpdate.Content = tempPosition.GetMovementAsText();
        }

        private void UpdateModelByUI(FENTATIA.Model.Options.OptionRangeValued<int> currentModel, SpinEdit spinMovement, Label lblToUpdate)
        {
            // Convert.ToInt32 rounds halves to even, so 12.5 gives 12 and 13.5 gives 14.
            int movement = Convert.ToInt32(spinMovement.Value);
            int tilt = -1;

            // word to current model
            MovementAndTiltHelper.Position tempPosition = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilt);
            // This is the only path from an editor to the model; the label is then set to the
            // movement text, replacing any event label shown while editing.
            currentModel.CurrentValue = tempPosition.GetPositionAsWord();

            lblToUpdate.Content = tempPosition.GetMovementAsText();
        }

        /// <summary>
        /// Starts false and is set true only at the end of OnBeforeShow, so the two
        /// EditValueChanged handlers write to the model only after the editors have been loaded.
        /// </summary>
        private bool IsUiInitialized = false;

        private void spnHighTemperatureAction_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.HighTemperatureAction, spnHighTemperatureAction, lblHighTemperatureActionState);
            }
        }

        private void spnLowTemperatureAction_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.LowTemperatureAction, spnLowTemperatureAction, lblLowTemperatureActionState);
            }
        }

        #endregion
    }
}
