/*
 * A wizard page for editing a rollerblind luxmeter options object: its lux thresholds, their
 * enable boxes, a cloud-filter delay and one movement-and-tilt command per threshold. On show, it
 * binds the labels, checkboxes and value spins by DataContext to entries of Thresholds. It fills
 * each command's two action spins by decoding its stored word through MovementAndTiltHelper, and
 * editing a spin encodes the pair back into the matching ThresholdsCommands entry. IsUiInitialized
 * and IsStepHided gate the spin and checkbox handlers while the page is being filled or torn down.
 * The checkbox handlers keep thresholds 2 to 5 enabled as a contiguous run.
 */
using DevExpress.Xpf.Editors;
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind001
{
    public partial class Step_LuxThresholds : WizardStepPage
    {
        #region Private fields

        /// <summary>
        /// False for the whole of OnBeforeShow, so the spin handlers do not write back while
        /// UpdateUIbyModel is assigning values. Otherwise setting the movement spin would encode a
        /// word from the new movement and the old tilt before the tilt spin is set.
        /// </summary>
        private bool IsUiInitialized;
        /// <summary>
        /// Set at the start of OnBeforeHide, before bindings are cleared, because nulling a
        /// checkbox's DataContext can change IsChecked and raise its Checked or Unchecked handler.
        /// While true, those handlers leave the neighbouring boxes alone; OnBeforeShow clears it
        /// again.
        /// </summary>
        private bool IsStepHided;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers the options object as this step's function item, so every binding and write on
        /// this page goes to that one shared instance.
        /// </summary>
        public Step_LuxThresholds(FunctionItemRollerblindLuxmeterOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIThresholds = functionItemThresholds;
            AddFunctionItem(FIThresholds);
            IsCollapsable = isCollapsable;
            AvailableSelections = new Dictionary<int, string>();
        }

        #endregion

        #region Private properties

        private Dictionary<int, string> AvailableSelections
        {
            get;
            set;
        }

        private FunctionItemRollerblindLuxmeterOptions FIThresholds
        {
            get;
            set;
        }

        #endregion

        #region Overrides

        #region Localization

        /// <summary>
        /// Only thresholds 1 to 5 get an enable checkbox caption; threshold 6 has no checkbox on
        /// this page.
        /// </summary>
        protected override void OnLocalizePage()
        {
            lblPositionsValue.Content = UI.Common.UILabels.CurtainPositionFullyDown.Localize();
            lblTiltvalue.Content = UI.Common.UILabels.TiltingPositionHome.Localize();
            lblPositionsFullValue.Content = UI.Common.UILabels.CurtainPositionFullyUp.Localize();
            lblTiltFullvalue.Content = UI.Common.UILabels.TiltingPositionFullyTilted.Localize();
            chkEnableTh1.Content = UI.Common.UILabels.Threshold1Lower.Localize();
            chkEnableTh2.Content = UI.Common.UILabels.Threshold2.Localize();
            chkEnableTh3.Content = UI.Common.UILabels.Threshold3.Localize();
            chkEnableTh4.Content = UI.Common.UILabels.Threshold4.Localize();
            chkEnableTh5.Content = UI.Common.UILabels.Threshold5Higher.Localize();
        }

        #endregion

        #region Visibility management

        /// <summary>
        /// Resets the model itself rather than the controls, so any binding still attached to it
        /// shows the reset values.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIThresholds.Reset();
        }

        protected override void OnBeforeShow()
        {
            // Both flags are cleared first, so the spin handlers stay inert until every row is
            // filled and the checkbox rules are active again.
            IsUiInitialized = false;
            IsStepHided = false;

            uwpHeader.DataContext = IWizardViewModel;
            lblCloudFilter.DataContext = FIThresholds.Delay;
            spnCloudFilter.DataContext = FIThresholds.Delay;

            // The guard only tests for an empty list, yet the block reads indexes 0 to 5. Any
            // non-empty options object must therefore hold at least six entries in both Thresholds
            // and ThresholdsCommands.
            if (FIThresholds.Thresholds.Count > 0)
            {
                lblluxlabel1value.DataContext = chkEnableTh1.DataContext = spinValueTh1.DataContext = FIThresholds.Thresholds[0];
                // The action spins are not bound; their DataContext is nulled so no stale binding
                // feeds them, and UpdateUIbyModel sets their values directly from the command
                // word.
                spinValueTh1Action.DataContext = spinValueTh1TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh1Action, spinValueTh1TiltAction, FIThresholds.ThresholdsCommands[0], lblValueTh1ActionTiltState);
                lblluxlabel2value.DataContext = chkEnableTh2.DataContext = spinValueTh2.DataContext = FIThresholds.Thresholds[1];
                spinValueTh2Action.DataContext = spinValueTh2TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh2Action, spinValueTh2TiltAction, FIThresholds.ThresholdsCommands[1], lblValueTh2ActionTiltState);
                lblluxlabel3value.DataContext = chkEnableTh3.DataContext = spinValueTh3.DataContext = FIThresholds.Thresholds[2];
                spinValueTh3Action.DataContext = spinValueTh3TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh3Action, spinValueTh3TiltAction, FIThresholds.ThresholdsCommands[2], lblValueTh3ActionTiltState);
                lblluxlabel4value.DataContext = chkEnableTh4.DataContext = spinValueTh4.DataContext = FIThresholds.Thresholds[3];
                spinValueTh4Action.DataContext = spinValueTh4TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh4Action, spinValueTh4TiltAction, FIThresholds.ThresholdsCommands[3], lblValueTh4ActionTiltState);
                lblluxlabel5value.DataContext = chkEnableTh5.DataContext = spinValueTh5.DataContext = FIThresholds.Thresholds[4];
                spinValueTh5Action.DataContext = spinValueTh5TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh5Action, spinValueTh5TiltAction, FIThresholds.ThresholdsCommands[4], lblValueTh5ActionTiltState);
                // The sixth row binds only its label and value spin, with no enable checkbox,
                // matching the five captions set in OnLocalizePage.
                lblluxlabel6value.DataContext = spinValueTh6.DataContext = FIThresholds.Thresholds[5];
                spinValueTh6Action.DataContext = spinValueTh6TiltAction.DataContext = null;
                UpdateUIbyModel(spinValueTh6Action, spinValueTh6TiltAction, FIThresholds.ThresholdsCommands[5], lblValueTh6ActionTiltState);
            }
            // Set only after all six rows are filled; from here on, edits to an action spin reach
            // the model.
            IsUiInitialized = true;
        }

        /// <summary>
        /// Mirrors OnBeforeShow row by row, so the controls no longer reference the model once the
        /// step is hidden. The tilt-state labels are nulled too, although OnBeforeShow sets their
        /// Content rather than their DataContext.
        /// </summary>
        protected override void OnBeforeHide()
        {
            IsStepHided = true;

            uwpHeader.DataContext = null;
            lblCloudFilter.DataContext = null;
            spnCloudFilter.DataContext = null;

            lblluxlabel1value.DataContext = chkEnableTh1.DataContext = spinValueTh1.DataContext = null;
            spinValueTh1Action.DataContext = spinValueTh1TiltAction.DataContext = null;
            lblValueTh1ActionTiltState.DataContext = null;

            lblluxlabel2value.DataContext = chkEnableTh2.DataContext = spinValueTh2.DataContext = null;
            spinValueTh2Action.DataContext = spinValueTh2TiltAction.DataContext = null;
            lblValueTh2ActionTiltState.DataContext = null;

            lblluxlabel3value.DataContext = chkEnableTh3.DataContext = spinValueTh3.DataContext = null;
            spinValueTh3Action.DataContext = spinValueTh3TiltAction.DataContext = null;
            lblValueTh3ActionTiltState.DataContext = null;

            lblluxlabel4value.DataContext = chkEnableTh4.DataContext = spinValueTh4.DataContext = null;
            spinValueTh4Action.DataContext = spinValueTh4TiltAction.DataContext = null;
            lblValueTh4ActionTiltState.DataContext = null;

            lblluxlabel5value.DataContext = chkEnableTh5.DataContext = spinValueTh5.DataContext = null;
            spinValueTh5Action.DataContext = spinValueTh5TiltAction.DataContext = null;
            lblValueTh5ActionTiltState.DataContext = null;

            lblluxlabel6value.DataContext = spinValueTh6.DataContext = null;
            spinValueTh6Action.DataContext = spinValueTh6TiltAction.DataContext = null;
            lblValueTh6ActionTiltState.DataContext = null;
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Both spins are read on every change, so editing either one re-encodes the whole pair
        /// into a single word. The label is refreshed from the same Position, so the text always
        /// matches what was stored.
        /// </summary>
        private void UpdateModelByUI(OptionRangeValued<int> currentModel, SpinEdit spinMovement, SpinEdit spinTilting, Label lblToUpdate)
        {
            int movementPercentage = System.Convert.ToInt32(spinMovement.Value);
            int tiltPercentage = System.Convert.ToInt32(spinTilting.Value);

            MovementAndTiltHelper.Position newPosition = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movementPercentage, tiltPercentage);

            currentModel.CurrentValue = newPosition.GetPositionAsWord();
            lblToUpdate.Content = newPosition.GetMovementAndTiltingAsText();
        }

        /// <summary>
        /// The limits of -1 to 100 are assigned before the values, so they are already in place
        /// when the decoded movement and tilt arrive.
        /// </summary>
        private void UpdateUIbyModel(SpinEdit spinMovement, SpinEdit spinTilting, OptionRangeValued<int> currentModel, Label lblToUpdate)
        {
            // Update Min Value
            spinMovement.MinValue = spinTilting.MinValue = -1;
            // Update Max Value
            spinMovement.MaxValue = spinTilting.MaxValue = 100;
            // Decodes the stored word into a Position; the spins and the label are then all filled
            // from this one object.
            MovementAndTiltHelper.Position currentPosition = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);

            spinMovement.Value = currentPosition.GetMovementForPercentage();
            spinTilting.Value = currentPosition.GetTiltForPercentage();
            lblToUpdate.Content = currentPosition.GetMovementAndTiltingAsText();
        }
        #endregion

        #region Event handlers

        #region Spins

        /// <summary>
        /// The six spin handlers share one pattern: row N writes its two action spins into
        /// ThresholdsCommands[N-1]. Each does nothing until OnBeforeShow has finished filling the
        /// page.
        /// </summary>
        private void OnSpinValueTh1EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[0], spinValueTh1Action, spinValueTh1TiltAction, lblValueTh1ActionTiltState);
            }
        }

        private void OnSpinValueTh2EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[1], spinValueTh2Action, spinValueTh2TiltAction, lblValueTh2ActionTiltState);
            }
        }

        private void OnSpinValueTh3EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[2], spinValueTh3Action, spinValueTh3TiltAction, lblValueTh3ActionTiltState);
            }
        }

        private void OnSpinValueTh4EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[3], spinValueTh4Action, spinValueTh4TiltAction, lblValueTh4ActionTiltState);
            }
        }

        private void OnSpinValueTh5EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[4], spinValueTh5Action, spinValueTh5TiltAction, lblValueTh5ActionTiltState);
            }
        }

        private void OnSpinValueTh6EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIThresholds.ThresholdsCommands[5], spinValueTh6Action, spinValueTh6TiltAction, lblValueTh6ActionTiltState);
            }
        }

        #endregion

        #region Checkboxs

        private void OnCheckBoxThreshold2Checked(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unchecking threshold 2 clears threshold 3. When threshold 3's own Unchecked handler
        /// runs, it clears threshold 4 in turn, so the chain can continue down the list.
        /// </summary>
        private void OnCheckBoxThreshold2UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (chkEnableTh3.IsChecked.GetValueOrDefault()) { chkEnableTh3.IsChecked = false; }               
            }
        }

        /// <summary>
        /// Prevents a gap: ticking threshold 3 while threshold 2 is off is reverted at once. For
        /// example, with box 2 clear, a click on box 3 leaves box 3 clear again.
        /// </summary>
        private void OnCheckBoxThreshold3Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (!chkEnableTh2.IsChecked.GetValueOrDefault()) { chkEnableTh3.IsChecked = false; }               
            }
        }

        /// <summary>
        /// Continues the chain: clearing threshold 3 also clears threshold 4 if it is ticked.
        /// </summary>
        private void OnCheckBoxThreshold3UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (chkEnableTh4.IsChecked.GetValueOrDefault()) { chkEnableTh4.IsChecked = false; }
            }
        }

        /// <summary>
        /// Threshold 4 may only stay ticked while threshold 3 is ticked; otherwise the click is
        /// undone.
        /// </summary>
        private void OnCheckBoxThreshold4Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (!chkEnableTh3.IsChecked.GetValueOrDefault()) { chkEnableTh4.IsChecked = false; }               
            }
        }

        /// <summary>
        /// Clearing threshold 4 clears threshold 5. Together with the rules above, the enabled
        /// boxes always form a run starting at threshold 2 whenever these handlers are active.
        /// </summary>
        private void OnCheckBoxThreshold4UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (chkEnableTh5.IsChecked.GetValueOrDefault()) { chkEnableTh5.IsChecked = false; }               
            }
        }

        /// <summary>
        /// Threshold 5 is reverted unless threshold 4 is ticked. With all the rules in effect,
        /// ticking 5 requires 2, 3 and 4 to be on already.
        /// </summary>
        private void OnCheckBoxThreshold5Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!IsStepHided)
            {
                if (!chkEnableTh4.IsChecked.GetValueOrDefault()) { chkEnableTh5.IsChecked = false; }
            }
        }

        private void OnCheckBoxThreshold5UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
           
        }

        #endregion

        #endregion
    }
}
