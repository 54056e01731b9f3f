using System.Xml.Serialization;
using FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager
{
    /// <summary> Token factory class </summary>
    public class TokenFactory
    {
        /// <summary> Delete llp element token request </summary>
        /// <param name="objectId"> The object ID </param>
        /// <returns> The delete llp element token request </returns>
        public static TokenRequest DeleteLlpElementTokenRequest(int objectId)
        {
            // Each factory method returns the base TokenRequest type, so callers must cast to
            // reach the request's own properties.
            return new DeleteLlpElementTokenRequest(objectId);
        }

        /// <summary> Gets all llp element token request </summary>
        /// <returns> all llp element token request </returns>
        public static TokenRequest GetAllLlpElementTokenRequest()
        {
            return new GetAllLlpElementTokenRequest();
        }

        /// <summary> Gets a llp
        /// element token request </summary>
        /// <param name="objIdToFind"> Identifier for the object id to find </param>
        /// <returns> The llp element token request </returns>
        public static TokenRequest GetLlpElementTokenRequest(int objIdToFind)
        {
            return new GetLlpElementTokenRequest(objIdToFind);
        }

        /// <summary> Gets the neighbours token requests </summary>
        /// <param name="neighbourToFind"> Identifier for the neighbour to find </param>
        /// <returns> The neighbours token request </returns>
        public static TokenRequest GetNeighboursTokenRequest(int neighbourToFind)
        {
            return new GetNeighboursTokenRequest(neighbourToFind);
        }

        /// <summary> Gets a first available llp element token requests </summary>
        /// <param name="objIdToFind"> Identifier for the object id to find </param>
        /// <returns> The first available llp element token request </returns>
        public static TokenRequest GetFirstAvailableLlpElementTokenRequest(int objIdToFind)
        {
            return new GetFirstAvailableLlpElementTokenRequest(objIdToFind);
        }

        /// <summary> Update llp element token request module </summary>
        /// <param name="objectId"> The object ID </param>
        /// <param name="lane">     (Optional) The lane </param>
        /// <param name="line">     (Optional) The line </param>
        /// <param name="position"> (Optional) The position </param>
        /// <returns> The update llp element token request module </returns>
        public static TokenRequest UpdateLlpElementTokenRequestModule(int objectId, int? lane = null, int? line = null, int? position = null)
        {
            // The four update helpers differ only in the ObjectType they pass; lane, line or
            // position left null stay null in the request.
            return new UpdateLlpElementTokenRequest(objectId, ObjectType.Module, lane, line, position);
        }

        /// <summary> Update llp element token request root </summary>
        /// <param name="objectId"> The object ID </param>
        /// <param name="lane">     (Optional) The lane </param>
        /// <param name="line">     (Optional) The line </param>
        /// <param name="position"> (Optional) The position </param>
        /// <returns> The update llp element token request root </returns>
        public static TokenRequest UpdateLlpElementTokenRequestRoot(int objectId, int? lane = null, int? line = null, int? position = null)
        {
            return new UpdateLlpElementTokenRequest(objectId, ObjectType.Root, lane, line, position);
        }

        /// <summary> Update llp element token request lane </summary>
        /// <param name="objectId"> The object ID </param>
        /// <param name="lane">     (Optional) The lane </param>
        /// <param name="line">     (Optional) The line </param>
        /// <param name="position"> (Optional) The position </param>
        /// <returns> The update llp element token request lane </returns>
        public static TokenRequest UpdateLlpElementTokenRequestLane(int objectId, int? lane = null, int? line = null, int? position = null)
        {
            return new UpdateLlpElementTokenRequest(objectId, ObjectType.Lane, lane, line, position);
        }

        /// <summary> Update llp element token request line </summary>
        /// <param name="objectId"> The object ID </param>
        /// <param name="lane">     (Optional) The lane </param>
        /// <param name="line">     (Optional) The line </param>
        /// <param name="position"> (Optional) The position </param>
        /// <returns> The update llp element token request line </returns>
        public static TokenRequest UpdateLlpElementTokenRequestLine(int objectId, int? lane = null, int? line = null, int? position = null)
        {
            return new UpdateLlpElementTokenRequest(objectId, ObjectType.Line, lane, line, position);
        }

        /// <summary>
        /// Builds a reset request that names the module by its lane, line and position, not by an
        /// object ID.
        /// </summary>
        public static TokenRequest ResetLlpModuleTokenRequest(int lane, int line, int position)
        {
            return new ResetLlpModuleTokenRequest(lane, line, position);
        }

        /// <summary>
        /// The uid is carried unchanged as CurrentElementUid on the line request.
        /// </summary>
        public static TokenRequest GetFirstAvailableLineElement(int uid)
        {
            return new GetFirstAvailableLineElementRequest(uid);
        }

        /// <summary>
        /// The uid is carried unchanged as CurrentElementUid on the lane request.
        /// </summary>
        public static TokenRequest GetFirstAvailableLaneElement(int uid)
        {
            return new GetFirstAvailableLaneElementRequest(uid);
        }

        /// <summary>
        /// The request carries no data, so one call looks the same as any other.
        /// </summary>
        public static TokenRequest GetAllAvailableLaneRequest()
        {
            return new GetAllAvailableLaneRequest();
        }

        /// <summary>
        /// Internal, unlike the load request, so only this assembly can start a save.
        /// </summary>
        internal static TokenRequest SaveTokenRequest(int currentConfigurationIndex)
        {
            return new SaveToDbTokenRequest(currentConfigurationIndex);
        }

        /// <summary>
        /// The same configuration index given to a save should be passed here to load that
        /// configuration back.
        /// </summary>
        public static TokenRequest LoadTokenRequest(int currentConfigurationIndex)
        {
            return new LoadToDbTokenRequest(currentConfigurationIndex);
        }
    }
}
