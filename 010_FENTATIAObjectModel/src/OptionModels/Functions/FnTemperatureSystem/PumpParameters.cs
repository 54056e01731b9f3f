/*
 * Keeps two delay settings, one for a pump and one for a valve, as managed integer assets, and
 * converts them to and from PumpParametersJSon. The constructor registers both assets under their
 * name constants, and the properties fetch them back by those same names, so the two must stay in
 * step. Serialization copies the current values out, and deserialization parses stored text and
 * writes the values back into the assets.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    public class PumpParameters : FunctionOptionBase
    {
        #region Assets
        public const string AssetDelayPump = "DelayPump";
        public const string AssetDelayValve = "DelayValve";

        public AssetInt DelayPump => GetManagedAsset(AssetDelayPump) as AssetInt;
        public AssetInt DelayValve => GetManagedAsset(AssetDelayValve) as AssetInt;

        #endregion

        public PumpParameters(int id, int ownerId, string systemName, ILocalizationKey locKey, 
            ILocalizationKey pumpLocKey, ILocalizationKey valveLocKey) : 
            base(id,ownerId,systemName,locKey)
        {
            AssetInt delayPump = new AssetInt(AssetDelayPump, true, true, 0, 3600, 60,
                FormatEnum.TimeSec, "EngTimeSec", pumpLocKey);

            AssetInt delayValve = new AssetInt(AssetDelayValve, true, true, 0, 3600, 60,
                FormatEnum.TimeSec, "EngTimeSec", valveLocKey);

            AddManagedAsset(delayPump);
            AddManagedAsset(delayValve);
        }

        

        protected override void OnInit()
        {
            
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The valve delay goes into the JSON property DelayZone, key "z", and
            // OnUpdateFromSerializedObject reads it back from that same property.
            return new PumpParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                DelayPump = DelayPump.Value,
                DelayZone = DelayValve.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            PumpParametersJSon json = JsonConvert.DeserializeObject<PumpParametersJSon>(info.SerializedContent);

            DelayPump.Value = json.DelayPump;
            DelayValve.Value = json.DelayZone;
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            List<TagJsonInfo> list = new List<TagJsonInfo>();
            // Tag names join "Pump", the caller's text and the asset name, so customDesc "Main"
            // gives "PumpMainDelayPump".
            list.Add(new TagJsonInfo("Pump" + customDesc + AssetDelayPump, DelayPump));
            list.Add(new TagJsonInfo("Pump" + customDesc + AssetDelayValve, DelayValve));

            return list;
        }
    }
}
