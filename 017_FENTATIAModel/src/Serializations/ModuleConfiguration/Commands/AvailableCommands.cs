/*
 * None is 0 and the default. S1–S8 take 1–8, R1–R4 take 9–12 and W1–W9 take 13–21. EepromTable is
 * 22 and Diagnostics is 23.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    /// <summary>
    /// Comandi Dupline disponibili in Dupline Setup
    /// </summary>
    public enum AvailableCommands : int
    {
        None,
        S1,
        S2,
        S3,
        S4,
        S5,
        S6,
        S7,
        S8,
        R1,
        R2,
        R3,
        R4,

        W1,
        W2,
        W3,
        W4,
        W5,
        W6,
        W7,
        W8,
        W9,
        EepromTable,
        Diagnostics
    }
}
