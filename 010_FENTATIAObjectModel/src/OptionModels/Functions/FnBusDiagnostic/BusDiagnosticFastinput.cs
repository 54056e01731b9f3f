/*
 * Models eight integer fast inputs of the bus diagnostic as managed assets and serializes them as
 * one BusDiagnosticFastinputJSon object. Each index has four parts: a name constant, an AssetInt
 * registered in the constructor, a getter that looks the asset up by that name, and a matching
 * field in both serialization methods. Adding or removing an input therefore means touching all
 * four places. Init gives all eight inputs identical defaults, with 65535 as the second numeric
 * argument.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic
{

    public class BusDiagnosticFastinput : FunctionOptionBase
    {
        /// <summary>
        /// These asset names are registration and lookup keys only; the JSON keys are defined
        /// separately in BusDiagnosticFastinputJSon.
        /// </summary>
        private const string AssetFastinput0 = "AssetFastinput0";
        private const string AssetFastinput1 = "AssetFastinput1";
        private const string AssetFastinput2 = "AssetFastinput2";
        private const string AssetFastinput3 = "AssetFastinput3";
        private const string AssetFastinput4 = "AssetFastinput4";
        private const string AssetFastinput5 = "AssetFastinput5";
        private const string AssetFastinput6 = "AssetFastinput6";
        private const string AssetFastinput7 = "AssetFastinput7";


        public BusDiagnosticFastinput(int id, int ownerId, bool isPersistent, string systemName) : base(id, ownerId, isPersistent, systemName)
        {
            LocalizationKey = Localization.Keys.Common.FunctionState;

            // Registration happens here; defaults come from Init, which must run after this point
            // so that the getters can find the assets.
            AddManagedAsset(new AssetInt(AssetFastinput0, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput1, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput2, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput3, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput4, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput5, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput6, isPersistent));
            AddManagedAsset(new AssetInt(AssetFastinput7, isPersistent));
        }

#region Init Default Value Parameters
        protected override void Init()
        {
            Fastinput0.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput1.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput2.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput3.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput4.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput5.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput6.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
            Fastinput7.SetDefault(0, 65535, 0, LocKeysEu.None, 0, true);
        }
#endregion

#region Parameters getters
        /// <summary>
        /// Each getter repeats the lookup on every access and yields null if the stored asset is
        /// not an AssetInt.
        /// </summary>
        public AssetInt Fastinput0 => GetManagedAsset(AssetFastinput0) as AssetInt;
        public AssetInt Fastinput1 => GetManagedAsset(AssetFastinput1) as AssetInt;
        public AssetInt Fastinput2 => GetManagedAsset(AssetFastinput2) as AssetInt;
        public AssetInt Fastinput3 => GetManagedAsset(AssetFastinput3) as AssetInt;
        public AssetInt Fastinput4 => GetManagedAsset(AssetFastinput4) as AssetInt;
        public AssetInt Fastinput5 => GetManagedAsset(AssetFastinput5) as AssetInt;
        public AssetInt Fastinput6 => GetManagedAsset(AssetFastinput6) as AssetInt;
        public AssetInt Fastinput7 => GetManagedAsset(AssetFastinput7) as AssetInt;

#endregion 

#region Serialization
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // Builds the payload from the current asset values along with this option's system
            // name, owner id and parameter id, so the JSON carries which option it belongs to.
            return JsonConvert.SerializeObject(new BusDiagnosticFastinputJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Fastinput0 = Fastinput0.Value,
                Fastinput1 = Fastinput1.Value,
                Fastinput2 = Fastinput2.Value,
                Fastinput3 = Fastinput3.Value,
                Fastinput4 = Fastinput4.Value,
                Fastinput5 = Fastinput5.Value,
                Fastinput6 = Fastinput6.Value,
                Fastinput7 = Fastinput7.Value
            }
            );
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Each parsed integer then overwrites its asset in index order; a key absent from the
            // payload leaves that int property at 0, so the matching input becomes 0.
            BusDiagnosticFastinputJSon content = JsonConvert.DeserializeObject<BusDiagnosticFastinputJSon>(info.SerializedContent);

            Fastinput0.Value = content.Fastinput0;
            Fastinput1.Value = content.Fastinput1;
            Fastinput2.Value = content.Fastinput2;
            Fastinput3.Value = content.Fastinput3;
            Fastinput4.Value = content.Fastinput4;
            Fastinput5.Value = content.Fastinput5;
            Fastinput6.Value = content.Fastinput6;
            Fastinput7.Value = content.Fastinput7;
        }
#endregion
    }
}
