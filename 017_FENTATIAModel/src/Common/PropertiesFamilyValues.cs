namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Signal numbers of the smart relay modules (SH2RE...), passed as the counter of their
    /// signals: the outputs first, then the three diagnostics, then the bus voltage, the order
    /// the other smart modules number them in.
    /// </summary>
    public enum PropertiesFamilyValues
    {
        Module_Rele_Out_1 = 1,
        Module_Rele_Out_2 = 2,
        Module_Rele_Out_3 = 3,
        Module_Rele_Out_4 = 4,
        Module_DiagnosticSignal_Presence = 5,
        Module_DiagnosticSignal_ConfigurationOk = 6,
        Module_DiagnosticSignal_QualityIndex = 7,
        Module_Analogue_VBus = 8
    }
}
