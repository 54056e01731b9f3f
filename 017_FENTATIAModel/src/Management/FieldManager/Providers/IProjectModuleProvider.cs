using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    /// <summary>
    /// Gives the modules of the project, as the field manager compares them with the field.
    /// </summary>
    public interface IProjectModuleProvider
    {
        IList<ProjectModule> ProjectModules { get; }

        /// <summary>When the list was last built.</summary>
        DateTime LastBuild { get; }

        void BuildProjectModules();
    }
}
