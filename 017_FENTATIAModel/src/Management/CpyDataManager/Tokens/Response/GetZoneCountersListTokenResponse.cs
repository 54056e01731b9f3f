/*
 * Zone-counters-list response that hands its request to the base and stores the supplied HashSet
 * of ZoneCounterObject as is. The internal setter limits replacement to this assembly.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Response
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetZoneCountersListTokenResponse : TokenResponse
    {
        public HashSet<ZoneCounterObject> ZoneCountersList { get; internal set; }

        public GetZoneCountersListTokenResponse(GetZoneCountersListTokenRequest request, HashSet<ZoneCounterObject> response) 
            : base(request)
        {
            ZoneCountersList = response;
        }
    }


}
