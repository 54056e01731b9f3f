using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    /// <summary>
    /// Builds the list of the modules found in the field.
    /// </summary>
    public interface IFieldModuleProvider
    {
        IList<FieldModule> FieldModules { get; }

        DateTime LastBuild { get; }

        void BuildFieldModules();
    }
}
