/*
 * A wizard step that edits the disable-signals options item of the twin output group. The item is
 * registered through AddFunctionItem when the page is built. While the step is shown the header is
 * bound to the wizard view model and the default-output-status radio control to the item; hiding
 * unbinds both, and OnBeforeAdvancedHide resets the item.
 */
using System.Windows;
using System.Windows.Controls;

using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001
{
    /// <summary>
    /// Interaction logic for Step_DisableSignalsOptions.xaml
    /// </summary>
    public partial class Step_DisableSignalsOptions : WizardStepPage
    {
        #region Constants

        #endregion

        #region Fields

        #endregion

        #region Construction

        public Step_DisableSignalsOptions(FunctionItemTwinAnDigDisableSignalsOptions fiTwinAnDigOutputGroupOptions, BaseKey header)
        {
            this.InitializeComponent();

            this.UIStepName = header;

            // Registering the item with AddFunctionItem ties it to this step of the wizard.
            this.FITwinAnDigStep_DisableSignalsOptions = fiTwinAnDigOutputGroupOptions;
            this.AddFunctionItem(this.FITwinAnDigStep_DisableSignalsOptions);
        }

        #endregion

        #region Properties
        private FunctionItemTwinAnDigDisableSignalsOptions FITwinAnDigStep_DisableSignalsOptions { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Left empty, so no label text is set from code on this page.
        /// </summary>
        protected override void OnLocalizePage()
        {
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FITwinAnDigStep_DisableSignalsOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            // The radio control binds straight to the options item, not to the view model.
            this.rbDefaultOutputStatus.DataContext = FITwinAnDigStep_DisableSignalsOptions;
        }

        /// <summary>
        /// Clearing the data contexts leaves a hidden step with no link to the item or view model.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.rbDefaultOutputStatus.DataContext = null;
        }


        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        #endregion
    }
}
