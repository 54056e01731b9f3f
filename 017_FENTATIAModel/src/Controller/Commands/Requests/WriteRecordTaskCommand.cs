/*
 * Request with the fixed command "Dali8_WriteRecord" that carries a complete record for a module,
 * using the same int fields and names as Tab3recordStatus and Tab3RecordStatusNotifyEvent. The
 * constructor copies each argument into its property. Serialization writes every public property,
 * and the JSON update rebuilds a temporary instance and copies its values back one by one.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class WriteRecordTaskCommand : BaseRequest
    {
        /// <summary>
        /// Thirty int parameters in a fixed order. The first four address the module and the rest
        /// map one-to-one onto the properties below; for example, the fifth argument becomes Index.
        /// Their names also let Json.NET match JSON keys when it calls this constructor.
        /// </summary>
        public WriteRecordTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int index, int status,
            int rdn0, int rdn1, int rdn2, int sa, int oldSa, int cnterr, int groups, int type0, int type1, int type2,
            int type3, int phyMin, int min, int max, int powerOn, int system, int fadeTime, int fadeRate, int tcPhyMin,
            int tcPhyMax, int tcMin, int tcMax, int tcPowerOn, int tcSystem)
        {
            // SystemName and Command are set only here; UpdateFromSerializedObject never touches
            // them.
            SystemName = SystemNameDali8;
            Command = "Dali8_WriteRecord";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Index = index;
            Status = status;
            Rdn0 = rdn0;
            Rdn1 = rdn1;
            Rdn2 = rdn2;
            Sa = sa;
            OldSa = oldSa;
            Cnterr = cnterr;
            Groups = groups;
            Type0 = type0;
            Type1 = type1;
            Type2 = type2;
            Type3 = type3;
            PhyMin = phyMin;
            Min = min;
            Max = max;
            PowerOn = powerOn;
            System = system;
            FadeTime = fadeTime;
            FadeRate = fadeRate;
            TcPhyMin = tcPhyMin;
            TcPhyMax = tcPhyMax;
            TcMin = tcMin;
            TcMax = tcMax;
            TcPowerOn = tcPowerOn;
            TcSystem = tcSystem;
        }

        /// <summary>
        /// The setters are private, so once the request is built only UpdateFromSerializedObject
        /// changes it.
        /// </summary>
        public int Index { get; private set; }
        public int Status { get; private set; }
        public int Rdn0 { get; private set; }
        public int Rdn1 { get; private set; }
        public int Rdn2 { get; private set; }
        public int Sa { get; private set; }
        public int OldSa { get; private set; }
        public int Cnterr { get; private set; }
        public int Groups { get; private set; }
        public int Type0 { get; private set; }
        public int Type1 { get; private set; }
        public int Type2 { get; private set; }
        public int Type3 { get; private set; }
        public int PhyMin { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public int PowerOn { get; private set; }
        public int System { get; private set; }
        public int FadeTime { get; private set; }
        public int FadeRate { get; private set; }
        public int TcPhyMin { get; private set; }
        public int TcPhyMax { get; private set; }
        public int TcMin { get; private set; }
        public int TcMax { get; private set; }
        public int TcPowerOn { get; private set; }
        public int TcSystem { get; private set; }

        /// <summary>
        /// Private setters do not stop serialization, since Json.NET reads the public getters. The
        /// output holds all 26 record values plus the six BaseRequest properties.
        /// </summary>
        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text and copies its values into this request.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // PopulateObject would skip the private setters, so a separate instance is built
            // instead. Json.NET calls the constructor and matches parameter names such as "index"
            // or "tcSystem" to the JSON keys, which is how the private-setter values get in.
            var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<WriteRecordTaskCommand>(jSonText);
            // Sin0–Sin2 and SubNet reach obj through their public setters, since the parameters
            // named moduleSin0 and so on do not match those keys.
            Sin0 = obj.Sin0;
            Sin1 = obj.Sin1;
            Sin2 = obj.Sin2;
            SubNet = obj.SubNet;
            // Every record value is overwritten, so a key missing from the JSON comes through as 0
            // rather than keeping the old value.
            Index = obj.Index;
            Status = obj.Status;
            Rdn0 = obj.Rdn0;
            Rdn1 = obj.Rdn1;
            Rdn2 = obj.Rdn2;
            Sa = obj.Sa;
            OldSa = obj.OldSa;
            Cnterr = obj.Cnterr;
            Groups = obj.Groups;
            Type0 = obj.Type0;
            Type1 = obj.Type1;
            Type2 = obj.Type2;
            Type3 = obj.Type3;
            PhyMin = obj.PhyMin;
            Min = obj.Min;
            Max = obj.Max;
            PowerOn = obj.PowerOn;
            System = obj.System;
            FadeTime = obj.FadeTime;
            FadeRate = obj.FadeRate;
            TcPhyMin = obj.TcPhyMin;
            TcPhyMax = obj.TcPhyMax;
            TcMin = obj.TcMin;
            TcMax = obj.TcMax;
            TcPowerOn = obj.TcPowerOn;
            TcSystem = obj.TcSystem;
        }
    }
}
