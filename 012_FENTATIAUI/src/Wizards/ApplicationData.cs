namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// What a caller may hand to a settings wizard of WizardHelper (project settings, date and
    /// time, DynDNS) and get back; the callers pass none and the wizards read none.
    /// </summary>
    public class ApplicationData
    {
    }
}
