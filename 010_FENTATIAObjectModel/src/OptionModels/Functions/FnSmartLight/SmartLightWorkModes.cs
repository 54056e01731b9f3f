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
        OnOff_Relay
    }
}
