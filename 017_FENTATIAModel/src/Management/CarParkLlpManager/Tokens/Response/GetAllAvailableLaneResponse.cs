/*
 * Response to GetAllAvailableLaneRequest. The constructor hands the request to the TokenResponse
 * base, then stores the given list of lane numbers as AvailableLane by reference, without copying
 * it. Later changes to that list therefore show through, and a null list stays null.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetAllAvailableLaneResponse : TokenResponse
    {
        #region Public Properties

        public List<int> AvailableLane { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public GetAllAvailableLaneResponse(GetAllAvailableLaneRequest request, List<int> response) : base(request)
        {
            AvailableLane = response;
        }

        #endregion Public Constructors
    }
}
