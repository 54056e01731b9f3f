/*
 * Response pairing a ValidateLlpElementTokenRequest with a list of CarParkLlpObject, exposed as
 * CarParkLlpObjInError. The constructor forwards the request to the TokenResponse base and keeps
 * the list reference as given, without copying it.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class ValidateLlpElementTokenResponse : TokenResponse
    {
        #region Public Properties

        public List<CarParkLlpObject> CarParkLlpObjInError { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public ValidateLlpElementTokenResponse(ValidateLlpElementTokenRequest request, List<CarParkLlpObject> response) : base(request)
        {
            CarParkLlpObjInError = response;
        }

        #endregion Public Constructors
    }
}
