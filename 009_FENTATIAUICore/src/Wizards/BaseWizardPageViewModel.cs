namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// The model of one wizard step (WizardStepPage.IPageViewModel).
    /// </summary>
    public class BaseWizardPageViewModel : IWizardPageViewModel
    {
        protected FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();
    }
}
