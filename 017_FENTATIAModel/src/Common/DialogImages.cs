namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Image of a DialogInfo; Info is its default.
    /// </summary>
    public enum DialogImages
    {
        Info
    }
}
