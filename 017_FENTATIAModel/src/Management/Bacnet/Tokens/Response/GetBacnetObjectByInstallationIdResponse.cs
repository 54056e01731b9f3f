/*
 * Returns the BacnetObject found for a lookup by Uid; the constructor accepts only a
 * GetBacnetObjectByInstallationIdRequest.
 */
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class GetBacnetObjectByInstallationIdResponse : TokenResponse
    {
        public GetBacnetObjectByInstallationIdResponse(GetBacnetObjectByInstallationIdRequest request, BacnetObject bacneetObject) : base(request)
        {
            BacnetObject = bacneetObject;
        }

        public BacnetObject BacnetObject { get; internal set; }
    }
}
