/*
 * Lists the compact JSON keys and types of a signal's main option. These cover identity and
 * variable strings, class and type numbers, value limits, logging settings, and the duplication
 * channel and group. Only the multiplier and the duplication channel have defaults set here.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty
{
    /// <summary>
    /// Json form of a signal's main option. The keys are chosen: no file names them.
    /// </summary>
    public class SignalPropertyJson : JSonParameter
    {
        public SignalPropertyJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The key id holds the Identity string. The numeric parameter id is passed through the
        /// base constructor's uId.
        /// </summary>
        [JsonProperty("id")]
        public string Identity { get; set; }
        [JsonProperty("md")]
        public string Modality { get; set; }
        [JsonProperty("ic")]
        public string Icon { get; set; }
        [JsonProperty("vn")]
        public string VarName { get; set; }
        [JsonProperty("vt")]
        public string VarType { get; set; }
        [JsonProperty("vi")]
        public string VarIndex { get; set; }
        [JsonProperty("or")]
        public int Ordinal { get; set; }
        [JsonProperty("sc")]
        public int SigClass { get; set; }
        [JsonProperty("tf")]
        public int TypeFlag { get; set; }
        [JsonProperty("lu")]
        public string LabelUnit { get; set; }
        [JsonProperty("wi")]
        public int WhenInvalid { get; set; }
        /// <summary>
        /// Here rs is Resolution, while the DALI-2 forms use rs for Reserved. Each class has its
        /// own key set.
        /// </summary>
        [JsonProperty("rs")]
        public int Resolution { get; set; }
        /// <summary>
        /// The five value fields are doubles and stay 0 unless set.
        /// </summary>
        [JsonProperty("vmi")]
        public double ValueMin { get; set; }
        [JsonProperty("vma")]
        public double ValueMax { get; set; }
        [JsonProperty("vd")]
        public double ValueDefault { get; set; }
        [JsonProperty("vo")]
        public double ValueOffset { get; set; }
        [JsonProperty("vc")]
        public double ValueCheck { get; set; }
        [JsonProperty("wm")]
        public int WorkMode { get; set; }
        [JsonProperty("pr")]
        public int Priority { get; set; }
        [JsonProperty("ls")]
        public int LogSetting { get; set; }
        [JsonProperty("lat")]
        public int LogAvgTime { get; set; }
        [JsonProperty("led")]
        public double LogEventDelta { get; set; }
        [JsonProperty("lr")]
        public string LogRelationship { get; set; }
        [JsonProperty("rt")]
        public bool EnableRealTime { get; set; }
        [JsonProperty("ph")]
        public int PhaseId { get; set; }
        /// <summary>
        /// Initializers run whenever the object is constructed. So a JSON without mu or dc still
        /// ends with multiplier 1 and channel 255, while the keys present set their own values.
        /// </summary>
        [JsonProperty("mu")]
        public double Multiplier { get; set; } = 1;
        [JsonProperty("dc")]
        public int DupChannel { get; set; } = 255;
        [JsonProperty("dg")]
        public int DupGroup { get; set; }
    }
}
