/*
 * Returns the BacnetObject list for an owner lookup. The list is stored as passed and can be
 * replaced only inside the assembly.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class GetBacnetObjectListByOwnerIdResponse : TokenResponse
    {
        public List<BacnetObject> BacnetObjectList { get; internal set; }

        public GetBacnetObjectListByOwnerIdResponse(TokenRequest request, List<BacnetObject> bacnetObjectList) :
            base(request)
        {
            BacnetObjectList = bacnetObjectList;
        }
    }
}
