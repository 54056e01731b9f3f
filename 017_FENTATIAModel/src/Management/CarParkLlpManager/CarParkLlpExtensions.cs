/*
 * Wraps each request-and-response exchange with a CarParkLlpManager as an extension method. Each
 * method has TokenFactory build a request token and passes it to the manager's ProcessToken. It
 * returns the reply either as the base TokenResponse or cast with `as` to the response type its
 * query expects. Because of that cast, a caller gets null both when ProcessToken returns null and
 * when it returns another type, so results need a null check. One helper goes further and unwraps
 * the CarParkLlpObject from a single-element lookup.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager
{
    public static class CarParkLlpExtensions
    {
        /// <summary>
        /// Returns the untyped TokenResponse, so callers must inspect or cast it themselves to
        /// learn how the delete went.
        /// </summary>
        public static TokenResponse ProcessDeleteLlpElementToken(this CarParkLlpManager manager, int objectId)
        { 
            return manager.ProcessToken(TokenFactory.DeleteLlpElementTokenRequest(objectId));
        }

        public static GetAllAvailableLaneResponse ProcessGetAllAvailableLane(this CarParkLlpManager manager)
        {
            var req = TokenFactory.GetAllAvailableLaneRequest();
            // If the manager answers with any other TokenResponse subtype, `as` yields null
            // instead of throwing InvalidCastException.
            return manager.ProcessToken(req) as GetAllAvailableLaneResponse;
        }

        public static GetAllLlpElementTokenResponse ProcessGetAllLlpElementToken(this CarParkLlpManager manager)
        {
            var req = TokenFactory.GetAllLlpElementTokenRequest();
            return manager.ProcessToken(req) as GetAllLlpElementTokenResponse;
        }

        public static GetFirstAvailableLaneResponse ProcessGetFirstAvailableLane(this CarParkLlpManager manager, int uid)
        {
            var req = TokenFactory.GetFirstAvailableLaneElement(uid);
            return manager.ProcessToken(req) as GetFirstAvailableLaneResponse;
        }

        public static GetFirstAvailableLineResponse ProcessGetFirstAvailableLine(this CarParkLlpManager manager, int uid)
        {
            var req = TokenFactory.GetFirstAvailableLineElement(uid);
            // Same pattern as the lane lookup, but built with the line-level factory method and
            // cast to the line response type.
            return manager.ProcessToken(req) as GetFirstAvailableLineResponse;
        }

        public static GetFirstAvailableLlpElementTokenResponse ProcessGetFirstAvailableLlpElementToken(this CarParkLlpManager manager, int objIdToFind)
        {
            var req = TokenFactory.GetFirstAvailableLlpElementTokenRequest(objIdToFind);
            return manager.ProcessToken(req) as GetFirstAvailableLlpElementTokenResponse;
        }

        public static GetLlpElementTokenResponse ProcessGetLlpElementToken(this CarParkLlpManager manager, int objIdToFind)
        {
            var req = TokenFactory.GetLlpElementTokenRequest(objIdToFind);
            return manager.ProcessToken(req) as GetLlpElementTokenResponse;
        }

        /// <summary>
        /// Returns the element found for objIdToFind, or null when there is no typed response or
        /// the response carries no object.
        /// </summary>
        public static CarParkLlpObject ProcessGetLlpElementTokenAsCarParkLlpObject(this CarParkLlpManager manager, int objIdToFind)
        {
            // Reuses the typed wrapper above, so a reply of the wrong type already arrives here as
            // null.
            var res = ProcessGetLlpElementToken(manager, objIdToFind);
            CarParkLlpObject obj = null;
            // Checking res first avoids a NullReferenceException when the cast failed; obj
            // otherwise stays null.
            if (res != null && res.CarParkLlpObj != null)
            {
                obj = res.CarParkLlpObj;
            }
            return obj;
        }

        public static GetNeighboursTokenResponse ProcessGetNeighboursToken(this CarParkLlpManager manager, int neighbourToFind)
        {
            var req = TokenFactory.GetNeighboursTokenRequest(neighbourToFind);
            return manager.ProcessToken(req) as GetNeighboursTokenResponse;
        }

        public static TokenResponse ProcessResetLlpModuleToken(this CarParkLlpManager mng, int lane, int line, int position)
        {
            return mng.ProcessToken(TokenFactory.ResetLlpModuleTokenRequest(lane, line, position));
        }

        public static TokenResponse ProcessSaveToDbToken(this CarParkLlpManager mng, int subProjectIndex)
        {
            // Save and the load below share one shape: the sub-project index goes into the token
            // and the raw TokenResponse is returned.
            return mng.ProcessToken(TokenFactory.SaveTokenRequest(subProjectIndex));
        }

        public static TokenResponse ProcessLoadToDbToken(this CarParkLlpManager mng, int subProjectIndex)
        {
            return mng.ProcessToken(TokenFactory.LoadTokenRequest(subProjectIndex));
        }

        public static TokenResponse ProcessUpdateLlpElementModule(this CarParkLlpManager mng, int objectId, int? lane = null, int? line = null, int? position = null)
        {
            // Lane, line and position default to null and are forwarded as they are, nulls
            // included; what a null means is left to the factory and manager.
            return mng.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(objectId, lane, line, position));
        }

        public static TokenResponse UpdateLlpElementTokenRequestRoot(this CarParkLlpManager mng, int objectId, int? lane = null, int? line = null, int? position = null)
        {
            // The root, lane and line variants take identical arguments and differ only in which
            // factory method builds the update token.
            return mng.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestRoot(objectId, lane, line, position));
        }

        public static TokenResponse UpdateLlpElementTokenRequestLane(this CarParkLlpManager mng, int objectId, int? lane = null, int? line = null, int? position = null)
        {
            return mng.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestLane(objectId, lane, line, position));
        }

        public static TokenResponse UpdateLlpElementTokenRequestLine(this CarParkLlpManager mng, int objectId, int? lane = null, int? line = null, int? position = null)
        {
            return mng.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestLine(objectId, lane, line, position));
        }
    }
}
