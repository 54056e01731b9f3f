/*
 * A wizard step that edits the group options item of the twin output group. The item is registered
 * through AddFunctionItem at construction. While the step is shown the header is bound to the
 * wizard view model, and the content grid and the instant-priority-update radio control to the
 * item. Hiding clears all three data contexts, and OnBeforeAdvancedHide resets the item.
 */
using System.Linq.Expressions;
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
    /// Interaction logic for Step_GroupOptions.xaml
    /// </summary>
    public partial class Step_GroupOptions : WizardStepPage
    {
        #region Constants

        #endregion

        #region Fields

        #endregion

        #region Construction

        public Step_GroupOptions(FunctionItemTwinAnDigOutputGroupOption fiTwinAnDigOutputGroupOptions, BaseKey header)
        {
            this.InitializeComponent();

            this.UIStepName = header;

            this.FITwinAnDigOutputGroupOptions = fiTwinAnDigOutputGroupOptions;
            // Registering the item with AddFunctionItem ties it to this step of the wizard.
            this.AddFunctionItem(this.FITwinAnDigOutputGroupOptions);
        }

        #endregion

        #region Properties
        private FunctionItemTwinAnDigOutputGroupOption FITwinAnDigOutputGroupOptions { get; set; }

        #endregion

        #region Methods

        protected override void OnLocalizePage()
        {
        }
        
        public override void OnBeforeAdvancedHide()
        {
            this.FITwinAnDigOutputGroupOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;


            // The grid and the radio control both take the item itself as their DataContext, so
            // their bindings resolve against its members.
            grdContent.DataContext = this.FITwinAnDigOutputGroupOptions;
            rbInstantPriorityUpdate.DataContext = this.FITwinAnDigOutputGroupOptions;
        }

        /// <summary>
        /// All three data contexts set in OnBeforeShow are cleared here.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            
            grdContent.DataContext = null;
            rbInstantPriorityUpdate.DataContext = null;
        }


        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        #endregion
    }
}
