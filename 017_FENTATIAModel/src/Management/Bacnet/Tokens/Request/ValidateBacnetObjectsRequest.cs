/*
 * Carries a concrete List of BacnetObject to validate; the list can be replaced only inside the
 * assembly after construction.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class ValidateBacnetObjectsRequest : TokenRequest
    {
        public List<BacnetObject> BacnetObjectList { get; internal set; }

        public ValidateBacnetObjectsRequest(List<BacnetObject> bacnetObjectList)
        {
            BacnetObjectList = bacnetObjectList;
        }
    }
}
