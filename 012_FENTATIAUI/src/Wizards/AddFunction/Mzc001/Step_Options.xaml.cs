/*
 * Wizard page for the Mzc options step. The constructor stores the settings item, sets the step
 * name and registers the item through AddFunctionItem. OnBeforeShow then binds the header to the
 * wizard view model and the content grid to the settings, OnBeforeHide clears both, and
 * OnBeforeAdvancedHide resets the settings.
 */
#region Using

using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using FENTATIA.UI.Wizards.AddFunction.Counter001;

#endregion

namespace FENTATIA.UI.Wizards.AddFunction.Mzc001
{
    /// <summary>
    /// Interaction logic for Step_Options.xaml
    /// </summary>
    public partial class Step_Options : WizardStepPage
    {
        #region Cnst

        /// <summary>
        /// constructor
        /// </summary>
        public Step_Options(FunctionItemMzcSettings fiDpoSettings, BaseKey header)
        {
            InitializeComponent();

            UIStepName = header;
            // The settings item is kept in a property so the show, hide and reset hooks can reach
            // it after construction.
            FiMzcSettings = fiDpoSettings;

            AddFunctionItem(FiMzcSettings);
        }

        #endregion

        #region Fields

        private FunctionItemMzcSettings FiMzcSettings { get; set; }

        #endregion

        #region Methods

        protected override void OnLocalizePage()
        {
        }

        public override void OnBeforeAdvancedHide()
        {
            FiMzcSettings.Reset();
        }

        protected override void OnBeforeShow()
        {
            UwpHeader.DataContext = IWizardViewModel;
            GrdContent.DataContext = FiMzcSettings;
        }

        protected override void OnBeforeHide()
        {
            GrdContent.DataContext = UwpHeader.DataContext = null;
        }
        #endregion
        #region Properties

        private Counter001.FnViewModel WizardViewModel => (Counter001.FnViewModel) IWizardViewModel;

        #endregion

    }
}
