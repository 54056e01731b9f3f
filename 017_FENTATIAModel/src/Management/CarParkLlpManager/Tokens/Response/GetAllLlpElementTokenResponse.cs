/*
 * Response pairing GetAllLlpElementTokenRequest with a list of CarParkLlpObject. The constructor
 * passes the request to the TokenResponse base and stores the list reference as given, null
 * included.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetAllLlpElementTokenResponse : TokenResponse
    {
        public List<CarParkLlpObject> CarParkLlpObj { get; internal set; }

        public GetAllLlpElementTokenResponse(GetAllLlpElementTokenRequest request, List<CarParkLlpObject> response) : base(request)
        {
            CarParkLlpObj = response;
        }
    }
}
