/*
 * Holds one motor command as eight integer assets: the action, position, tilt, step, the digital
 * automation and disable commands, the disable flags, and an enable value. The constructor builds
 * each asset with both flags false, and where an enum applies, the upper bound is the numeric
 * value of a member of that MotorEnum enum. Refresh sets all eight back to 0. The two overrides
 * move all eight values to and from a MotorActionJSon under short keys, without checking one value
 * against another.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Command option of the motor: the action with its position, tilt and step, the digital
    /// automation command and the disable command with its flags. Sent to the controller as an
    /// <see cref="ActionMotor"/>.
    /// </summary>
    public class MotorAction : FunctionOptionBase
    {
        /// <summary>
        /// These names serve both registration and lookup. The getters use as-casts, so a
        /// mismatched name or type returns null.
        /// </summary>
        public const string AssetAction = "Action";
        public const string AssetPosition = "Position";
        public const string AssetTilt = "Tilt";
        public const string AssetStep = "Step";
        public const string AssetDigitalAutomation = "DigitalAutomation";
        public const string AssetDisable = "Disable";
        public const string AssetDisableFlags = "DisableFlags";
        public const string AssetEnable = "Enable";

        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetInt Position => GetManagedAsset(AssetPosition) as AssetInt;
        public AssetInt Tilt => GetManagedAsset(AssetTilt) as AssetInt;
        public AssetInt Step => GetManagedAsset(AssetStep) as AssetInt;
        public AssetInt DigitalAutomation => GetManagedAsset(AssetDigitalAutomation) as AssetInt;
        public AssetInt Disable => GetManagedAsset(AssetDisable) as AssetInt;
        public AssetInt DisableFlags => GetManagedAsset(AssetDisableFlags) as AssetInt;
        public AssetInt Enable => GetManagedAsset(AssetEnable) as AssetInt;

        public MotorAction(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The upper bound is the numeric value of MotorEnum.ActionEnum.Refresh100, so any
            // action value above it lies outside the range.
            AddManagedAsset(new AssetInt(AssetAction, false, false, 0, (int)MotorEnum.ActionEnum.Refresh100, 0, FormatEnum.Enum, "", Keys.Function.Generic.Parameters.Action));
            // Position and tilt are percentages from 0 to 100, and the step is a plain integer in
            // the same range.
            AddManagedAsset(new AssetInt(AssetPosition, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Position));
            AddManagedAsset(new AssetInt(AssetTilt, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Tilt));
            AddManagedAsset(new AssetInt(AssetStep, false, false, 0, 100, 0, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.Step));
            // The digital automation and disable commands are bounded by the numeric values of
            // AutomationOff and DisableOff, and both start at 0.
            AddManagedAsset(new AssetInt(AssetDigitalAutomation, false, false, 0, (int)MotorEnum.DigitalCmdEnum.AutomationOff, 0, FormatEnum.Enum, "", Keys.Function.Motor.Parameters.DigitalAutomation));
            AddManagedAsset(new AssetInt(AssetDisable, false, false, 0, (int)MotorEnum.DisableCmdEnum.DisableOff, 0, FormatEnum.Enum, "", Keys.Function.Motor.Parameters.Disable));
            // 63 is 0x3F, so the flags fit in the six low bits and are shown in hexadecimal.
            AddManagedAsset(new AssetInt(AssetDisableFlags, false, false, 0, 63, 0, FormatEnum.Hexadecimal, "", Keys.Function.Motor.Parameters.DisableFlags));
            // Enable takes only the values 0 and 1.
            AddManagedAsset(new AssetInt(AssetEnable, false, false, 0, 1, 0, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.Enable));
        }

        /// <summary>
        /// Clears the command, so the next one starts from no action.
        /// </summary>
        public void Refresh()
        {
            // Each value returns to 0, the lower bound of every range here. The values are set
            // through Value, not through UpdateLiveData.
            Action.Value = 0;
            Position.Value = 0;
            Tilt.Value = 0;
            Step.Value = 0;
            DigitalAutomation.Value = 0;
            Disable.Value = 0;
            DisableFlags.Value = 0;
            Enable.Value = 0;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // All eight values are written every time, so a zeroed field is still sent as 0 rather
            // than left out.
            return new MotorActionJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                Position = Position.Value,
                Tilt = Tilt.Value,
                Step = Step.Value,
                DigitalAutomation = DigitalAutomation.Value,
                Disable = Disable.Value,
                DisableFlags = DisableFlags.Value,
                Enable = Enable.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys missing from the content read as 0 and are applied, so partial content clears
            // the fields it omits.
            MotorActionJSon act = JsonConvert.DeserializeObject<MotorActionJSon>(info.SerializedContent);

            Action.UpdateLiveData(act.Action);
            Position.UpdateLiveData(act.Position);
            Tilt.UpdateLiveData(act.Tilt);
            Step.UpdateLiveData(act.Step);
            DigitalAutomation.UpdateLiveData(act.DigitalAutomation);
            Disable.UpdateLiveData(act.Disable);
            DisableFlags.UpdateLiveData(act.DisableFlags);
            Enable.UpdateLiveData(act.Enable);
        }
    }

    /// <summary>
    /// Json of the motor command; the keys are the register tags of the gateways and those of
    /// <see cref="ActionMotor"/>.
    /// </summary>
    public class MotorActionJSon : JSonParameter
    {
        public MotorActionJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The action goes under val, and s here is the step, unlike the s of the status classes.
        /// Each class is parsed on its own, so the same letter can mean different fields.
        /// </summary>
        [JsonProperty("val")] public int Action { get; set; }
        [JsonProperty("p")] public int Position { get; set; }
        [JsonProperty("t")] public int Tilt { get; set; }
        [JsonProperty("s")] public int Step { get; set; }
        [JsonProperty("da")] public int DigitalAutomation { get; set; }
        [JsonProperty("dis")] public int Disable { get; set; }
        [JsonProperty("df")] public int DisableFlags { get; set; }
        [JsonProperty("en")] public int Enable { get; set; }
    }
}
