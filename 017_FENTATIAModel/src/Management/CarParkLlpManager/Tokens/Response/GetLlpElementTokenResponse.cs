/*
 * Response pairing a GetLlpElementTokenRequest with a single CarParkLlpObject. The constructor
 * forwards the request to the TokenResponse base and stores the object reference as given,
 * including null.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetLlpElementTokenResponse : TokenResponse
    {
        #region Public Properties

        public CarParkLlpObject CarParkLlpObj { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public GetLlpElementTokenResponse(GetLlpElementTokenRequest request, CarParkLlpObject response) : base(request)
        {
            CarParkLlpObj = response;
        }

        #endregion Public Constructors
    }
}
