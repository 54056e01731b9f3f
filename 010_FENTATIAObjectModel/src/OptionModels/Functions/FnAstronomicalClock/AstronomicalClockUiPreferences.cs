/*
 * Holds three persistent boolean UI preference flags for the astronomical clock and round-trips
 * them through AstronomicalClockUiPreferencesJSon. The constructor registers one AssetBool per
 * name and then calls Init to set defaults. The getters look each asset up by that same name on
 * every access. Serialization copies the current values into a new JSON object carrying this
 * option's system name, owner and parameter id, and deserialization copies the three booleans
 * back.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockUiPreferences : FunctionOptionBase
    {
        /// <summary>
        /// These names serve as both registration and lookup keys for GetManagedAsset, so each
        /// getter must use the same constant as its AddManagedAsset call.
        /// </summary>
        private const string AssetIsInvolvedSignalStatus = "IsInvolvedSignalStatus";
        private const string AssetIsInvolvedCurrentLocation = "IsInvolvedCurrentLocation";
        private const string AssetIsInvolvedDisableAutomation = "IsInvolvedDisableAutomation";
        private const bool IsPersistent = true;
        public AstronomicalClockUiPreferences(int id, int ownerId, string systemName) : base(id, ownerId, IsPersistent, systemName)
        {
            AddManagedAsset(new AssetBool(AssetIsInvolvedSignalStatus, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedCurrentLocation, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedDisableAutomation, IsPersistent));
            // Init runs after all three assets are added because it reaches them through the
            // getters, which resolve assets by name.
            Init();

        }

        protected override void Init()
        {
            IsInvolvedSignalStatus.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
            IsInvolvedCurrentLocation.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
        }

        public AssetBool IsInvolvedSignalStatus => GetManagedAsset(AssetIsInvolvedSignalStatus) as AssetBool;
        public AssetBool IsInvolvedCurrentLocation => GetManagedAsset(AssetIsInvolvedCurrentLocation) as AssetBool;
        public AssetBool IsInvolvedDisableAutomation => GetManagedAsset(AssetIsInvolvedDisableAutomation) as AssetBool;

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // When a key is missing from the payload, its JSON boolean stays false, so the
            // matching asset is reset to false below.
            AstronomicalClockUiPreferencesJSon content =  Newtonsoft.Json.JsonConvert.DeserializeObject<AstronomicalClockUiPreferencesJSon>(info.SerializedContent);

            IsInvolvedSignalStatus.Value = content.IsInvolvedSignalStatus;
            IsInvolvedCurrentLocation.Value = content.IsInvolvedCurrentLocation;
            IsInvolvedDisableAutomation.Value = content.IsInvolvedDisableAutomation;
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(new AstronomicalClockUiPreferencesJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                IsInvolvedSignalStatus = IsInvolvedSignalStatus.Value,
                IsInvolvedCurrentLocation = IsInvolvedCurrentLocation.Value,
                IsInvolvedDisableAutomation = IsInvolvedDisableAutomation.Value
            }
            );
        }
    }
}
