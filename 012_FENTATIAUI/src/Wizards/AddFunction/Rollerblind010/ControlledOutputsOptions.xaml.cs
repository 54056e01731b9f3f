/*
 * Wizard step that edits a rollerblind function's controlled-output timings: a reverse delay, and
 * up and down running times each split into minutes and seconds. The constructor registers the
 * function item with the base step. OnBeforeShow binds each spin box to its own setting and the
 * header to the wizard view model, and OnBeforeHide clears those bindings. Labels take the
 * settings' display names on each language change.
 */
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind010
{
    public partial class ControlledOutputsOptions
    {
        #region Constructors
        /// <summary>
        /// isCollapsable defaults to true, so the step can be collapsed unless the caller passes
        /// false.
        /// </summary>
        public ControlledOutputsOptions(FunctionItemRollerblindControlledOutOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIThresholds = functionItemThresholds;
            base.AddFunctionItem(FIThresholds);
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties
        private FunctionItemRollerblindControlledOutOptions FIThresholds { get; set; }
        #endregion

        #region Override methods
        /// <summary>
        /// Returns all timing settings to the item's defaults when the advanced part is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIThresholds.Reset();
        }
        /// <summary>
        /// This will make the labels be localized when culture changes.
        /// IMPORTANT: This function IS NOT optional. It is called once everytime the language is changed.
        /// </summary>
        protected override void OnLocalizePage()
        {
            lblMinutes.Content = UILabels.Minutes.Localize();
            lblSeconds.Content = UILabels.Seconds.Localize();

            lblReverseDelay.Content = FIThresholds.ReverseTime.DisplayName;
            lblRunningTimeUp.Content = FIThresholds.UpTimeMinutes.DisplayName;
            lblRunningTimeDown.Content = FIThresholds.DownTimeMinutes.DisplayName;
        }
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // Each spin box gets a separate setting as its data context, so its bindings resolve
            // against that setting rather than the whole item.
            spinReverseDelay.DataContext = FIThresholds.ReverseTime;
            spinRunningUpMinutes.DataContext = FIThresholds.UpTimeMinutes;
            spinRunningUpSeconds.DataContext = FIThresholds.UpTimeSeconds;
            spinRunningDownMinutes.DataContext = FIThresholds.DownTimeMinutes;
            spinRunningDownSeconds.DataContext = FIThresholds.DownTimeSeconds;
        }

        protected override void OnBeforeHide()
        {
            // Clearing the contexts detaches the controls from the item until the step is shown
            // again.
            uwpHeader.DataContext = null;

            spinReverseDelay.DataContext = null;
            spinRunningUpMinutes.DataContext = null;
            spinRunningUpSeconds.DataContext = null;
            spinRunningDownMinutes.DataContext = null;
            spinRunningDownSeconds.DataContext = null;
        }
        #endregion
    }
}
