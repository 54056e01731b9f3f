/*
 * Holds one notification from a DaliT8 controller, parsed from JSON. UpdateFromSerializedObject
 * copies the top-level fields from a freshly deserialized copy, then lets the Tab3Record created
 * in the constructor read the same text. The GetP helpers and GetGateway give null-tolerant access
 * to the Progress and Diag lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlNotifies
{
    public class DaliT8Message
    {
        public DaliT8Message()
        {
            Tab3Record = new DaliT8Record(); 
        }

        [JsonProperty("sm")]
        public int SinMod { get; set; }

        [JsonProperty("ss")]
        public int SinSub { get; set; }

        [JsonProperty("b")]
        public string Busy { get; set; }

        [JsonProperty("msg")]
        public string Message { get; set; }

        [JsonProperty("pr")]
        public IList<int> Progress { get; set; }

        [JsonProperty("di")]
        public IList<int> Diag { get; set; }

        public DaliT8Record  Tab3Record { get; set; }

        /// <summary>
        /// Tab3Record has no JsonProperty and is not copied from res. Instead it is handed the
        /// entire JSON text rather than a nested object.
        /// </summary>
        public void UpdateFromSerializedObject(string jSonText)
        {
            DaliT8Message res = JsonConvert.DeserializeObject<DaliT8Message>(jSonText);
            this.SinMod = res.SinMod;
            this.SinSub = res.SinSub;
            this.Busy = res.Busy;
            this.Message = res.Message;
            this.Progress = res.Progress;
            this.Diag = res.Diag;
            this.Tab3Record.UpdateFromSerializedObject(jSonText);
        }

        /// <summary>
        /// Each GetPn returns Progress[n-1], or 0 when the list is null or too short. For example,
        /// Progress [5, 7] gives GetP2 = 7 and GetP3 = 0.
        /// </summary>
        public int GetP1()
        {
            if (Progress == null) return 0;            
            if (Progress.Count <= 0) return 0;
            return Progress[0];
        }

        public int GetP2()
        {
            if (Progress == null) return 0;
            if (Progress.Count <= 1) return 0;
            return Progress[1];
        }

        public int GetP3()
        {
            if (Progress == null) return 0;
            if (Progress.Count <= 2) return 0;
            return Progress[2];
        }

        public int GetP4()
        {
            if (Progress == null) return 0;
            if (Progress.Count <= 3) return 0;
            return Progress[3];
        }
        public int GetP5()
        {
            if (Progress == null) return 0;
            if (Progress.Count <= 4) return 0;
            return Progress[4];
        }
        public int GetP6()
        {
            if (Progress == null) return 0;
            if (Progress.Count <= 5) return 0;
            return Progress[5];
        }
        /// <summary>
        /// Requires four Diag entries but reads only indexes 1 and 2. With Diag[1]=26 and
        /// Diag[2]=0x23 it matches and reports revision 3. Diag[2]=0x47 gives SubFamily=64, which
        /// is the masked value printed in decimal, and FwRev=7.
        /// </summary>
        public string GetGateway()
        {
            if (Diag == null)        return string.Empty;            
            if (Diag.Count < 4)        return "Error on reading info";
            if (Diag[1] == 26 && (Diag[2]& 0xf0) == 0x20)
            {
                return $"SB2DALIT8230 Revison {Diag[2] & 0xf}";
            }
            return $"Unknown [Family={Diag[1]} SubFamily={Diag[2] & 0xf0} FwRev={Diag[2] & 0xf}]";
        }
    }
}
