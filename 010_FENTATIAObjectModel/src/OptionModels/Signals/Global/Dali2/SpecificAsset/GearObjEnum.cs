/*
 * Two gear object kinds with fixed values; Basic is 0, the default.
 */
namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

public enum GearObjEnum
{
    Basic=0,
    Tc=1,
}
