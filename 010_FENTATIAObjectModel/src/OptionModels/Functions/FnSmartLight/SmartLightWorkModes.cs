#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Implicit values from 0, so order matters if these are stored as numbers.
    /// </summary>
    public enum SmartLightWorkModes
    {
        Dimmer_Dali8,
        Dimmer_Dali,
        Dimmer_SmartDupline,
        Dimmer_Widup,
        Dimmer_10V,
        Constant_Dali8,
        Constant_Dali,
        Constant_SmartDupline,
        Constant_Widup,
        Constant_10V,
        DimmerWithColour_Dali8,
        ConstantWithColour_Dali8,
        BasicDimmer_Dupline,
        BasicDimmer_Doepke,
        OnOff_Relay,

        // Further modes of the other generations (values kept: the work mode option's range ends
        // at Dupline_RGB).
        TWDMX,
        Dali_Dimmer_LevelConstant,
        Dali_Dimmer_LevelFromInputConstant,
        Dupline_Dimmer_LevelConstant,
        Dupline_Dimmer_LevelFromInputConstant,
        Dupline_RGB,
        // The default of the smart-light action editors: an action applied once, at its time.
        Punctual,
        // The modes the action editors' views start from: none yet, the option editing and the
        // editing of the disabled automations.
        Invalid = -1,
        ModeOption = 22,
        EditDisableAutomations = 23
    }
}
