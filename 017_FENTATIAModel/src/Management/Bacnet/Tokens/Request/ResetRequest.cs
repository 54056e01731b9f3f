/*
 * Carries the BacnetObject list to update for a reset, plus UI options read from the base Option
 * through an as cast.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class ResetRequest : TokenRequest
    {
        public IList<BacnetObject> BacnetObjectListToUpdate { get; internal set; }

        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public ResetRequest(IList<BacnetObject> bacnetObjectListToUpdate)
        {
            BacnetObjectListToUpdate = bacnetObjectListToUpdate;
        }
    }
}
