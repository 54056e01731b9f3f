namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Choices of an input of a glass dimmer panel that works as a dimmer interface: which of the
    /// four dimmer interfaces (or adjustment keys) it drives, and what a press does (nothing, a scene,
    /// toggle off/scene 1, full level). Zero is the default, so a field that was never set reads as
    /// Opt_Off.
    /// </summary>
    public enum DimmerInterfaceOptions
    {
        Opt_Off = 0,
        Opt_S1 = 1,
        Opt_ToggleOffS1 = 2,
        Opt_S2 = 3,
        Opt_S3 = 4,
        Opt_S4 = 5,
        Opt_S5 = 6,
        Opt_FullPercentage = 7,
        Dimmer_Interface_1 = 11,
        Dimmer_Interface_2 = 12,
        Dimmer_Interface_3 = 13,
        Dimmer_Interface_4 = 14,
        Adjustment1 = 21,
        Adjustment2 = 22,
        Adjustment3 = 23,
        Adjustment4 = 24,
    }
}
