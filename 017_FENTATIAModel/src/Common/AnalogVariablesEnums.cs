namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Filter the controller applies to an analogue variable; its settings (interval time, k value,
    /// sampling time, span) are held beside it in OptionAnalogueSignal.
    /// </summary>
    public enum AnalogVariablesFilterType
    {
        None = 0
    }

    /// <summary>
    /// Family of an analogue variable (OptionAnalogueSignal.VarFamily).
    /// </summary>
    public enum AnalogVariablesVarFamily
    {
        None = 0
    }
}
