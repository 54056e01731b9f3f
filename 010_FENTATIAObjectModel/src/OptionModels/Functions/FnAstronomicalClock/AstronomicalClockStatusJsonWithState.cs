using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    /// <summary>
    /// Status Json of the astronomical clock as AstronomicalClockStatus writes and reads it: the
    /// fields of AstronomicalClockStatusJSon under the names the status uses, plus the state.
    /// </summary>
    public class AstronomicalClockStatusJson : AstronomicalClockStatusJSon
    {
        public AstronomicalClockStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        { }

        [JsonProperty("state")]
        public int State { get; set; }

        [JsonIgnore]
        public int Flags
        {
            get { return StatusFlag; }
            set { StatusFlag = value; }
        }

        [JsonIgnore]
        public int TimerDisable
        {
            get { return DisableTimer; }
            set { DisableTimer = value; }
        }
    }
}
