/*
 * Offers a subset of the same query wrappers as extension methods on CarParkLlpManager. Each one
 * builds a request with TokenFactory, runs it through ProcessToken and casts the reply with `as`
 * to the expected response type. A missing or differently typed reply therefore reaches the caller
 * as null.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager
{
    public static class CarParkLlpManagerExtensions
    {
        public static GetAllAvailableLaneResponse ProcessGetAllAvailableLane(this CarParkLlpManager manager)
        {
            var req = TokenFactory.GetAllAvailableLaneRequest();
            return manager.ProcessToken(req) as GetAllAvailableLaneResponse;
        }

        public static GetAllLlpElementTokenResponse ProcessGetAllLlpElementToken(this CarParkLlpManager manager)
        {
            var req = TokenFactory.GetAllLlpElementTokenRequest();
            return manager.ProcessToken(req) as GetAllLlpElementTokenResponse;
        }

        /// <summary>
        /// The uid is forwarded untouched; no range or existence check is done here.
        /// </summary>
        public static GetFirstAvailableLaneResponse ProcessGetFirstAvailableLane(this CarParkLlpManager manager, int uid)
        {
            var req = TokenFactory.GetFirstAvailableLaneElement(uid);
            return manager.ProcessToken(req) as GetFirstAvailableLaneResponse;
        }

        public static GetFirstAvailableLlpElementTokenResponse ProcessGetFirstAvailableLlpElementToken(this CarParkLlpManager manager, int objIdToFind)
        {
            var req = TokenFactory.GetFirstAvailableLlpElementTokenRequest(objIdToFind);
            return manager.ProcessToken(req) as GetFirstAvailableLlpElementTokenResponse;
        }

        /// <summary>
        /// neighbourToFind goes straight into the request, and a reply of any other type comes back
        /// as null.
        /// </summary>
        public static GetNeighboursTokenResponse ProcessGetNeighboursToken(this CarParkLlpManager manager, int neighbourToFind)
        {
            var req = TokenFactory.GetNeighboursTokenRequest(neighbourToFind);
            return manager.ProcessToken(req) as GetNeighboursTokenResponse;
        }
    }
}
