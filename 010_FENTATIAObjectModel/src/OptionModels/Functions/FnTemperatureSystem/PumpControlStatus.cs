/*
 * Represents the live state of one pump, heating or cooling, as four integer assets and converts
 * them to and from PumpControlStatusJson. The constructor registers the assets by name. The
 * properties, serialization, live update and tag list all find the assets by those names. The
 * option helper creates one instance for each pump.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    /// <summary>
    /// Live status of the heating or the cooling pump: state, flags and the pump and valve delays
    /// running. Read-only, read from the controller as a <see cref="PumpControlStatusJson"/>.
    /// </summary>
    public class PumpControlStatus : FunctionOptionBase
    {
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetDelayPumpLive = "DelayPumpLive";
        public const string AssetDelayValveLive = "DelayValveLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt DelayPumpLive => GetManagedAsset(AssetDelayPumpLive) as AssetInt;
        public AssetInt DelayValveLive => GetManagedAsset(AssetDelayValveLive) as AssetInt;

        public PumpControlStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // All four assets pass false for both flags. State has no format, and Flags shows in
            // hexadecimal.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Both live delays run from 0 to 86399 and start at 0.
            AddManagedAsset(new AssetInt(AssetDelayPumpLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.DelayPumpLive));
            AddManagedAsset(new AssetInt(AssetDelayValveLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.DelayValveLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The Flags asset goes out under the property StatusFlag, not Flags; the other three
            // keep their names.
            return new PumpControlStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                StatusFlag = Flags.Value,
                DelayPumpLive = DelayPumpLive.Value,
                DelayValveLive = DelayValveLive.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Mirrors the method above, with StatusFlag feeding Flags. A key missing from the
            // content leaves its property at its default, which is still passed to UpdateLiveData.
            PumpControlStatusJson js = JsonConvert.DeserializeObject<PumpControlStatusJson>(info.SerializedContent);

            State.UpdateLiveData(js.State);
            Flags.UpdateLiveData(js.StatusFlag);
            DelayPumpLive.UpdateLiveData(js.DelayPumpLive);
            DelayValveLive.UpdateLiveData(js.DelayValveLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tag names are customDesc plus the asset name; for example, "Heat" gives "HeatState".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetFlags, Flags),
                new TagJsonInfo(customDesc + AssetDelayPumpLive, DelayPumpLive),
                new TagJsonInfo(customDesc + AssetDelayValveLive, DelayValveLive)
            };
        }
    }
}
