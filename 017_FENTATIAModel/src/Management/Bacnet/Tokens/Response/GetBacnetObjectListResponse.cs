/*
 * Returns the BacnetObject list for a list request. Any TokenRequest is accepted, and the list is
 * stored as passed.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class GetBacnetObjectListResponse : TokenResponse
    {
        public List<BacnetObject> BacnetObjectList { get; internal set; }

        public GetBacnetObjectListResponse(TokenRequest request, List<BacnetObject> bacnetObjectList) :
            base(request)
        {
            BacnetObjectList = bacnetObjectList;
        }
    }
}
