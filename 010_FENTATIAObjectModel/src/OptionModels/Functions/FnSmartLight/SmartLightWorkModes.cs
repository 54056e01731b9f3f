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

        // Names of the other generations: the same mode where one stands, else a mode of its own.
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
        EditDisableAutomations = 23,
        TWDALI = DimmerWithColour_Dali8,
        Dali_Type_8 = Dimmer_Dali8,
        Dali_Type_8_WithLevelFromInput = Constant_Dali8,
        Dali_Type_8_WithColourTempFromInput = DimmerWithColour_Dali8,
        Dali_Type_8_WithBothLevelTcFromInput = ConstantWithColour_Dali8,
        Dali_Dimmer = Dimmer_Dali,
        Dali_Dimmer_LevelFromInput = Constant_Dali,
        Dupline_Dimmer = Dimmer_SmartDupline,
        Dupline_Dimmer_LevelFromInput = Constant_SmartDupline,
        Dupline = BasicDimmer_Dupline,
        Dupline_NoDim = OnOff_Relay,
        // The names the work-mode selection control gives the same modes.
        ModeDimmerDeviceDali8 = Dimmer_Dali8, ModeDimmerDeviceDali = Dimmer_Dali, ModeDimmerDeviceSmartDuplineDimmer = Dimmer_SmartDupline,
        ModeDimmerDeviceWiDupDimmer = Dimmer_Widup, ModeDimmerDevice10VDimmer = Dimmer_10V, ModeConstantDeviceDali8 = Constant_Dali8,
        ModeConstantDeviceDali = Constant_Dali, ModeConstantDeviceSmartDuplineDimmer = Constant_SmartDupline, ModeConstantDeviceWiDupDimmer = Constant_Widup,
        ModeConstantDevice10VDimmer = Constant_10V, ModeDimmerWithColourDeviceDali8 = DimmerWithColour_Dali8,
        ModeConstantWithColourDeviceDali8 = ConstantWithColour_Dali8, ModeBasicDimmerDeviceDuplineDimmer = BasicDimmer_Dupline,
        ModeBasicDimmerDeviceDoepkeDimmer = BasicDimmer_Doepke, ModeOnOffDeviceRele = OnOff_Relay
    }
}
