using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization
{
    /// <summary>
    /// Mode for visualizing the <see cref="BaseKey"/>.
    /// </summary>
    public enum ViewMode
    {
        Default,
        /// <summary>
        /// FullKeys and LastPart differ only in how much of the key path is shown.
        /// </summary>
        FullKeys,   // Show all parts in Key
        LastPart,   // Show only last part in Key
        OldKeys,
        Key = FullKeys,
    }
}
