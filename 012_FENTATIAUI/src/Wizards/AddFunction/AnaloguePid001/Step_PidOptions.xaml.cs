/*
 * A wizard step that edits the PID work mode and the other options of a FunctionPidOptions item.
 * On show, the header binds to the wizard view model and the content grid binds to the options,
 * and the stored PidWorkMode checks one of four radio buttons. On hide, both bindings are cleared
 * and the checked button is written back to PidWorkMode. The mode is copied by hand in both
 * directions, so the buttons reflect the model only between OnBeforeShow and OnBeforeHide.
 * OnBeforeAdvancedHide resets the options item.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.AnaloguePid001
{
    public partial class Step_PidOptions : WizardStepPage
    {
        #region Constructors
        /// <summary>
        /// Unlike the signal steps, this page has no parameterless-header constructor; the options
        /// item is required.
        /// </summary>
        public Step_PidOptions(Model.Core.Functions.FunctionPidOptions fiFunctionPidOptions, BaseKey header)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.FIFunctionPidOptions = fiFunctionPidOptions;
            this.AddFunctionItem(this.FIFunctionPidOptions);
        }

        #endregion

        #region Properties

        Model.Core.Functions.FunctionPidOptions FIFunctionPidOptions { get; set; }

        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Sets the mode label text and gives each of the four mode buttons a localized tooltip.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.lblPidWorkMode.Content = UILabels.Mode.Localize();
             
            this.rbAscending.ToolTip = UILabels.Ascending.Localize();
            this.rbDescending.ToolTip = UILabels.Descending.Localize();
            this.rbBalancedAscending.ToolTip = UILabels.BalancedAscending.Localize();
            this.rbBalancedDescending.ToolTip = UILabels.BalancedDescending.Localize();
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FIFunctionPidOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.grdContent.DataContext = this.FIFunctionPidOptions;

            // Any mode outside the four cases checks no button, leaving the buttons as they were.
            switch (this.FIFunctionPidOptions.PidWorkMode)
            {
                case Model.Common.PidWorkMode.Ascending:
                    this.rbAscending.IsChecked = true;
                    break;
                case Model.Common.PidWorkMode.Descending:
                    this.rbDescending.IsChecked = true;
                    break;
                case Model.Common.PidWorkMode.BalancedAscending:
                    this.rbBalancedAscending.IsChecked = true;
                    break;
                case Model.Common.PidWorkMode.BalancedDescending:
                    this.rbBalancedDescending.IsChecked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Bindings are cleared before the mode is read back, because the buttons are not bound and
        /// must be read directly.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.grdContent.DataContext = null;

            // IsChecked is a nullable bool, so HasValue is tested before Value. Buttons are tested
            // in this order and the first checked one wins; for example, if rbDescending is
            // checked, the mode becomes Descending.
            if (this.rbAscending.IsChecked.HasValue && this.rbAscending.IsChecked.Value)
            {
                this.FIFunctionPidOptions.PidWorkMode = Model.Common.PidWorkMode.Ascending;
            }
            else if (this.rbDescending.IsChecked.HasValue && this.rbDescending.IsChecked.Value)
            {
                this.FIFunctionPidOptions.PidWorkMode = Model.Common.PidWorkMode.Descending;
            }
            else if (this.rbBalancedAscending.IsChecked.HasValue && this.rbBalancedAscending.IsChecked.Value)
            {
                this.FIFunctionPidOptions.PidWorkMode = Model.Common.PidWorkMode.BalancedAscending;
            }
            else if (this.rbBalancedDescending.IsChecked.HasValue && this.rbBalancedDescending.IsChecked.Value)
            {
                this.FIFunctionPidOptions.PidWorkMode = Model.Common.PidWorkMode.BalancedDescending;
            }
        }
        #endregion
    }
}
