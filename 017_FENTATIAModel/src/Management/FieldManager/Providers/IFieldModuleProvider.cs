using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    /// <summary>
    /// Gives the modules found in the field.
    /// </summary>
    public interface IFieldModuleProvider
    {
        IList<FieldModule> FieldModules { get; }

        /// <summary>When the list was last built.</summary>
        DateTime LastBuild { get; }

        void BuildFieldModules();
    }
}
