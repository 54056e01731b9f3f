namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// The model of one wizard step, as the signal controls of a step keep it (Bind(wizPage, item)).
    /// </summary>
    public interface IWizardPageViewModel
    {
    }
}
