/*
 * Keeps the settings of a 0-10 V output as eight managed double assets: the electric minimum and
 * maximum, five curve points and a safe output value. The constructor registers all eight by name,
 * the properties fetch each one by the same name, and the two overrides copy every value between
 * the assets and a RangeOutput10VJson payload. Deserialization and serialization touch the same
 * eight fields, so a field added to one side must also be added to the other, to the constructor
 * and to the JSON class.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// 0-10 V output: electric range (V), curve points at 10..90 % and the safe output.
    /// </summary>
    public class RangeOutput10V : SignalOptionBase
    {
        public const string AssetElectricMin = "ElectricMin";
        public const string AssetElectricMax = "ElectricMax";
        public const string AssetCurve10 = "Curve10";
        public const string AssetCurve30 = "Curve30";
        public const string AssetCurve50 = "Curve50";
        public const string AssetCurve70 = "Curve70";
        public const string AssetCurve90 = "Curve90";
        public const string AssetSafeOut = "SafeOut";

        public AssetDouble ElectricMin => GetManagedAsset(AssetElectricMin) as AssetDouble;
        public AssetDouble ElectricMax => GetManagedAsset(AssetElectricMax) as AssetDouble;
        public AssetDouble Curve10 => GetManagedAsset(AssetCurve10) as AssetDouble;
        public AssetDouble Curve30 => GetManagedAsset(AssetCurve30) as AssetDouble;
        public AssetDouble Curve50 => GetManagedAsset(AssetCurve50) as AssetDouble;
        public AssetDouble Curve70 => GetManagedAsset(AssetCurve70) as AssetDouble;
        public AssetDouble Curve90 => GetManagedAsset(AssetCurve90) as AssetDouble;
        public AssetDouble SafeOut => GetManagedAsset(AssetSafeOut) as AssetDouble;

        /// <summary>
        /// The two electric assets are registered with the numbers 0 and 10, the curve points and
        /// SafeOut with 0 and 100; each curve point's last argument equals the number in its name,
        /// so Curve30 is registered with 30 and Curve90 with 90.
        /// </summary>
        public RangeOutput10V(int id, int ownerId) : base(id, ownerId, "RangeOutput10V", "")
        {
            AddManagedAsset(new AssetDouble(AssetElectricMin, true, true, 0, 10, 0));
            AddManagedAsset(new AssetDouble(AssetElectricMax, true, true, 0, 10, 10));
            AddManagedAsset(new AssetDouble(AssetCurve10, true, true, 0, 100, 10));
            AddManagedAsset(new AssetDouble(AssetCurve30, true, true, 0, 100, 30));
            AddManagedAsset(new AssetDouble(AssetCurve50, true, true, 0, 100, 50));
            AddManagedAsset(new AssetDouble(AssetCurve70, true, true, 0, 100, 70));
            AddManagedAsset(new AssetDouble(AssetCurve90, true, true, 0, 100, 90));
            AddManagedAsset(new AssetDouble(AssetSafeOut, true, true, 0, 100, 0));
        }

        protected override void Init()
        {
        }

        /// <summary>
        /// Every field is assigned unconditionally, so content that omits a key, for example
        /// "curve50", sets Curve50 to 0 instead of keeping 50. The assignments run in order, and an
        /// exception part way through leaves the earlier assets already changed.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<RangeOutput10VJson>(info.SerializedContent);
            ElectricMin.Value = json.ElectricMin;
            ElectricMax.Value = json.ElectricMax;
            Curve10.Value = json.Curve10;
            Curve30.Value = json.Curve30;
            Curve50.Value = json.Curve50;
            Curve70.Value = json.Curve70;
            Curve90.Value = json.Curve90;
            SafeOut.Value = json.SafeOut;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The header fields come from the option's Identifier and ParameterId, so the payload
            // carries the system name, owner and parameter id alongside the values.
            var json = new RangeOutput10VJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                ElectricMin = ElectricMin.Value,
                ElectricMax = ElectricMax.Value,
                Curve10 = Curve10.Value,
                Curve30 = Curve30.Value,
                Curve50 = Curve50.Value,
                Curve70 = Curve70.Value,
                Curve90 = Curve90.Value,
                SafeOut = SafeOut.Value,
            };
            return json;
        }
    }

    public class RangeOutput10VJson : JSonParameter
    {
        public RangeOutput10VJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These lower-case keys are the wire format: renaming a C# property leaves the JSON
        /// unchanged, but changing a key makes stored content with the old key read as 0.
        /// </summary>
        [JsonProperty("electricmin")]
        public double ElectricMin { get; set; }

        [JsonProperty("electricmax")]
        public double ElectricMax { get; set; }

        [JsonProperty("curve10")]
        public double Curve10 { get; set; }

        [JsonProperty("curve30")]
        public double Curve30 { get; set; }

        [JsonProperty("curve50")]
        public double Curve50 { get; set; }

        [JsonProperty("curve70")]
        public double Curve70 { get; set; }

        [JsonProperty("curve90")]
        public double Curve90 { get; set; }

        [JsonProperty("safeout")]
        public double SafeOut { get; set; }
    }
}
