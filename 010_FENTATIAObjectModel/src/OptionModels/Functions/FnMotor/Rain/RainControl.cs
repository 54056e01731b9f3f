/*
 * Holds a motor function's editable rain automation settings as five named assets, and converts
 * them to and from the compact JSON that carries them. The constructor registers each asset under
 * one of the name constants. The typed properties fetch that asset back from the base class's
 * managed set on every access, so each name and type must agree in both places.
 * OnGetSerializedParameter copies the current asset values into a RainControlJSon.
 * OnUpdateFromSerializedObject parses the same shape and pushes each field back into its asset, so
 * the two methods and the JSON class must list the same five values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Cmd;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Rain
{
    /// <summary>
    /// Configuration of the motor's rain automation: the command sent when the rain starts and
    /// when it stops, each after its delay, and whether it acts at start-up.
    /// </summary>
    public class RainControl : FunctionOptionBase
    {
        /// <summary>
        /// Both the registration in the constructor and the lookups in the properties go through
        /// these constants. A renamed constant stays consistent, but a literal typed in either
        /// place would not.
        /// </summary>
        public const string AssetDelayOn = "DelayOn";
        public const string AssetDelayOff = "DelayOff";
        public const string AssetActionOn = "ActionOn";
        public const string AssetActionOff = "ActionOff";
        public const string AssetStartUp = "StartUp";

        /// <summary>
        /// Each access does a fresh lookup. The as-cast gives null, not an exception, if the asset
        /// registered under the name has another type.
        /// </summary>
        public AssetInt DelayOn => GetManagedAsset(AssetDelayOn) as AssetInt;
        public AssetInt DelayOff => GetManagedAsset(AssetDelayOff) as AssetInt;
        public AssetCmd ActionOn => GetManagedAsset(AssetActionOn) as AssetCmd;
        public AssetCmd ActionOff => GetManagedAsset(AssetActionOff) as AssetCmd;
        public AssetBool StartUp => GetManagedAsset(AssetStartUp) as AssetBool;

        public RainControl(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Both delays use unit EngTimeSec, but their numeric arguments differ (0, 600, 5 for
            // DelayOn against 0, 3600, 600 for DelayOff), so the two are not interchangeable.
            AddManagedAsset(new AssetInt(AssetDelayOn, true, true, 0, 600, 5, FormatEnum.Int, "EngTimeSec", Keys.Function.Motor.Parameters.Rain.DelayOn));
            AddManagedAsset(new AssetInt(AssetDelayOff, true, true, 0, 3600, 600, FormatEnum.Int, "EngTimeSec", Keys.Function.Motor.Parameters.Rain.DelayOff));
            AddManagedAsset(new AssetCmd(AssetActionOn, true, true, Keys.Function.Motor.Parameters.Rain.ActionOn));
            AddManagedAsset(new AssetCmd(AssetActionOff, true, true, Keys.Function.Motor.Parameters.Rain.ActionOff));
            AddManagedAsset(new AssetBool(AssetStartUp, true, true, false, Keys.Function.Motor.Parameters.Control.StartUp));

            // Must run after the registrations above, because ActionOn and ActionOff read back the
            // assets just added. Both commands start as an ActionMotor built from (0, 0).
            ActionOn.Cmd = new ActionMotor(0, 0);
            ActionOff.Cmd = new ActionMotor(0, 0);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The identity taken from Identifier and ParameterId goes through the base
            // constructor; only the five setting values are copied here.
            return new RainControlJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                DelayOn = DelayOn.Value,
                DelayOff = DelayOff.Value,
                ActionOn = ActionOn.Cmd,
                ActionOff = ActionOff.Cmd,
                StartUp = StartUp.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Newtonsoft maps the short keys through JsonProperty. Any key absent from the content
            // keeps its default: 0 for the delays, false for StartUp and null for the two
            // commands.
            RainControlJSon ext = JsonConvert.DeserializeObject<RainControlJSon>(info.SerializedContent);

            DelayOn.UpdateLiveData(ext.DelayOn);
            DelayOff.UpdateLiveData(ext.DelayOff);
            // The commands go through SetFromCmd rather than UpdateLiveData, because an AssetCmd
            // holds a command object, not a plain value.
            ActionOn.SetFromCmd(ext.ActionOn);
            ActionOff.SetFromCmd(ext.ActionOff);
            StartUp.UpdateLiveData(ext.StartUp);
        }
    }

    /// <summary>
    /// Json of the rain automation configuration.
    /// </summary>
    public class RainControlJSon : JSonParameter
    {
        /// <summary>
        /// With no parameterless constructor, Newtonsoft builds the object through this one,
        /// because it is the only one.
        /// </summary>
        public RainControlJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These short keys are the only names on the wire. Renaming one stops content written with
        /// the old key from being read into that property.
        /// </summary>
        [JsonProperty("dOn")] public int DelayOn { get; set; }
        [JsonProperty("dOff")] public int DelayOff { get; set; }
        [JsonProperty("aOn")] public ActionMotor ActionOn { get; set; }
        [JsonProperty("aOff")] public ActionMotor ActionOff { get; set; }
        [JsonProperty("su")] public bool StartUp { get; set; }
    }
}
