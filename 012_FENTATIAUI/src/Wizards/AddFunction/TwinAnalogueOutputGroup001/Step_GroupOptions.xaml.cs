/*
 * Wizard step that edits a FunctionItemTwinAnDigOutputGroupOption item of a twin analogue output
 * group. The item is registered with the page at construction, bound to the content grid while the
 * page is shown and unbound when it hides. The header binds to the wizard's view model over the
 * same span. Values reach the item only through the grid's bindings; no code here copies them.
 */
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Core.Functions;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutputGroup001
{
    /// <summary>
    /// Interaction logic for Step_GroupOptions.xaml
    /// </summary>
    public partial class Step_GroupOptions : WizardStepPage
    {
        #region Constructors

        public Step_GroupOptions(FunctionItemTwinAnDigOutputGroupOption fiTwinAnDigOutputGroupOptions, BaseKey header)
        {
            InitializeComponent();
            UIStepName = header;
            this.FITwinAnDigOutputGroupOptions = fiTwinAnDigOutputGroupOptions;
            AddFunctionItem(this.FITwinAnDigOutputGroupOptions);
        }
        #endregion Constructors

        #region Properties

        private FunctionItemTwinAnDigOutputGroupOption FITwinAnDigOutputGroupOptions { get; set; }

        #endregion Properties

        #region Overrides

        protected override void OnLocalizePage()
        {
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FITwinAnDigOutputGroupOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            grdContent.DataContext = this.FITwinAnDigOutputGroupOptions;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            // Clearing both DataContexts on hide leaves no binding to the item while another step
            // is shown.
            grdContent.DataContext = null;
        }


        
        #endregion Overrides

        #region Private Endregion

        /// <summary>
        /// Casts to FnViewModel; throws InvalidCastException if the wizard holds a different view
        /// model type.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)this.IWizardViewModel;
            }
        }
        #endregion Private Endregion
    }
}
