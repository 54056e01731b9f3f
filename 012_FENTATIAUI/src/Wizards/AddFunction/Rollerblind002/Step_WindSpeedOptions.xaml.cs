/*
 * Wizard page for the roller blind wind speed options, with two spin editors for the low-speed on
 * and off events. OnBeforeShow binds the header and the inner grid, then loads each stored event
 * position into its editor and label. After that, each committed edit is written back to the
 * model. The IsUiInitialized flag keeps the initial loading from being treated as user edits.
 */
#region Using

using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core.Wizards;

#endregion

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    /// <summary>
    /// Interaction logic for Step_WindSpeedOptions.xaml
    /// </summary>
    public partial class Step_WindSpeedOptions : WizardStepPage
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This flag is true only once OnBeforeShow has loaded both editors. Both EditValueChanged
        /// handlers check it before writing to the model.
        /// </summary>
        private bool IsUiInitialized;

        protected override void OnBeforeShow()
        {
            IsUiInitialized = false;
            uwpHeader.DataContext = IWizardViewModel;
            grdInner.DataContext = FIWindOpt;

            UpdateUIbyModel(spnEventLowSpeedOn, FIWindOpt.EventLowSpeedOn, lblEventLowSpeedOnState);
            UpdateUIbyModel(spnEventLowSpeedOff, FIWindOpt.EventLowSpeedOff, lblEventLowSpeedOffState);

            IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            // If clearing the data contexts throws, the exception is logged and swallowed, so
            // hiding the page continues.
            try
            {
                uwpHeader.DataContext = null;
                grdInner.DataContext = null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error on unbind step Rollerblind.WindSpeedOption");
            }
        }


        public override void OnBeforeAdvancedHide()
        {
            FIWindOpt.Reset();
        }

        #region Fields

        private FunctionItemSignalRollerblindWindSpeed FIWindOpt { get; set; }

        #endregion

        #region Cnst

        /// <summary>
        /// constructor
        /// </summary>
        public Step_WindSpeedOptions(FunctionItemSignalRollerblindWindSpeed functionItemWindOpt, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();

            UIStepName = header;
            FIWindOpt = functionItemWindOpt;

            AddFunctionItem(FIWindOpt);

            IsCollapsable = isCollapsable;
        }

        #endregion


        #region Methods

     

        /// <summary>
        /// One handler serves both editors and picks the label by comparing the sender with each
        /// editor. While typing, that label shows the owner function's event label for the parsed
        /// value. Input that does not parse, or a sender that is not a SpinEdit, changes nothing.
        /// </summary>
        private void spn_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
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

            if ((spnValue == spnEventLowSpeedOn))
            {
                lblEventLowSpeedOnState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
            else if ((spnValue == spnEventLowSpeedOff))
            {
                lblEventLowSpeedOffState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }

        }

        /// <summary>
        /// Sets the editor range to -1 through 100, then decodes the stored word with
        /// MovementAndTiltHelper. The editor shows the position's movement percentage and the label
        /// shows its movement text.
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
        /// Rounds the editor value with Convert.ToInt32, so 12.5 becomes 12 and 12.6 becomes 13.
        /// The result is paired with a fixed tilt of -1 and the encoded word is stored in the
        /// option. The label is then refreshed with the movement text.
        /// </summary>
        private void UpdateModelByUI(OptionRangeValued<int> currentModel, DevExpress.Xpf.Editors.SpinEdit spinMovement, Label lblToUpdate)
        {
            int movementValue = Convert.ToInt32(spinMovement.Value);
            int tiltValue = -1;

            var position = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movementValue, tiltValue);

            currentModel.CurrentValue = position.GetPositionAsWord();
            lblToUpdate.Content = position.GetMovementAsText();
        }


        private void spnEventLowSpeedOn_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
                UpdateModelByUI(FIWindOpt.EventLowSpeedOn, spnEventLowSpeedOn, lblEventLowSpeedOnState);
        }

        private void spnEventLowSpeedOff_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
                UpdateModelByUI(FIWindOpt.EventLowSpeedOff, spnEventLowSpeedOff, lblEventLowSpeedOffState);
        }

        #endregion
    }
}
