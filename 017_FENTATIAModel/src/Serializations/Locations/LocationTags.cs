using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.Locations
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione dei locations
    /// </summary>
    enum LocationTags : int
    {
        /// <summary>
        /// Member names double as XML tag names, so renaming one changes what the reader expects in
        /// existing files.
        /// </summary>
        locations,
        location,
        id,
        parent_id,
        display_name,
        unique_id,
        debug_name
    }
}
