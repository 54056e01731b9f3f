using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// The elements of a project as the element repository saves and loads them.
    /// </summary>
    public class ElementModel
    {
        public List<ElementInfo> InfoList { get; } = new List<ElementInfo>();
    }
}
