namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// Custom actions passed between a wizard's steps, its model and its controller.
    /// </summary>
    public interface IWizardActions
    {
        void CustomActionNotify(WizardCustomActionArgs args);

        void CustomActionResponse(WizardCustomActionArgs args);
    }
}
