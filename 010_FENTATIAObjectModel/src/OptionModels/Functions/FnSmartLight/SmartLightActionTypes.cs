#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Implicit values from 0, so ActionType1 is 0 and the numeric value is one less than the
    /// number in the name.
    /// </summary>
    public enum SmartLightActionTypes
    {
        ActionType1_command,
        ActionType2_function,
        ActionType3_predefinedScene,
        ActionType4_sequence,
        ActionType5_energySave,
        ActionType6_roomPresence,
        ActionType7_dayNight,
        ActionType8_RTC,
        ActionType9_corridor,
        ActionType10_actionCommands,

        // Kinds of action page of the other generations' signal options and live panels; they
        // carry no controller code of their own. Empty: no page chosen yet.
        Binary,
        Analogue,
        Rising,
        Live,
        Empty,
        // The default kind of the smart-light action editors: a level (and colour) to set.
        Level,
        // The kinds the live and v1 action editors start from: a scene, artificial light.
        Scene = 16,
        Artificial = 17
    }
}
