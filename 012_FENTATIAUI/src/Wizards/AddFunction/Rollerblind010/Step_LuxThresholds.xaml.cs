/*
 * Wizard step that edits a rollerblind function's brightness settings: a cloud filter and the lux
 * levels for moving up and down. The constructor registers the function item with the base step.
 * OnBeforeShow binds each spin box to its own setting and the header to the wizard view model;
 * OnBeforeHide removes those bindings. Labels take the settings' display names whenever the
 * language changes.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind010
{
    public partial class Step_LuxThresholds
    {
        #region Constructors
        public Step_LuxThresholds(FunctionItemRollerblindCompatibilityLuxOptions functionItemThresholds, BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIThresholds = functionItemThresholds;
            base.AddFunctionItem(FIThresholds);
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set once in the constructor and used by every hook below.
        /// </summary>
        private FunctionItemRollerblindCompatibilityLuxOptions FIThresholds { get; set; }
        #endregion

        #region Override methods
        /// <summary>
        /// Returns the lux settings to the item's defaults when the advanced part is hidden.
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
            lblCloudFilter.Content = FIThresholds.CloudFilter.DisplayName;
            lblLuxLevelUp.Content = FIThresholds.LuxLevelUp.DisplayName;
            lblLuxLevelDown.Content = FIThresholds.LuxLevelDown.DisplayName;
        }
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // Each spin box binds to a single setting, so its XAML bindings resolve against that
            // setting's own properties.
            spinCloudFilter.DataContext = FIThresholds.CloudFilter;
            spinLuxLevelUp.DataContext = FIThresholds.LuxLevelUp;
            spinLuxLevelDown.DataContext = FIThresholds.LuxLevelDown;
        }

        protected override void OnBeforeHide()
        {
            // Clearing the contexts detaches the controls from the item until the next show.
            uwpHeader.DataContext = null;

            spinCloudFilter.DataContext = null;
            spinLuxLevelUp.DataContext = null;
            spinLuxLevelDown.DataContext = null;
        }
        #endregion
    }
}
