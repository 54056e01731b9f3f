/*
 * Holds four integer diagnostic values for the intruder zone and moves them to and from the
 * controller's JSON. The constructor registers one asset per name constant, and each property
 * fetches its asset again by that name on every read. OnGetSerializedParameter copies the values
 * into an IntruderZoneDiagOptionsJson. OnUpdateFromSerializedObject parses one back and writes
 * each value into its asset. The constructor, the properties and both JSON methods must therefore
 * use the same names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone
{
    /// <summary>
    /// The flags each diagnostic signal (Custom1 to Custom4) of the intruder zone reports; saved with the project and sent to the controller.
    /// </summary>
    public class IntruderZoneDiagOptions : FunctionOptionBase
    {
        public const string AssetDiag1 = "Diag1";
        public const string AssetDiag2 = "Diag2";
        public const string AssetDiag3 = "Diag3";
        public const string AssetDiag4 = "Diag4";

        /// <summary>
        /// Each read looks the asset up by name and casts it with as. If no asset of that name was
        /// registered, or it is not an AssetInt, the result is null and the .Value uses below throw
        /// NullReferenceException.
        /// </summary>
        public AssetInt Diag1 => GetManagedAsset(AssetDiag1) as AssetInt;
        public AssetInt Diag2 => GetManagedAsset(AssetDiag2) as AssetInt;
        public AssetInt Diag3 => GetManagedAsset(AssetDiag3) as AssetInt;
        public AssetInt Diag4 => GetManagedAsset(AssetDiag4) as AssetInt;

        public IntruderZoneDiagOptions(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The range is 0 to 2147483647, which is int.MaxValue, so any non-negative int is
            // accepted. The default is 0, shown in hex.
            AddManagedAsset(new AssetInt(AssetDiag1, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.IntruderZone.Parameters.Diag1));
            AddManagedAsset(new AssetInt(AssetDiag2, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.IntruderZone.Parameters.Diag2));
            AddManagedAsset(new AssetInt(AssetDiag3, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.IntruderZone.Parameters.Diag3));
            AddManagedAsset(new AssetInt(AssetDiag4, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.IntruderZone.Parameters.Diag4));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new IntruderZoneDiagOptionsJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Diag1 = Diag1.Value,
                Diag2 = Diag2.Value,
                Diag3 = Diag3.Value,
                Diag4 = Diag4.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key absent from the content leaves its property at 0, so that diagnostic is
            // written as 0 rather than kept.
            IntruderZoneDiagOptionsJson st = JsonConvert.DeserializeObject<IntruderZoneDiagOptionsJson>(info.SerializedContent);

            // These go through the Value setter, whereas the status options push controller
            // readings through UpdateLiveData.
            Diag1.Value = st.Diag1;
            Diag2.Value = st.Diag2;
            Diag3.Value = st.Diag3;
            Diag4.Value = st.Diag4;
        }
    }

    /// <summary>
    /// Json of IntruderZoneDiagOptions: the controller's short keys.
    /// </summary>
    public class IntruderZoneDiagOptionsJson : JSonParameter
    {
        public IntruderZoneDiagOptionsJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        // The keys d1-d4 are chosen: no file names them.
        [JsonProperty("d1")]
        public int Diag1 { get; set; }

        [JsonProperty("d2")]
        public int Diag2 { get; set; }

        [JsonProperty("d3")]
        public int Diag3 { get; set; }

        [JsonProperty("d4")]
        public int Diag4 { get; set; }
    }
}
