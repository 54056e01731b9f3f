/*
 * Sensors-list response. The request goes to the base, and the supplied HashSet of SensorObject is
 * exposed as SensorList by reference, so null in gives null out.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetSensorsListTokenResponse : TokenResponse
    {
        public HashSet<SensorObject> SensorList { get; internal set; }

        public GetSensorsListTokenResponse(GetSensorsListTokenRequest request, HashSet<SensorObject> response) 
            : base(request)
        {
            SensorList = response;
        }
    }


}
