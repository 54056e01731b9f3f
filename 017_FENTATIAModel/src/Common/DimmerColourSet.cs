namespace FENTATIA.Model.Common
{
    /// <summary>
    /// What the colour setting of a dimmer action drives (UWPDimmerColourSet).
    /// </summary>
    public enum DimmerColourSet
    {
        Colour_Temperature,
        Colour_Intensity,
        RGB_Other
    }
}
