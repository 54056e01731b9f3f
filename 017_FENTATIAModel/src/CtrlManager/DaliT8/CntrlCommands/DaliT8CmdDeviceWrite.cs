/*
 * Copies every parameter of a CommandData into a DeviceWrite command, so the whole set goes out in
 * one JSON object. All keys start with r: ri for the index, rgr for groups, rd and rx for min and
 * max, ron for power-on, rsy for system, and rft and rfr for the fade values. rdt, rxt, ront and
 * rsyt hold the Tc counterparts.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDeviceWrite : DaliT8CmdBase
    {
        /// <summary>
        /// cmdProp must be non-null. The int values are copied at construction, so later changes to
        /// the CommandData do not reach this command.
        /// </summary>
        public DaliT8CmdDeviceWrite(int sinMod, int sinSub, CommandData cmdProp)
        {
            Command = DaliT8CmdTags.DeviceWrite;
            SinMod = sinMod;
            SinSub = sinSub;
            Index = cmdProp.Index;
            Groups = cmdProp.Groups;
            Min = cmdProp.Min;
            Max = cmdProp.Max;
            PowerOn = cmdProp.PowerOn;
            System = cmdProp.System;
            FadeTime = cmdProp.FadeTime;
            FadeRate = cmdProp.FadeRate;
            TcMin = cmdProp.TcMin;
            TcMax = cmdProp.TcMax;
            TcPowerOn = cmdProp.TcPowerOn;
            TcSystem = cmdProp.TcSystem;
        }

        [JsonProperty("ri")]
        public int Index { get; set; }

        [JsonProperty("rgr")]
        public int Groups { get; set; }

        [JsonProperty("rd")]
        public int Min { get; set; }
        
        [JsonProperty("rx")]
        public int Max { get; set; }
        
        [JsonProperty("ron")]
        public int PowerOn { get; set; }
        
        [JsonProperty("rsy")]
        public int System { get; set; }
        
        [JsonProperty("rft")]
        public int FadeTime { get; set; }

        [JsonProperty("rfr")]
        public int FadeRate { get; set; }
               
        [JsonProperty("rdt")]
        public int TcMin { get; set; }

        [JsonProperty("rxt")]
        public int TcMax { get; set; }

        [JsonProperty("ront")]
        public int TcPowerOn { get; set; }

        [JsonProperty("rsyt")]
        public int TcSystem { get; set; }

        public override string GetSerializedObject()
        {
            return JsonConvert.SerializeObject(this);
        }

        public override void UpdateFromSerializedObject(string jSonText)
        {
            JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
