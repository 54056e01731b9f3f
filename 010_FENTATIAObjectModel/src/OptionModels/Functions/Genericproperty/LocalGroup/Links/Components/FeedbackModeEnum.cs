/*
 * Feedback modes with fixed values 0 to 6; Off is 0, the default.
 */
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

public enum FeedbackModeEnum
{
    Off = 0,
    On = 1,
    FastFlashing = 2,
    Flashing = 3,
    SlowFlashing = 4,
    EnableBlinks = 5,
    EnableCustom = 6
}
