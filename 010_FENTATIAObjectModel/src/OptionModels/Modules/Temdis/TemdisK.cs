/*
 * Holds six on/off options of a TemdisK module as bool assets and turns them into a TemdisKJson
 * when the module's parameter is serialized. The constructor registers each asset under its name
 * constant, and the properties fetch them back by that name. OnGetSerializedParameter copies each
 * current Value into the matching Json property and then passes the object and this module to
 * GetSinJson before returning it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Temdis
{
    /// <summary>
    /// Temperature display (K): set point selection and settings, manual set, resolution and temporary mode.
    /// </summary>
    public class TemdisK : BaseSin.BaseSin
    {
        public const string AssetSetSelection = "SetSelection";
        public const string AssetSetSetting = "SetSetting";
        public const string AssetManualSet = "ManualSet";
        public const string AssetResolution = "Resolution";
        public const string AssetTemporaryMode = "TemporaryMode";
        public const string AssetTemporaryModeExit = "TemporaryModeExit";

        /// <summary>
        /// Each accessor casts with `as`, so it returns null if the asset stored under that name is
        /// not an AssetBool.
        /// </summary>
        public AssetBool SetSelection => GetManagedAsset(AssetSetSelection) as AssetBool;
        public AssetBool SetSetting => GetManagedAsset(AssetSetSetting) as AssetBool;
        public AssetBool ManualSet => GetManagedAsset(AssetManualSet) as AssetBool;
        public AssetBool Resolution => GetManagedAsset(AssetResolution) as AssetBool;
        public AssetBool TemporaryMode => GetManagedAsset(AssetTemporaryMode) as AssetBool;
        public AssetBool TemporaryModeExit => GetManagedAsset(AssetTemporaryModeExit) as AssetBool;

        public TemdisK(int id, int ownerId) : base(id, ownerId, "TemdisK")
        {
            // All six options are registered with the same arguments and start as false. A newly
            // built module therefore serializes every flag as false until one is set.
            AddManagedAsset(new AssetBool(AssetSetSelection, true, true, false));
            AddManagedAsset(new AssetBool(AssetSetSetting, true, true, false));
            AddManagedAsset(new AssetBool(AssetManualSet, true, true, false));
            AddManagedAsset(new AssetBool(AssetResolution, true, true, false));
            AddManagedAsset(new AssetBool(AssetTemporaryMode, true, true, false));
            AddManagedAsset(new AssetBool(AssetTemporaryModeExit, true, true, false));
        }

        /// <summary>
        /// Builds the Json from the identifier's system name, owner id and ParameterId.Value, then
        /// fills in the six flags. GetSinJson runs only after the flags are set and gets the very
        /// object that is returned.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new TemdisKJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SetSelection = SetSelection.Value,
                SetSetting = SetSetting.Value,
                ManualSet = ManualSet.Value,
                Resolution = Resolution.Value,
                TemporaryMode = TemporaryMode.Value,
                TemporaryModeExit = TemporaryModeExit.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Each key in JsonProperty is the asset name in lower case. Renaming a C# property leaves the
    /// key unchanged, while editing the attribute string changes it.
    /// </summary>
    public class TemdisKJson : BaseSinJson
    {
        public TemdisKJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("setselection")]
        public bool SetSelection { get; set; }

        [JsonProperty("setsetting")]
        public bool SetSetting { get; set; }

        [JsonProperty("manualset")]
        public bool ManualSet { get; set; }

        [JsonProperty("resolution")]
        public bool Resolution { get; set; }

        [JsonProperty("temporarymode")]
        public bool TemporaryMode { get; set; }

        [JsonProperty("temporarymodeexit")]
        public bool TemporaryModeExit { get; set; }
    }
}
