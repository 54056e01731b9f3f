using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Wire form of ProgramStatus; short keys keep the payload small for devices.
    /// </summary>
    public class ProgramStatusJson : JSonParameter
    {
        public ProgramStatusJson(string sysName, int ownerId, int uId)
           : base(sysName, ownerId, uId)
        { }
        /// <summary>
        /// Identifica il programma stato corrente
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public int StatusValue { get; set; }

        /// <summary>
        /// Identifica il comada action in esecuzione
        /// </summary>
        [JsonProperty(PropertyName = "rAct")]
        public int RunningAction { get; set; }

        /// <summary>
        /// Step corrente
        /// </summary>
        [JsonProperty(PropertyName = "rStep")]
        public int RunningStep { get; set; }

        /// <summary>
        /// Nome dello step corrente
        /// </summary>
        [JsonProperty(PropertyName = "sName")]
        public string StepName { get; set; }

        /// <summary>
        /// Tempo di durate dello step corrente
        /// </summary>
        [JsonProperty(PropertyName = "sTime")]
        public int StepTime { get; set; }

        /// <summary>
        /// Tempo restane dello step corrente
        /// </summary>
        [JsonProperty(PropertyName = "sRTime")]
        public int StepRemainingTime { get; set; }

        /// <summary>
        /// Tempo di durata dell'intero programma reso noto allo step 0.
        /// </summary>
        [JsonProperty(PropertyName = "tTime")]
        public int TotalExecutionTime { get; set; }

        /// <summary>
        /// Tempo restante del programma.
        /// </summary>
        [JsonProperty(PropertyName = "rTime")]
        public int RemainingTime { get; set; }
    }
}
