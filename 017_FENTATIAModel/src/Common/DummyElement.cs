using FENTATIA.Model.Core;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// An element that stands for nothing installed: the grouping rows of the wizards' signal trees
    /// (function states, system functions), named and given a family by their creator.
    /// </summary>
    public class DummyElement : AbstractElement
    {
        public DummyElement() : base(ElementFamilies.Undefined)
        { }
    }
}
