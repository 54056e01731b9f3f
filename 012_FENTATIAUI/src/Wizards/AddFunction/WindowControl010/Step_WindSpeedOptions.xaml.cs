/*
 * A wizard step for the rollerblind wind-speed options, with separate settings for up and down
 * movement. While the page is shown, each threshold, time and enabled member of the function item
 * is bound to its own control. OnLocalizePage fills the fixed labels from localization keys,
 * OnBeforeHide clears every data context that OnBeforeShow set, and OnBeforeAdvancedHide resets
 * the item.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl010
{
    /// <summary>
    /// Interaction logic for Step_WindSpeedOptions.xaml
    /// </summary>
    public partial class Step_WindSpeedOptions : WizardStepPage
    {
        
        /// <summary>
        /// Unlike the other steps in these wizards, this one is collapsable by default.
        /// </summary>
        public Step_WindSpeedOptions(FunctionItemSignalCompatibilityRollerblindWindSpeed functionItemWindOpt, BaseKey header, bool isCollapsable=true)
        {
            InitializeComponent();

            this.UIStepName =  header;

            this.FIWindOpt = functionItemWindOpt;
            this.AddFunctionItem(this.FIWindOpt);

            this.IsCollapsable = isCollapsable;
        }

        private FunctionItemSignalCompatibilityRollerblindWindSpeed FIWindOpt { get; set; }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            
            // Each control gets a single member of the item as its DataContext, so its bindings
            // resolve against that member and not against the whole item.
            this.spnWindSpeedDownCloudTime.DataContext = FIWindOpt.WindSpeedDownCloudTime;
            this.spnWindSpeedDownThreshold.DataContext = FIWindOpt.WindSpeedDownThreshold;
            this.spnWindSpeedUpCloudTime.DataContext = FIWindOpt.WindSpeedUpCloudTime;
            this.spnWindSpeedUpThreshold.DataContext = FIWindOpt.WindSpeedUpThreshold;

            this.ckbUpMovementEnabled.DataContext = this.FIWindOpt.WindSpeedUpEnabled;
            this.ckbDownMovementEnabled.DataContext = this.FIWindOpt.WindSpeedDownEnabled;
        }

        /// <summary>
        /// Both minute labels and both enabled check boxes share one localized text each.
        /// </summary>
        protected override void OnLocalizePage()
        {
            lblMinutesUp.Content = UILabels.Minutes.Localize();
            lblMinutesDown.Content = UILabels.Minutes.Localize();
            ckbUpMovementEnabled.Content = UILabels.Enabled.Localize();
            ckbDownMovementEnabled.Content = UILabels.Enabled.Localize();
            lblDownWhen.Content = ModelLabels.LabelWhenDown.Localize();
            // A chained assignment gives both "for at least" labels the same localized text.
            lblForAtLeast.Content = lblForAtLeast2.Content = UILabels.ForAtLeast.Localize();
            lblUpWhen.Content = ModelLabels.LabelWhenUp.Localize();
        }
        
        /// <summary>
        /// Clears the same eight data contexts that OnBeforeShow set.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;

            this.spnWindSpeedDownCloudTime.DataContext = null;
            this.spnWindSpeedDownThreshold.DataContext = null;
            this.spnWindSpeedUpCloudTime.DataContext = null;
            this.spnWindSpeedUpThreshold.DataContext = null;

            this.ckbUpMovementEnabled.DataContext = null;
            this.ckbDownMovementEnabled.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FIWindOpt.Reset();    
        }
        
    }
}
