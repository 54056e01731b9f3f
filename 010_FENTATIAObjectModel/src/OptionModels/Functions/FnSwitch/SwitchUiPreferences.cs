/*
 * Holds six persistent boolean UI preference flags for a switch and round-trips them through
 * SwitchUiPreferencesJSon. The constructor passes IsPersistent to the base and to every asset,
 * registers one AssetBool per name, and then calls Init once the assets exist. The getters look
 * assets up by name on each access. Serialization copies all six values with this option's
 * identity into a new JSON object, and deserialization copies all six back.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class SwitchUiPreferences : FunctionOptionBase
    {
        private const string AssetIsInvolvedSignalStatus = "IsInvolvedSignalStatus";
        private const string AssetIsInvolvedCurrentLocation = "IsInvolvedCurrentLocation";
        private const string AssetIsInvolvedDisableAutomation = "IsInvolvedDisableAutomation";
        private const string AssetIsInvolvedLocalCalendar = "IsInvolvedLocalCalendar";
        private const string AssetIsInvolvedFunctionState = "IsInvolvedFunctionState";
        private const string AssetIsInvolvedCommandDisplay = "IsInvolvedCommandDisplay";
        /// <summary>
        /// This is a compile-time constant, so every instance is persistent; the constructor takes
        /// no isPersistent parameter from its caller.
        /// </summary>
        private const bool IsPersistent = true;

        public SwitchUiPreferences(int id, int ownerId, string systemName) : base(id, ownerId, IsPersistent, systemName)
        {
            AddManagedAsset(new AssetBool(AssetIsInvolvedSignalStatus, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedCurrentLocation, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedDisableAutomation, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedLocalCalendar, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedFunctionState, IsPersistent));
            AddManagedAsset(new AssetBool(AssetIsInvolvedCommandDisplay, IsPersistent));
            // Init runs last because it reaches the assets through the getters, which need the
            // names registered above.
            Init();

        }

        protected override void Init()
        {
            IsInvolvedSignalStatus.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
            IsInvolvedCurrentLocation.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
            IsInvolvedLocalCalendar.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
            IsInvolvedFunctionState.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
            IsInvolvedCommandDisplay.SetDefault(false, LocKeysEu.None, 0, IsPersistent);
        }

        /// <summary>
        /// Each getter returns null if the asset found under its name is not an AssetBool, as the
        /// as cast does.
        /// </summary>
        public AssetBool IsInvolvedSignalStatus => GetManagedAsset(AssetIsInvolvedSignalStatus) as AssetBool;
        public AssetBool IsInvolvedCurrentLocation => GetManagedAsset(AssetIsInvolvedCurrentLocation) as AssetBool;
        public AssetBool IsInvolvedDisableAutomation => GetManagedAsset(AssetIsInvolvedDisableAutomation) as AssetBool;
        public AssetBool IsInvolvedLocalCalendar => GetManagedAsset(AssetIsInvolvedLocalCalendar) as AssetBool;
        public AssetBool IsInvolvedFunctionState => GetManagedAsset(AssetIsInvolvedFunctionState) as AssetBool;
        public AssetBool IsInvolvedCommandDisplay => GetManagedAsset(AssetIsInvolvedCommandDisplay) as AssetBool;

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Newtonsoft.Json matches payload keys to the JsonProperty names in
            // SwitchUiPreferencesJSon, so a key absent from the payload leaves that flag false.
            SwitchUiPreferencesJSon content =  Newtonsoft.Json.JsonConvert.DeserializeObject<SwitchUiPreferencesJSon>(info.SerializedContent);

            IsInvolvedSignalStatus.Value = content.IsInvolvedSignalStatus;
            IsInvolvedCurrentLocation.Value = content.IsInvolvedCurrentLocation;
            IsInvolvedDisableAutomation.Value = content.IsInvolvedDisableAutomation;

            // These three flags exist only in the switch preferences;
            // AstronomicalClockUiPreferences stops at the first three.
            IsInvolvedLocalCalendar.Value = content.IsInvolvedLocalCalendar;
            IsInvolvedFunctionState.Value = content.IsInvolvedFunctionState;
            IsInvolvedCommandDisplay.Value = content.IsInvolvedCommandDisplay;
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // A new JSON object is built on every call, so the output reflects the assets' values
            // at that moment.
            return Newtonsoft.Json.JsonConvert.SerializeObject(new SwitchUiPreferencesJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                IsInvolvedSignalStatus = IsInvolvedSignalStatus.Value,
                IsInvolvedCurrentLocation = IsInvolvedCurrentLocation.Value,
                IsInvolvedDisableAutomation = IsInvolvedDisableAutomation.Value,
                IsInvolvedLocalCalendar = IsInvolvedLocalCalendar.Value,
                IsInvolvedFunctionState = IsInvolvedFunctionState.Value,
                IsInvolvedCommandDisplay = IsInvolvedCommandDisplay.Value
            }
            );
        }

    }
}
