/*
 * Holds a switch's status as six persistent assets, an integer status, three boolean flags and two
 * integer timers, and serializes them together through SwtichStatusJson. The constructor sets the
 * localization key and registers every asset by its name constant. The getters look the assets up
 * by the same names, and Init sets each asset's defaults. Serialization copies the current values
 * plus this option's identity into the JSON object, and deserialization copies them back in the
 * same field order.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Memento;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class SwitchStatus :  FunctionOptionBase
    {
        /// <summary>
        /// These constants are public so other code can reach the assets by name; each one must
        /// match between registration and its getter.
        /// </summary>
        public const string AssetStatus = "Status";
        public const string AssetDisableAutomation = "DisableAutomation";
        public const string AssetOverrideOff = "OverrideOff";
        public const string AssetOverrideOn = "OverrideOn";
        public const string AssetDisableTimer = "DisableTimer";
        public const string AssetTimerOff = "TimerOff";

        #region Parameters getters
        public AssetInt Status => GetManagedAsset(AssetStatus) as AssetInt;
        public AssetBool DisableAutomation => GetManagedAsset(AssetDisableAutomation) as AssetBool;
        public AssetBool OverrideOff => GetManagedAsset(AssetOverrideOff) as AssetBool;
        public AssetBool OverrideOn => GetManagedAsset(AssetOverrideOn) as AssetBool;
        public AssetInt DisableTimer => GetManagedAsset(AssetDisableTimer) as AssetInt;
        public AssetInt TimerOff => GetManagedAsset(AssetTimerOff) as AssetInt;

        #endregion // Parameters getters 

        /// <summary>
        /// Assets are added here before any getter can resolve them; Init reads through the
        /// getters, so it has to run after this constructor.
        /// </summary>
        public SwitchStatus(int id, int ownerId, bool isPersistent, string systemName,ILocalizationKey localizationKey) : base(id, ownerId, isPersistent, systemName)
        {
            LocalizationKey = localizationKey;

            AddManagedAsset(new AssetInt(AssetStatus, isPersistent));
            AddManagedAsset(new AssetBool(AssetDisableAutomation, isPersistent));
            AddManagedAsset(new AssetBool(AssetOverrideOff, isPersistent));
            AddManagedAsset(new AssetBool(AssetOverrideOn, isPersistent));
            AddManagedAsset(new AssetInt(AssetDisableTimer, isPersistent));
            AddManagedAsset(new AssetInt(AssetTimerOff, isPersistent));

        }
        #region Init Default Value Parameters
        protected override void Init()
        {
            // Status takes the OffAuto localization key in the unit position, where the boolean
            // and timer assets below use generic unit keys.
            this.Status.SetDefault(0, 3, 0, FENTATIA.Localization.Keys.Function.Switch.Status.OffAuto, 0, true);
            this.DisableAutomation.SetDefault(false, FENTATIA.Localization.Keys.LocKeysEu.Bool, 0, true);
            this.OverrideOff.SetDefault(false, FENTATIA.Localization.Keys.LocKeysEu.Bool, 0, true);
            this.OverrideOn.SetDefault(false, FENTATIA.Localization.Keys.LocKeysEu.Bool, 0, true);
            // 3600 * 24 - 1 equals 86399, the seconds in a day minus one, and both timers use the
            // Sec unit key.
            this.DisableTimer.SetDefault(0, 3600 * 24 - 1, 0, FENTATIA.Localization.Keys.LocKeysEu.Sec, 0, true);
            // TimerOff passes 1 as its first numeric argument where DisableTimer passes 0; the
            // remaining arguments are the same.
            this.TimerOff.SetDefault(1, 3600 * 24 - 1, 0, FENTATIA.Localization.Keys.LocKeysEu.Sec, 0, true);

        }
        #endregion

        #region Serialization
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            return JsonConvert.SerializeObject(new SwtichStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                StatusValue = Status.Value,
                DisableAutomation = DisableAutomation.Value,
                OverrideOff = OverrideOff.Value,
                OverrideOn = OverrideOn.Value,
                DisableTimer = DisableTimer.Value,
                TimerOff = TimerOff.Value,
            }
            );
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Every payload field then overwrites its asset; a key missing from the JSON sets that
            // asset to 0 or false, the default of the JSON property.
            SwtichStatusJson content = JsonConvert.DeserializeObject<SwtichStatusJson>(info.SerializedContent);

            Status.Value = content.StatusValue;
            DisableAutomation.Value = content.DisableAutomation;
            OverrideOff.Value = content.OverrideOff;
            OverrideOn.Value = content.OverrideOn;
            DisableTimer.Value = content.DisableTimer;
            TimerOff.Value = content.TimerOff;
        }
        #endregion
    }
}
