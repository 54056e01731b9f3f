namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// The area of the wizard that a WizardCustomActionArgs is meant for.
    /// </summary>
    public enum WizardParts
    {
        UpperRightPanel,
        ActionLinkMessage,
        Navigation,
        TopHeader,
        StepConfiguration,
        StepDiagnostic,
        StepMultiAdd,
        StepOnLine,
        StepProgramming
    }
}
