namespace FENTATIA.Model.Common
{
    /// <summary>
    /// mode used for the queued functions
    /// </summary>
    public enum Modalities
    {
        /// <summary>
        /// Create is zero and therefore the default for an unset Modalities value.
        /// </summary>
        Create,
        Edit
    }
}
