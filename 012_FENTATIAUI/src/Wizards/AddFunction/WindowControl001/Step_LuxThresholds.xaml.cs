/*
 * Wizard page that edits five lux thresholds and a cloud-filter delay of a rollerblind luxmeter
 * options item. OnBeforeShow binds each threshold's checkbox, spinner and label to Thresholds[i],
 * and loads each action spinner from ThresholdsCommands[i] by converting the stored word into a
 * movement value; later spinner edits convert back into a word through MovementAndTiltHelper.
 * IsUiInitialized keeps spinner events raised during loading from writing back into the model, and
 * IsStepHided stops checkbox chaining while OnBeforeHide clears the bindings. The checkbox
 * handlers keep enabled thresholds contiguous from threshold 2 upward: unchecking one unchecks the
 * next, and checking one whose predecessor is off undoes the check.
 */
using FENTATIA.UI.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_LuxThresholds.xaml
    /// </summary>
    public partial class Step_LuxThresholds : WizardStepPage
    {
        /// <summary>
        /// False while OnBeforeShow loads the action spinners, so any EditValueChanged raised by
        /// that loading is ignored instead of being written back to ThresholdsCommands.
        /// </summary>
        private bool IsUiInitialized;
        /// <summary>
        /// Set before OnBeforeHide clears the data contexts, because a checkbox whose binding is
        /// removed may change IsChecked and would otherwise uncheck its neighbours; it is reset to
        /// false on the next show.
        /// </summary>
        private bool IsStepHided;

        #region Constructors

        /// <summary>
        /// Resets the whole options item, thresholds, commands and delay alike.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIThresholds.Reset();
        }

        /// <summary>
        /// Only the outer thresholds get captions marking them as lower and higher; the two
        /// position labels name the fully up and fully down ends.
        /// </summary>
        protected override void OnLocalizePage()
        {
            chkEnableTh1.Content = UILabels.Threshold1Lower.Localize();
            chkEnableTh2.Content = UILabels.Threshold2.Localize();
            chkEnableTh3.Content = UILabels.Threshold3.Localize();
            chkEnableTh4.Content = UILabels.Threshold4.Localize();
            chkEnableTh5.Content = UILabels.Threshold5Higher.Localize();

            lblPositionsFullValue.Content = UILabels.PositionFullyUp.Localize();
            lblPositionsValue.Content = UILabels.PositionFullyDown.Localize();
        }

        /// <summary>
        /// The dictionary is created empty here; isCollapsable defaults to true, unlike the
        /// controlled-output page, which is never collapsable.
        /// </summary>
        public Step_LuxThresholds(FunctionItemRollerblindLuxmeterOptions functionItemThresholds, Localization.Keys.BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIThresholds = functionItemThresholds;
            AddFunctionItem(FIThresholds);
            IsCollapsable = isCollapsable;
            AvailableSelections = new Dictionary<int, string>();
        }

        #endregion Constructors

        #region Properties

        private Dictionary<int, string> AvailableSelections { get; set; }

        private FunctionItemRollerblindLuxmeterOptions FIThresholds { get; set; }

        #endregion Properties

        #region Public methods

        protected override void OnBeforeShow()
        {
            IsUiInitialized = false;
            IsStepHided = false;
            uwpHeader.DataContext = IWizardViewModel;
            lblCloudFilter.DataContext = FIThresholds.Delay;
            spnCloudFilter.DataContext = FIThresholds.Delay;

            // Entries 0 to 4 of both Thresholds and ThresholdsCommands are read, so whenever any
            // threshold exists both lists must hold at least five entries.
            if (FIThresholds.Thresholds.Count > 0)
            {
                lblluxlabel1value.DataContext = chkEnableTh1.DataContext = spinValueTh1.DataContext = FIThresholds.Thresholds[0];
                // The action spinner is filled directly by UpdateUIbyModel instead of through
                // binding, so its context stays empty.
                spinValueTh1Action.DataContext = null;
                UpdateUIbyModel(spinValueTh1Action, FIThresholds.ThresholdsCommands[0], lblValueTh1ActionTiltState);
                lblluxlabel2value.DataContext = chkEnableTh2.DataContext = spinValueTh2.DataContext = FIThresholds.Thresholds[1];
                spinValueTh2Action.DataContext = null;
                UpdateUIbyModel(spinValueTh2Action, FIThresholds.ThresholdsCommands[1], lblValueTh2ActionTiltState);
                lblluxlabel3value.DataContext = chkEnableTh3.DataContext = spinValueTh3.DataContext = FIThresholds.Thresholds[2];
                spinValueTh3Action.DataContext = null;
                UpdateUIbyModel(spinValueTh3Action, FIThresholds.ThresholdsCommands[2], lblValueTh3ActionTiltState);
                lblluxlabel4value.DataContext = chkEnableTh4.DataContext = spinValueTh4.DataContext = FIThresholds.Thresholds[3];
                spinValueTh4Action.DataContext = null;
                UpdateUIbyModel(spinValueTh4Action, FIThresholds.ThresholdsCommands[3], lblValueTh4ActionTiltState);
                lblluxlabel5value.DataContext = chkEnableTh5.DataContext = spinValueTh5.DataContext = FIThresholds.Thresholds[4];
                spinValueTh5Action.DataContext = null;
                UpdateUIbyModel(spinValueTh5Action, FIThresholds.ThresholdsCommands[4], lblValueTh5ActionTiltState);
            }
            // From here on, spinner edits write to the model.
            IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            IsStepHided = true;
            uwpHeader.DataContext = null;
            lblCloudFilter.DataContext = null;
            spnCloudFilter.DataContext = null;

            chkEnableTh1.DataContext = spinValueTh1.DataContext = null;
            chkEnableTh2.DataContext = spinValueTh2.DataContext = null;
            chkEnableTh3.DataContext = spinValueTh3.DataContext = null;
            chkEnableTh4.DataContext = spinValueTh4.DataContext = null;
            chkEnableTh5.DataContext = spinValueTh5.DataContext = null;
            // The lux labels are cleared in one chained assignment, which sets each DataContext to
            // null.
            lblluxlabel1value.DataContext = lblluxlabel2value.DataContext = lblluxlabel3value.DataContext = lblluxlabel4value.DataContext = lblluxlabel5value.DataContext = null;
            spinValueTh1Action.DataContext = null;
            spinValueTh2Action.DataContext = null;
            spinValueTh3Action.DataContext = null;
            spinValueTh4Action.DataContext = null;
            spinValueTh5Action.DataContext = null;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// The spinner value is converted to int with Convert.ToInt32, which rounds to the nearest
        /// integer and sends halves to the even neighbour (42.5 gives 42). The helper builds a
        /// position from that movement and a fixed tilt of -1, which is stored in the model as a
        /// word, and the label shows its movement text.
        /// </summary>
        private void UpdateModelByUI(OptionRangeValued<int> currentModel, DevExpress.Xpf.Editors.SpinEdit spinMovement, Label lblToUpdate)
        {
            var intVal = Convert.ToInt32(spinMovement.Value);
            var tmpTilt = -1;
            var selectedPosition = MovementAndTiltHelper.GetPositionFromMoveAndTilt(intVal, tmpTilt);
            currentModel.CurrentValue = selectedPosition.GetPositionAsWord();
            lblToUpdate.Content = selectedPosition.GetMovementAsText();
        }

        /// <summary>
        /// The limits are set before Value, so the loaded value is checked against the -1 to 100
        /// range rather than any earlier limits. The stored word is turned back into a position,
        /// whose movement percentage fills the spinner and whose movement text fills the label.
        /// </summary>
        private void UpdateUIbyModel(DevExpress.Xpf.Editors.SpinEdit spinMovement, OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            var minVal = -1;
            var maxVal = 100;
            spinMovement.MinValue = minVal;
            spinMovement.MaxValue = maxVal;

            var position = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);
            spinMovement.Value = position.GetMovementForPercentage();
            lblToUpdate.Content = position.GetMovementAsText();
        }

        /// <summary>
        /// Writes threshold 1's action back to the model only after OnBeforeShow has finished
        /// loading.
        /// </summary>
        private void OnSpinValueTh1EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[0], spinValueTh1Action, lblValueTh1ActionTiltState);
            }
        }

        /// <summary>
        /// Same as threshold 1, using command index 1 and the threshold 2 controls.
        /// </summary>
        private void OnSpinValueTh2EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[1], spinValueTh2Action, lblValueTh2ActionTiltState);
            }
        }

        private void OnSpinValueTh3EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[2], spinValueTh3Action, lblValueTh3ActionTiltState);
            }
        }

        /// <summary>
        /// Same pattern for threshold 4, command index 3.
        /// </summary>
        private void OnSpinValueTh4EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[3], spinValueTh4Action, lblValueTh4ActionTiltState);
            }
        }

        /// <summary>
        /// Same pattern for threshold 5, command index 4.
        /// </summary>
        private void OnSpinValueTh5EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[4], spinValueTh5Action, lblValueTh5ActionTiltState);
            }
        }

        /// <summary>
        /// Threshold 2 can be checked freely; the chaining rules only start with threshold 3.
        /// </summary>
        private void OnCheckBoxThreshold2Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unchecking threshold 2 unchecks 3, whose own Unchecked handler then unchecks 4, and so
        /// on. For example, with 2, 3 and 4 checked, unchecking 2 turns off 3 and then 4, and 5 is
        /// left unchanged because it was already off.
        /// </summary>
        private void OnCheckBoxThreshold2UnChecked(object sender, RoutedEventArgs e)
        {

            if (IsStepHided == false)
            {
                if (chkEnableTh3.IsChecked == true) chkEnableTh3.IsChecked = false;
            }
        }

        /// <summary>
        /// Checking 3 while 2 is off reverts the check at once, which raises 3's Unchecked handler
        /// and unchecks 4 if it is checked.
        /// </summary>
        private void OnCheckBoxThreshold3Checked(object sender, RoutedEventArgs e)
        {
            if (IsStepHided == false)
            {
                if (chkEnableTh2.IsChecked == false) chkEnableTh3.IsChecked = false;
            }
        }

        private void OnCheckBoxThreshold3UnChecked(object sender, RoutedEventArgs e)
        {
            if (IsStepHided == false)
            {
                if (chkEnableTh4.IsChecked == true) chkEnableTh4.IsChecked = false;
            }
        }

        /// <summary>
        /// Checking 4 is refused while 3 is off.
        /// </summary>
        private void OnCheckBoxThreshold4Checked(object sender, RoutedEventArgs e)
        {
            if (IsStepHided == false)
            {
                if (chkEnableTh3.IsChecked == false) chkEnableTh4.IsChecked = false;
            }
        }

        /// <summary>
        /// Continues the cascade from 4 to 5.
        /// </summary>
        private void OnCheckBoxThreshold4UnChecked(object sender, RoutedEventArgs e)
        {
            if (IsStepHided == false)
            {
                if (chkEnableTh5.IsChecked == true) chkEnableTh5.IsChecked = false;
            }
        }

        /// <summary>
        /// Checking 5 is refused while 4 is off.
        /// </summary>
        private void OnCheckBoxThreshold5Checked(object sender, RoutedEventArgs e)
        {
            if (IsStepHided == false)
            {
                if (chkEnableTh4.IsChecked == false) chkEnableTh5.IsChecked = false;
            }
        }

        /// <summary>
        /// Threshold 5 is the last one, so unchecking it has nothing further to cascade to.
        /// </summary>
        private void OnCheckBoxThreshold5UnChecked(object sender, RoutedEventArgs e)
        {
        }

        #endregion Private methods
    }
}
