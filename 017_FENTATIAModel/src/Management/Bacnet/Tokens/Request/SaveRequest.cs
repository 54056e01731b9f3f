/*
 * Carries the BacnetObject list to save, stored as passed, with UI options read from the base
 * Option through an as cast.
 */
using FENTATIA.Model.Management.Bacnet.Providers;
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class SaveRequest : TokenRequest
    {
        public IList<BacnetObject> BacnetObjectList { get; internal set; }

        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }
        public SaveRequest(IList<BacnetObject> bacnetObjectList)
        {
            BacnetObjectList = bacnetObjectList;
        }
    }
}
