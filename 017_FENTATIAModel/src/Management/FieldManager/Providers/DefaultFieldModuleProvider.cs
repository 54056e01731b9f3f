/*
 * Holds a list of field modules that BuildFieldModules only empties, stamping LastBuild with local
 * time, so it stays empty unless callers add to the exposed list themselves.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Management.FieldManager;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    public class DefaultFieldModuleProvider : IFieldModuleProvider
    {
	    private  IList<FieldModule> _fieldModules;

        public DefaultFieldModuleProvider()
        {
            _fieldModules = new List<FieldModule>();
        }

        public IList<FieldModule> FieldModules
        {
            get
            {
                return _fieldModules;
            }
        }

        public DateTime LastBuild { get; private set; }

        public void BuildFieldModules()
        {
            LastBuild = DateTime.Now;
            // Clear keeps the same list instance, so any reference taken earlier from FieldModules
            // sees the emptied contents.
            _fieldModules.Clear();
        }
    }
}
