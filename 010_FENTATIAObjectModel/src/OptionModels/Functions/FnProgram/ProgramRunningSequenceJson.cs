/*
 * Wire shape of the running sequence, using the short keys nStep, rStep, rTOn and steps.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    public class ProgramRunningSequenceJson : JSonParameter
    {
        public ProgramRunningSequenceJson(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {
            // Starts as an empty array, so an instance never given steps serializes them as []
            // rather than null.
            Steps = new int[] { };
        }


        [JsonProperty(PropertyName = "nStep")]
        public int NumberOfStep { get; set; }
        [JsonProperty(PropertyName = "rStep")]
        public int RunningStep { get; set; }
        [JsonProperty(PropertyName = "rTOn")]
        public int RemainingTimeOn { get; set; }
        [JsonProperty(PropertyName = "steps")]
        public int[] Steps { get; set; }
    }
}
