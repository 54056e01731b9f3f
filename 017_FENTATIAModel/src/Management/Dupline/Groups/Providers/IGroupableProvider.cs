using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Dupline.Groups.Providers
{
    /// <summary>
    /// Builds the list of the outputs that can be put in signal groups, highest priority first.
    /// </summary>
    internal interface IGroupableProvider
    {
        IList<GroupableElement> GroupableElements { get; }

        DateTime LastBuild { get; }

        void BuildGroupableElements();
    }
}
