/*
 * Exposes the bus voltage as a single double asset and serializes it through
 * BusDiagnostiStatusJSon. The constructor sets the function state localization key and registers
 * the asset, and Init supplies its defaults when it is invoked. Serialization wraps the current
 * value with this option's identity, and deserialization writes the parsed voltage straight back
 * into the asset.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic
{
    public class BusDiagnostiStatus : FunctionOptionBase
    {
        private const string AssetBusVoltage = "BusVoltage";

        public BusDiagnostiStatus(int id, int ownerId, bool isPersistent, string systemName) : base(id, ownerId, isPersistent, systemName)
        {
            LocalizationKey = Localization.Keys.Common.FunctionState;

            AddManagedAsset(new AssetDouble(AssetBusVoltage, isPersistent));
        }

        #region Init Default Value Parameters
        protected override void Init()
        {
            // Gives the voltage the Volt unit key together with the numeric arguments 0, 1000 and
            // 0, in the order SetDefault expects.
            BusVoltage.SetDefault(0, 1000, 0, LocKeysEu.Volt, 0, true);
        }
        #endregion

        #region Parameters getters
        public AssetDouble BusVoltage => GetManagedAsset(AssetBusVoltage) as AssetDouble;
        #endregion 

        #region Serialization
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            return JsonConvert.SerializeObject(new BusDiagnostiStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Voltage = BusVoltage.Value
            }
            );
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            BusDiagnostiStatusJSon content = JsonConvert.DeserializeObject<BusDiagnostiStatusJSon>(info.SerializedContent);

            BusVoltage.Value = content.Voltage;
        }
        #endregion
    }
}
