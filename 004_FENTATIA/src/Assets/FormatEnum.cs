namespace FENTATIA.Assets
{
    /// <summary>
    /// Display format of an asset value; Dp1 to Dp3 give the number of decimal places.
    /// </summary>
    public enum FormatEnum
    {
        None,
        Dp0,
        Dp1,
        Dp2,
        Dp3,
        Enum,
        Epoch,
        DataTime,
        TimeSpan,
        Text,
        Bool,
    }
}
