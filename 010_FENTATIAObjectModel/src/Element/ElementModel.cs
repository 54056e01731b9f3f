using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// The elements of a sub-project as they are saved to and loaded from its database.
    /// </summary>
    public class ElementModel
    {
        public List<ElementInfo> InfoList { get; } = new List<ElementInfo>();
    }
}
