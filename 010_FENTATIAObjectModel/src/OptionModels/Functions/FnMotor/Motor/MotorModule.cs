using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Motor
{
    /// <summary>
    /// Binding of the motor to the smart bus: the motor group and the fast input/output slots the
    /// compiler assigns, and the motor signals (with their modules) linked at compile time.
    /// </summary>
    public class MotorModule : FunctionOptionBase
    {
        public const string AssetGroup = "Group";
        public const string AssetFastInput = "FastInput";
        public const string AssetFastOutput = "FastOutput";

        /// <summary>
        /// Slot value meaning "not assigned"
        /// </summary>
        public const int NotAssigned = 255;

        private readonly Dictionary<int, int> _sigIdToModId = new Dictionary<int, int>();

        public AssetInt Group => GetManagedAsset(AssetGroup) as AssetInt;
        public AssetInt FastInput => GetManagedAsset(AssetFastInput) as AssetInt;
        public AssetInt FastOutput => GetManagedAsset(AssetFastOutput) as AssetInt;

        /// <summary>
        /// Set by the compiler when the function drives a motor signal of its own
        /// </summary>
        public bool GroupIsNeeded { get; set; }

        /// <summary>
        /// Set by the compiler when the function asks for a fast output
        /// </summary>
        public bool FastOutputIsNeeded { get; set; }

        public MotorModule(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetGroup, true, false, 0, NotAssigned, NotAssigned, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.Group));
            AddManagedAsset(new AssetInt(AssetFastInput, true, false, 0, NotAssigned, NotAssigned, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.FastInput));
            AddManagedAsset(new AssetInt(AssetFastOutput, true, false, 0, NotAssigned, NotAssigned, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.FastOutput));
        }

        /// <summary>
        /// Forgets the signals of the last compile and what they needed
        /// </summary>
        public void ClearSigIdToModIdMap()
        {
            _sigIdToModId.Clear();
            GroupIsNeeded = false;
            FastOutputIsNeeded = false;
        }

        /// <summary>
        /// Records a linked motor signal with the module that provides it
        /// </summary>
        public void AddModuleId(int sigId, int modId)
        {
            _sigIdToModId[sigId] = modId;
        }

        /// <summary>
        /// True when the signal, or a signal of the given module, is linked to this motor
        /// </summary>
        public bool IsSigMotorUsed(int sigId, int modId)
        {
            return _sigIdToModId.ContainsKey(sigId) || _sigIdToModId.ContainsValue(modId);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MotorModuleJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Group = Group.Value,
                FastInput = FastInput.Value,
                FastOutput = FastOutput.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            MotorModuleJSon mm = JsonConvert.DeserializeObject<MotorModuleJSon>(info.SerializedContent);

            Group.UpdateLiveData(mm.Group);
            FastInput.UpdateLiveData(mm.FastInput);
            FastOutput.UpdateLiveData(mm.FastOutput);
        }
    }

    /// <summary>
    /// Json of the motor's bus binding.
    /// </summary>
    public class MotorModuleJSon : JSonParameter
    {
        public MotorModuleJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("g")] public int Group { get; set; }
        [JsonProperty("fi")] public int FastInput { get; set; }
        [JsonProperty("fo")] public int FastOutput { get; set; }
    }
}
