/*
 * Body for the running operation: an integer code under "o" and a result flag under "r". After the
 * parameterless constructor they are 0 and false.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetOperationRunning : IBody
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MsgBodyDisasterRecoveryGetOperationRunning()
        {
        }

        /// <summary>
        /// Operation
        /// </summary>
        [JsonProperty("o")]
        public int OperationRunning { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [JsonProperty("r")]
        public bool Result { get; set; }
    }
}
