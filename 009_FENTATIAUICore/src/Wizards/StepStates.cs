namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// State of a step's entry in the step menu.
    /// </summary>
    public enum StepStates
    {
        None
    }
}
