/*
 * Carries the input for a compile: either a map templates provider or a BacnetObject list to
 * update, one per constructor.
 */
using FENTATIA.Model.Management.Bacnet.Providers;
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class CompileRequest : TokenRequest
    {
        public IBacnetMapTemplatesProvider MappableProvider { get; internal set; }
        public IList<BacnetObject> BacnetObjectListToUpdate { get; internal set; }
        /// <summary>
        /// Reads the base Option through an as cast, so it returns null when Option holds another
        /// TokenOption type.
        /// </summary>
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }
        public CompileRequest(IBacnetMapTemplatesProvider mappableProvider)
        {
            MappableProvider = mappableProvider;
        }

        public CompileRequest(IList<BacnetObject> bacnetObjectListToUpdate)
        {
            MappableProvider = null;
            BacnetObjectListToUpdate = bacnetObjectListToUpdate;
        }
    }
}
