/*
 * Holds the motor's live status as five managed integer assets and fills them from JSON. The
 * constructor registers the assets, and the typed getters find them again by the Asset... names.
 * OnUpdateFromSerializedObject parses a MotorStatusJSon and pushes each field through
 * UpdateLiveData. OnGetSerializedParameter and OnGetTagInfo expose the same five values in the
 * other direction.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Live status of the motor: state, flags, position, tilt and the remaining disable time.
    /// Read-only, read from the controller with the register tags of the gateways.
    /// </summary>
    public class MotorStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names are shared by asset registration, the getters and the tag list.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetPosition = "Position";
        public const string AssetTilt = "Tilt";
        public const string AssetTimerDisable = "TimerDisable";

        /// <summary>
        /// "as" gives null instead of throwing when the named asset is missing or is not an
        /// AssetInt.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Position => GetManagedAsset(AssetPosition) as AssetInt;
        public AssetInt Tilt => GetManagedAsset(AssetTilt) as AssetInt;
        public AssetInt TimerDisable => GetManagedAsset(AssetTimerDisable) as AssetInt;

        public MotorStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Flags is shown in hexadecimal, and Position and Tilt as percentages with 0 and 100
            // given. TimerDisable uses 24 * 3600 - 1 (86399), the same figure the TimerDisable
            // option in MotorOptionHelper is created with.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetPosition, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Position));
            AddManagedAsset(new AssetInt(AssetTilt, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Tilt));
            AddManagedAsset(new AssetInt(AssetTimerDisable, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Function.Motor.Status.TimerDisable));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MotorStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Position = Position.Value,
                Tilt = Tilt.Value,
                TimerDisable = TimerDisable.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A missing key leaves 0, and that 0 is written into the asset. Content of "null"
            // gives a null object, and the following line throws.
            MotorStatusJSon st = JsonConvert.DeserializeObject<MotorStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Position.UpdateLiveData(st.Position);
            Tilt.UpdateLiveData(st.Tilt);
            TimerDisable.UpdateLiveData(st.TimerDisable);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetPosition, Position),
                new TagJsonInfo(AssetTilt, Tilt),
                new TagJsonInfo(AssetTimerDisable, TimerDisable)
            };
        }
    }

    /// <summary>
    /// Json of the motor status; the keys are the register tags of the gateways.
    /// </summary>
    public class MotorStatusJSon : JSonParameter
    {
        public MotorStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The JSON names are the short keys s, f, p, t and td. State and Flags are plain ints
        /// here, with no enum conversion.
        /// </summary>
        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("p")] public int Position { get; set; }
        [JsonProperty("t")] public int Tilt { get; set; }
        [JsonProperty("td")] public int TimerDisable { get; set; }
    }
}
