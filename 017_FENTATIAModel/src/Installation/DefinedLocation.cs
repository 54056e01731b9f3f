using FENTATIA.Model.Common;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// Contains the association between a name given by the user, an element family and the keyIndex for a single module
    /// or function location.
    /// </summary>
    public class DefinedLocation
    {
        /// <summary>
        /// Name chosen by the user for this location.
        /// </summary>
        public string CustomName { get; set; }
        public ElementFamilies ElementFam { get; set; }
        /// <summary>
        /// Key index of the module or function location this name is associated with.
        /// </summary>
        public int KeyIndex { get; set; }
    }
}
