/*
 * Lists five DALI load limits, numbered 0 to 4 in the order declared.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    public enum LoadDaliTypes
    {
        Dali8LowestLevel,
        Dali8HighestLevel,
        Dali8LowestTc,
        Dali8HighestTc,
        Dali8HighestFadeRate
    }
}
