/*
 * Backs a wizard step that edits a rollerblind luxmeter option set: a cloud filter delay and six
 * lux thresholds, each paired with a blind movement command. Each time the step is shown,
 * OnBeforeShow binds the controls to the option objects and fills the movement spinners by
 * decoding each stored command word. The spinner change handlers encode the edited movement back
 * into its command, guarded by IsUiInitialized so the initial fill is not written back. Checkbox
 * handlers keep thresholds 2 to 5 enabled as a contiguous chain, and IsStepHided stops that chain
 * logic while OnBeforeHide clears every binding.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

using FENTATIA.Model.Options;
using FENTATIA.Model.Helpers;


namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    public partial class Step_LuxThresholds : WizardStepPage
    {
        /// <summary>
        /// Set in OnBeforeHide and cleared in OnBeforeShow; while true the checkbox handlers leave
        /// the other checkboxes alone, so the unbinding done on hide cannot cascade into further
        /// changes.
        /// </summary>
        private bool IsStepHided;
        /// <summary>
        /// False while OnBeforeShow writes model values into the action spinners; the
        /// EditValueChanged handlers only write back to the model when it is true, so populating
        /// the page does not re-encode and overwrite the stored commands.
        /// </summary>
        private bool IsUiInitialized;

        private Dictionary<Int32, String> AvailableSelections { get; set; }
        private FunctionItemRollerblindLuxmeterOptions FIThresholds { get; set; }        

        public Step_LuxThresholds(FunctionItemRollerblindLuxmeterOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
            :base()
        {
            InitializeComponent();

            this.UIStepName = header;            
            this.FIThresholds = functionItemThresholds;
            this.AddFunctionItem(this.FIThresholds); // Hinzufügen sonst kann die FI nicht zurückgesetzt werden
            this.IsCollapsable = isCollapsable;
            this.AvailableSelections = new Dictionary<Int32, String>();
        }

        public override void OnBeforeAdvancedHide()
        { 
            // On the advanced hide path the threshold options are reset rather than kept, so
            // values entered on this step do not survive.
            this.FIThresholds.Reset();
        }

        protected override void OnLocalizePage()
        {
            this.lblPositionsValue.Content = UILabels.CurtainPositionFullyDown.Localize();
            this.lblPositionsFullValue.Content = UILabels.CurtainPositionFullyUp.Localize();
            this.chkEnableTh1.Content = UILabels.Threshold1Lower.Localize();
            this.chkEnableTh2.Content = UILabels.Threshold2.Localize();
            this.chkEnableTh3.Content = UILabels.Threshold3.Localize();
            this.chkEnableTh4.Content = UILabels.Threshold4.Localize();
            this.chkEnableTh5.Content = UILabels.Threshold5Higher.Localize();
        }

        protected override void OnBeforeShow()
        {
            // Both flags are cleared before any binding so the handlers below treat events raised
            // during population as non-user changes.
            this.IsUiInitialized = false;
            this.IsStepHided = false;
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // CloudFilter-Element
            this.lblCloudFilter.DataContext = this.FIThresholds.Delay;
            this.spnCloudFilter.DataContext = this.FIThresholds.Delay;

            // Indices 0 to 5 are read from both Thresholds and ThresholdsCommands, so a non-empty
            // option set must hold at least six entries in each; an empty one leaves all threshold
            // controls unbound.
            if (this.FIThresholds.Thresholds.Count > 0)
            {
                // Label, checkbox and value spinner of a row share one threshold object as
                // DataContext, so their XAML bindings all read and write the same threshold.
                this.lblluxlabel1value.DataContext = this.chkEnableTh1.DataContext = this.spinValueTh1.DataContext = this.FIThresholds.Thresholds[0];
                // The action spinner has no binding source; its value is set directly by
                // UpdateUIbyModel from the command word and written back through its
                // EditValueChanged handler.
                this.spinValueTh1Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh1Action, this.FIThresholds.ThresholdsCommands[0], this.lblValueTh1ActionTiltState);

                this.lblluxlabel2value.DataContext = this.chkEnableTh2.DataContext = this.spinValueTh2.DataContext = this.FIThresholds.Thresholds[1];
                this.spinValueTh2Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh2Action, this.FIThresholds.ThresholdsCommands[1], this.lblValueTh2ActionTiltState);

                this.lblluxlabel3value.DataContext = this.chkEnableTh3.DataContext = this.spinValueTh3.DataContext = this.FIThresholds.Thresholds[2];
                this.spinValueTh3Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh3Action, this.FIThresholds.ThresholdsCommands[2], this.lblValueTh3ActionTiltState);

                this.lblluxlabel4value.DataContext = this.chkEnableTh4.DataContext = this.spinValueTh4.DataContext = this.FIThresholds.Thresholds[3];
                this.spinValueTh4Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh4Action, this.FIThresholds.ThresholdsCommands[3], this.lblValueTh4ActionTiltState);

                this.lblluxlabel5value.DataContext = this.chkEnableTh5.DataContext = this.spinValueTh5.DataContext = this.FIThresholds.Thresholds[4];
                this.spinValueTh5Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh5Action, this.FIThresholds.ThresholdsCommands[4], this.lblValueTh5ActionTiltState);

                // The sixth threshold has no enable checkbox, so only its label and value spinner
                // are bound.
                this.lblluxlabel6value.DataContext = this.spinValueTh6.DataContext = this.FIThresholds.Thresholds[5];
                this.spinValueTh6Action.DataContext = null;
                this.UpdateUIbyModel(this.spinValueTh6Action, this.FIThresholds.ThresholdsCommands[5], this.lblValueTh6ActionTiltState);
            }

            // Set last so that only edits made after population reach UpdateModelByUI.
            this.IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            // Set before the DataContexts are cleared: unbinding can change bound IsChecked values
            // and raise Checked or Unchecked events, and this flag makes those handlers skip their
            // cascade.
            this.IsStepHided = true;

            this.uwpHeader.DataContext = null;
            // CloudFilter-Element
            this.lblCloudFilter.DataContext = null;
            this.spnCloudFilter.DataContext = null;

            // Alle DataContext auf null setzen
            this.chkEnableTh1.DataContext = this.spinValueTh1.DataContext = 
                this.chkEnableTh2.DataContext = this.spinValueTh2.DataContext =
                this.chkEnableTh3.DataContext = this.spinValueTh3.DataContext =
                this.chkEnableTh4.DataContext = this.spinValueTh4.DataContext =
                this.chkEnableTh5.DataContext = this.spinValueTh5.DataContext =
                this.spinValueTh6.DataContext = this.spinValueTh1Action.DataContext =
                this.spinValueTh2Action.DataContext = this.spinValueTh3Action.DataContext =
                this.spinValueTh4Action.DataContext = this.spinValueTh5Action.DataContext =
                this.spinValueTh6Action.DataContext = this.lblluxlabel1value.DataContext = 
                this.lblluxlabel2value.DataContext = this.lblluxlabel3value.DataContext = 
                this.lblluxlabel4value.DataContext = this.lblluxlabel5value.DataContext =
                this.lblluxlabel6value.DataContext = null;
        }

        /// <summary>
        /// Aktualisieren des Models aus der UI
        /// </summary>
        private void UpdateModelByUI(OptionRangeValued<Int32> currentModel, SpinEdit spinMovement, Label lblToUpdate)
        {
            // Convert.ToInt32 turns a fractional spin value into a whole percentage by rounding,
            // for example 42.6 becomes 43.
            int movement = System.Convert.ToInt32(spinMovement.Value);
            // Tilting is always passed as -1 here, so only the movement percentage chosen in the
            // spinner determines the encoded position.
            int tilting = -1;

            var position = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilting);
            // The model stores the position as an encoded word, the same form UpdateUIbyModel
            // decodes when the page is shown again.
            currentModel.CurrentValue = position.GetPositionAsWord();
            lblToUpdate.Content = position.GetMovementAsText();
        }

        /// <summary>
        /// Aktualisiert die UI aus dem Model 
        /// </summary>
        private void UpdateUIbyModel(SpinEdit spinMovement, OptionRangeValued<Int32> currentModel, Label lblToUpdate)
        {
            // The range is set on every show, before Value is assigned, so the decoded movement is
            // applied against -1 through 100.
            spinMovement.MinValue = -1;
            spinMovement.MaxValue = 100;

            // Reverse of UpdateModelByUI: the stored word is decoded to a position, whose movement
            // percentage fills the spinner and whose movement text fills the label.
            var position = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);
            spinMovement.Value = position.GetMovementForPercentage();
            lblToUpdate.Content = position.GetMovementAsText();
        }

        /// <summary>
        /// Spinners 1 to 6 map to ThresholdsCommands indices 0 to 5; each handler passes its own
        /// spinner and tilt-state label.
        /// </summary>
        private void OnSpinValueTh1EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[0], this.spinValueTh1Action, this.lblValueTh1ActionTiltState);
            }
        }

        private void OnSpinValueTh2EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[1], this.spinValueTh2Action, this.lblValueTh2ActionTiltState);
            }
        }

        private void OnSpinValueTh3EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[2], this.spinValueTh3Action, this.lblValueTh3ActionTiltState);
            }
        }

        private void OnSpinValueTh4EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[3], this.spinValueTh4Action, this.lblValueTh4ActionTiltState);
            }
        }
        private void OnSpinValueTh5EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[4], this.spinValueTh5Action, this.lblValueTh5ActionTiltState);
            }
        }

        private void OnSpinValueTh6EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.IsUiInitialized)
            {
                UpdateModelByUI(this.FIThresholds.ThresholdsCommands[5], this.spinValueTh6Action, this.lblValueTh6ActionTiltState);
            }
        }

        /// <summary>
        /// Checking threshold 2 needs no action here; the rule that threshold 3 depends on it is
        /// enforced by threshold 3's handlers.
        /// </summary>
        private void OnCheckBoxThreshold2Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unchecking threshold 2 unchecks threshold 3, whose Unchecked handler in turn unchecks 4,
        /// which unchecks 5; with 2 to 5 all checked, clearing 2 clears 3, 4 and 5 in turn.
        /// </summary>
        private void OnCheckBoxThreshold2UnChecked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (this.chkEnableTh3.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh3.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Threshold 3 may only be enabled while threshold 2 is; otherwise the check is undone at
        /// once, which also raises threshold 3's Unchecked handler.
        /// </summary>
        private void OnCheckBoxThreshold3Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (!this.chkEnableTh2.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh3.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Continues the cascade started at threshold 2 by clearing threshold 4.
        /// </summary>
        private void OnCheckBoxThreshold3UnChecked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (this.chkEnableTh4.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh4.IsChecked = false; // zurücksetzen des ausgeschalteten Eintrages
                }
            }
        }

        /// <summary>
        /// Same rule one step further: threshold 4 can stay checked only while threshold 3 is
        /// checked.
        /// </summary>
        private void OnCheckBoxThreshold4Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (!this.chkEnableTh3.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh4.IsChecked = false; // zurücksetzen des ausgeschalteten Eintrages
                }
            }
        }

        /// <summary>
        /// Continues the cascade from threshold 4 down to threshold 5.
        /// </summary>
        private void OnCheckBoxThreshold4UnChecked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (this.chkEnableTh5.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh5.IsChecked = false; // zurücksetzen des ausgeschalteten Eintrages
                }
            }
        }

        /// <summary>
        /// Threshold 5, the last in the chain, can stay checked only while threshold 4 is checked.
        /// </summary>
        private void OnCheckBoxThreshold5Checked(object sender, RoutedEventArgs e)
        {
            if (!this.IsStepHided)
            {
                if (!this.chkEnableTh4.IsChecked.GetValueOrDefault())
                {
                    this.chkEnableTh5.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Threshold 5 has no successor, so unchecking it changes nothing else.
        /// </summary>
        private void OnCheckBoxThreshold5UnChecked(object sender, RoutedEventArgs e)
        {
        }
    }

    #region Helperclasses

    /// <summary>
    /// Passes values through unchanged in both directions, so a binding using it behaves as if no
    /// converter were set.
    /// </summary>
    public class MovementConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Like MovementConverter, an identity conversion both ways.
    /// </summary>
    public class TiltingConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }    

    #endregion

}
