namespace FENTATIA.Assets
{
    /// <summary>
    /// Unit labels (Asset.UnitLabel) an option gives its assets; Empty shows the value with no unit.
    /// </summary>
    public static class AssetFormat
    {
        public const string Empty = "";
    }
}
