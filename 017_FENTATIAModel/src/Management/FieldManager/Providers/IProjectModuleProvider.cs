using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    /// <summary>
    /// Builds the list of the project's modules to compare with the field.
    /// </summary>
    public interface IProjectModuleProvider
    {
        IList<ProjectModule> ProjectModules { get; }

        DateTime LastBuild { get; }

        void BuildProjectModules();
    }
}
