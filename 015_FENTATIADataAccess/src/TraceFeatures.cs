namespace FENTATIA.DataAccess
{
    /// <summary>
    /// Log tags of the data-access features; the NLog extensions take the tags as an array.
    /// </summary>
    public static class TraceFeatures
    {
        public static readonly string[] DataAccess = { "DataAccess" };
    }
}
