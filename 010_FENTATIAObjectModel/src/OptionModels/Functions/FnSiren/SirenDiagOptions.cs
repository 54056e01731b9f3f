/*
 * Keeps two hex-formatted integer assets, Diag1 and Diag2, which the constructor registers and the
 * properties read back by name. OnGetSerializedParameter copies their values into a
 * SirenDiagOptionsJson under the keys d1 and d2, with the option's system name, owner and
 * parameter id. OnUpdateFromSerializedObject parses that Json and writes the two values back,
 * mirroring the save path.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSiren
{
    /// <summary>
    /// The flags each diagnostic signal (Custom1, Custom2) of the siren reports; saved with the project and sent to the controller.
    /// </summary>
    public class SirenDiagOptions : FunctionOptionBase
    {
        public const string AssetDiag1 = "Diag1";
        public const string AssetDiag2 = "Diag2";

        public AssetInt Diag1 => GetManagedAsset(AssetDiag1) as AssetInt;
        public AssetInt Diag2 => GetManagedAsset(AssetDiag2) as AssetInt;

        public SirenDiagOptions(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The range is 0 to int.MaxValue and the default is 0; Diag2 below uses the same
            // bounds.
            AddManagedAsset(new AssetInt(AssetDiag1, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.Siren.Parameters.Diag1));
            AddManagedAsset(new AssetInt(AssetDiag2, true, true, 0, 2147483647, 0, FormatEnum.Hex, "", Localization.Keys.Function.Siren.Parameters.Diag2));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SirenDiagOptionsJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Diag1 = Diag1.Value,
                Diag2 = Diag2.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            SirenDiagOptionsJson st = JsonConvert.DeserializeObject<SirenDiagOptionsJson>(info.SerializedContent);

            // A key missing from the Json leaves its int property at 0, so the matching asset is
            // reset to 0.
            Diag1.Value = st.Diag1;
            Diag2.Value = st.Diag2;
        }
    }

    /// <summary>
    /// Json of SirenDiagOptions: the controller's short keys.
    /// </summary>
    public class SirenDiagOptionsJson : JSonParameter
    {
        public SirenDiagOptionsJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        // The keys d1-d4 are chosen: no file names them.
        [JsonProperty("d1")]
        public int Diag1 { get; set; }

        [JsonProperty("d2")]
        public int Diag2 { get; set; }
    }
}
