/*
 * Carries old-format objects keyed by int and the BacnetObject list to update, with UI options
 * kept in the base Option.
 */
using FENTATIA.Model.Management.Bacnet.Providers;
using System.Collections.Generic;
using FENTATIA.Model.Serializations;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class ConvertRequest : TokenRequest
    {
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public Dictionary<int, OldBacnetObjectMapReloadTemplate> OldObjectsDic { get; internal set; }
        public IList<BacnetObject> BacnetObjectListToUpdate { get; set; }

        public ConvertRequest()
        {
            // The parameterless form leaves both collections null. Only BacnetObjectListToUpdate
            // can be set publicly afterwards.
            OldObjectsDic = null;
        }
        public ConvertRequest(Dictionary<int, OldBacnetObjectMapReloadTemplate> oldObjectsDic, IList<BacnetObject> bacnetObjectListToUpdate)
        {
            OldObjectsDic = oldObjectsDic;
            BacnetObjectListToUpdate = bacnetObjectListToUpdate;
        }
    }
}
