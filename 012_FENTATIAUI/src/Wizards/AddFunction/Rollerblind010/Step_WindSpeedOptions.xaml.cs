/*
 * Wizard step that edits a rollerblind function's wind-speed reactions: for each direction, a
 * threshold, a time it must hold, and an enabled flag. The constructor registers the function item
 * with the base step. OnBeforeShow gives each spin box and check box its own setting as data
 * context; OnBeforeHide removes them. Labels are set from localized texts on each language change.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using LocalizationExtensions_UI = FENTATIA.UI.Extensions.LocalizationExtensions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind010
{
    public partial class Step_WindSpeedOptions
    {
        #region Constructors
        public Step_WindSpeedOptions(FunctionItemSignalCompatibilityRollerblindWindSpeed functionItemWindOpt, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIWindOpt = functionItemWindOpt;
            base.AddFunctionItem(FIWindOpt);
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set once in the constructor and read by every hook below.
        /// </summary>
        FunctionItemSignalCompatibilityRollerblindWindSpeed FIWindOpt { get; set; }
        #endregion

        #region Methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            spnWindSpeedDownCloudTime.DataContext = FIWindOpt.WindSpeedDownCloudTime;
            spnWindSpeedDownThreshold.DataContext = FIWindOpt.WindSpeedDownThreshold;
            spnWindSpeedUpCloudTime.DataContext = FIWindOpt.WindSpeedUpCloudTime;
            spnWindSpeedUpThreshold.DataContext = FIWindOpt.WindSpeedUpThreshold;
            // The check boxes are bound to the enabled settings the same way as the spin boxes,
            // through their data context.
            ckbUpMovementEnabled.DataContext = FIWindOpt.WindSpeedUpEnabled;
            ckbDownMovementEnabled.DataContext = FIWindOpt.WindSpeedDownEnabled;
        }

        /// <summary>
        /// This will make the labels be localized when culture changes.
        /// IMPORTANT: This function IS NOT optional. It is called once everytime the language is changed.
        /// </summary>
        protected override void OnLocalizePage()
        {
            lblMinutesUp.Content = UILabels.Minutes.Localize();
            lblMinutesDown.Content = UILabels.Minutes.Localize();
            ckbUpMovementEnabled.Content = UILabels.Enabled.Localize();
            ckbDownMovementEnabled.Content = UILabels.Enabled.Localize();
            lblDownWhen.Content = Model.Common.ModelLabels.WhenWindSpeedExceededIsGreaterThan.Localize();
            // The chained assignment gives both "for at least" labels the same localized text.
            lblForAtLeast2.Content = lblForAtLeast.Content = UILabels.ForAtLeast.Localize();
            lblUpWhen.Content = Model.Common.ModelLabels.WhenWindSpeedFallsBelowIsLessThan.Localize();
        }

        protected override void OnBeforeHide()
        {
            // Clearing every context detaches the controls from the item until the step is shown
            // again.
            uwpHeader.DataContext = null;

            spnWindSpeedDownCloudTime.DataContext = null;
            spnWindSpeedDownThreshold.DataContext = null;
            spnWindSpeedUpCloudTime.DataContext = null;
            spnWindSpeedUpThreshold.DataContext = null;
            ckbUpMovementEnabled.DataContext = null;
            ckbDownMovementEnabled.DataContext = null;
        }

        /// <summary>
        /// Returns all wind-speed settings to the item's defaults when the advanced part is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIWindOpt.Reset();
        }
        #endregion
    }
}
