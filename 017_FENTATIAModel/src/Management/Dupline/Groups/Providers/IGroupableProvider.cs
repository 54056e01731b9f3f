namespace FENTATIA.Model.Management.Dupline.Groups.Providers
{
    using Core;
    using Core.Functions;
    using Helpers;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Gives the installation's elements that can be put in Dupline groups.
    /// </summary>
    internal interface IGroupableProvider
    {
        /// <summary>The elements found by the last build, highest priority first.</summary>
        IList<GroupableElement> GroupableElements { get; }

        /// <summary>When the elements were last built; MinValue before the first build.</summary>
        DateTime LastBuild { get; }

        void BuildGroupableElements();
    }
}
