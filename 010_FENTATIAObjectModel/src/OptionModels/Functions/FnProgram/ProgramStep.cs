/*
 * Models one step of a program function as ten named managed assets, and gives it a flat JSON
 * shape for persistence. The constructor registers the assets under the key constants and then
 * calls Init to give them ranges and defaults. Each typed property reads its asset back by the
 * same key. OnGetSerializedObject copies the asset values into a ProgramStepJson and serializes
 * it, and OnUpdateFromSerializedObject reverses that, so both methods and the JSON class must list
 * the same fields. The step name is Base64-encoded in the JSON and decoded on load.
 */
using System;
using Newtonsoft.Json;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Wire format of a step. The short JsonProperty strings such as ord and tOn are the keys that
    /// appear in the payload, so renaming a C# property leaves the JSON unchanged, but editing an
    /// attribute string does not.
    /// </summary>
    public class ProgramStepJson : JSonParameter
    {
        /// <summary>
        /// Seeds Elements with an empty array, so a payload with no elems key still yields a
        /// non-null array when Json.NET builds the object through this constructor.
        /// </summary>
        public ProgramStepJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
            this.Elements = new AssetElementContainer.ElementStep[0];
        }

        [JsonProperty("ord")]
        public int Ordinal { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("tOn")]
        public int TimeOn { get; set; }
        [JsonProperty("dOff")]
        public int DelayOff { get; set; }
        [JsonProperty("rTOn")]
        public int RemainingTimeOn { get; set; }
        [JsonProperty("rTime")]
        public int RemainingTime { get; set; }
        [JsonProperty("rDOff")]
        public int RemainingDelayOff { get; set; }
        [JsonProperty("en")]
        public bool Enabled { get; set; }
        [JsonProperty("elems")]
        public AssetElementContainer.ElementStep[] Elements { get; set; }
        /// <summary>
        /// Carries the ProgramStepState value as its underlying int. The setter is internal, so
        /// only code in this assembly, such as the serializer below, can assign it.
        /// </summary>
        [JsonProperty("st")]
        public int StateFlag { get; internal set; }
    }

    public class ProgramStep : FunctionOptionBase
    {
        /// <summary>
        /// Each key is used both to register an asset in the constructor and to look it up in a
        /// property, so the two uses must stay identical or the property will not reach the
        /// registered asset.
        /// </summary>
        private const string AssetOrdinal = "Ordinal";
        private const string AssetName = "Name";
        private const string AssetTimeOn = "TimeOn";
        private const string AssetDelayOff = "DelayOff";
        private const string AssetRemainingTimeOn = "RemainingTimeOn";
        private const string AssetRemainingDelayOff = "RemainingDelayOff";
        private const string AssetRemainingTime = "RemainingTime";
        private const string AssetEnabled = "Enabled";
        private const string AssetElementsStep = "ElementsStep";
        private const string AssetStateFlag = "StateFlag";

        /// <summary>
        /// Fetches the asset by key on every read. The as cast yields null, rather than throwing,
        /// if the asset under this key has another type.
        /// </summary>
        public AssetInt Ordinal
        {
            get
            {
                return this.GetManagedAsset(AssetOrdinal) as AssetInt;
            }
        }

        public AssetString Name
        {
            get
            {
                return this.GetManagedAsset(AssetName) as AssetString;
            }
        }

        public AssetInt TimeOn
        {
            get
            {
                return this.GetManagedAsset(AssetTimeOn) as AssetInt;
            }
        }

        public AssetInt DelayOff
        {
            get
            {
                return this.GetManagedAsset(AssetDelayOff) as AssetInt;
            }
        }

        public AssetInt RemainingTimeOn
        {
            get
            {
                return this.GetManagedAsset(AssetRemainingTimeOn) as AssetInt;
            }
        }

        public AssetInt RemainingDelayOff
        {
            get
            {
                return this.GetManagedAsset(AssetRemainingDelayOff) as AssetInt;
            }
        }

        public AssetInt RemainingTime
        {
            get
            {
                return this.GetManagedAsset(AssetRemainingTime) as AssetInt;
            }
        }

        public AssetBool Enabled
        {
            get
            {
                return this.GetManagedAsset(AssetEnabled) as AssetBool;
            }
        }

        public AssetElementContainer ElementContainer
        {
            get
            {
                return this.GetManagedAsset(AssetElementsStep) as AssetElementContainer;
            }
        }

        public AssetEnum<ProgramStepState> StateFlag
        {
            get
            {
                return this.GetManagedAsset(AssetStateFlag) as AssetEnum<ProgramStepState>;
            }
        }

        /// <summary>
        /// Every asset is created persistent and registered before Init runs. The localization key
        /// may be null, which is what the shorter overload passes.
        /// </summary>
        public ProgramStep(int id, int ownerId, string systemName, ILocalizationKey localizationKey)
            : base(id, ownerId, true, systemName)
        {
            var persistent = true;
            this.LocalizationKey = localizationKey;

            var assetOrdinal = new AssetInt(AssetOrdinal, persistent, true);
            var assetName = new AssetString(AssetName, persistent, true);
            var assetTimeOn = new AssetInt(AssetTimeOn, persistent, true);
            var assetDelayOff = new AssetInt(AssetDelayOff, persistent, true);
            var assetRemainingTimeOn = new AssetInt(AssetRemainingTimeOn, persistent, true);
            var assetRemainingDelayOff = new AssetInt(AssetRemainingDelayOff, persistent, true);
            var assetRemainingTime = new AssetInt(AssetRemainingTime, persistent, true);
            var assetEnabled = new AssetBool(AssetEnabled, persistent, true);

            var assetElementStep = new AssetElementContainer(AssetElementsStep, persistent);
            var assetStateFlag = new AssetEnum<ProgramStepState>(AssetStateFlag, persistent, true);

            this.AddManagedAsset(assetOrdinal);
            this.AddManagedAsset(assetName);
            this.AddManagedAsset(assetTimeOn);
            this.AddManagedAsset(assetDelayOff);
            this.AddManagedAsset(assetRemainingTimeOn);
            this.AddManagedAsset(assetRemainingDelayOff);
            this.AddManagedAsset(assetRemainingTime);
            this.AddManagedAsset(assetEnabled);

            this.AddManagedAsset(assetElementStep);
            this.AddManagedAsset(assetStateFlag);

            // Must come after all the AddManagedAsset calls, because Init reaches each asset
            // through the property getters, which can only find assets already registered.
            this.Init();

        }

        public ProgramStep(int parameterId, int ownerId, string sysName) : this(parameterId, ownerId, sysName, null)
        {
            
        }

        /// <summary>
        /// Values are None 0, WaitingRunning 1, Running 2 and Paused 4. They are cast to int for
        /// the st JSON key and cast back on load.
        /// </summary>
        [Flags]
        public enum ProgramStepState
        {
            None = 0,
            WaitingRunning = 0x1,
            Running = 0x2,
            AlreadyRun = 0x3,
            Paused = 0x4
        }

        /// <summary>
        /// Sets range, default and unit for each asset. The StateFlag call passes
        /// ProgramStepState.None third, which marks the third argument as the default, and the
        /// first two numbers give the range.
        /// </summary>
        protected override void Init()
        {
            this.Ordinal.SetDefault(0, int.MaxValue, 0, "Eu.None", 0, true);
            this.Name.SetDefault((string)FENTATIA.Localization.Keys.Function.Program.Step.DefaultName, "Eu.None", 0, true);
            // 86399 seconds is one second short of 24 × 3600 = 86400, so the largest TimeOn is 23
            // h 59 min 59 s. DelayOff below stops at 300 seconds, which is five minutes.
            this.TimeOn.SetDefault(0, 86399, 0, "Eu.Sec", 0, true);
            this.DelayOff.SetDefault(0, 300, 0, "Eu.Sec", 0, true);
            this.RemainingTimeOn.SetDefault(0, int.MaxValue, 0, "Eu.Sec", 0, true);
            this.RemainingDelayOff.SetDefault(0, int.MaxValue, 0, "Eu.Sec", 0, true);
            this.RemainingTime.SetDefault(0, int.MaxValue, 0, "Eu.Sec", 0, true);
            this.Enabled.SetDefault(true, "Eu.None", 0, true);
            this.StateFlag.SetDefault(0, 4, ProgramStepState.None, "Eu.None", 0, true);
        }

        /// <summary>
        /// Copies each JSON field into its asset. The name is Base64-decoded, and the int state is
        /// cast back to ProgramStepState.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<ProgramStepJson>(info.SerializedContent);

            this.Ordinal.Value = json.Ordinal;
            // The null-conditional keeps a missing name as null instead of calling
            // FromBase64String on it.
            this.Name.Value = json.Name?.FromBase64String();
            this.TimeOn.Value = json.TimeOn;
            this.DelayOff.Value = json.DelayOff;
            this.RemainingTimeOn.Value = json.RemainingTimeOn;
            this.RemainingDelayOff.Value = json.RemainingDelayOff;
            this.RemainingTime.Value = json.RemainingTime;
            this.Enabled.Value = json.Enabled;
            this.StateFlag.Value = (ProgramStepState)json.StateFlag;
            // Replaces the container's elements with a list built from the deserialized array.
            // With no elems key, that array is the empty one from the ProgramStepJson constructor,
            // so the result is an empty list.
            this.ElementContainer.Elements = json.Elements.ToList();

        }

        /// <summary>
        /// Builds a ProgramStepJson from the system name, owner id and parameter id plus every
        /// asset value, and returns it as a JSON string. The fields set here must mirror the
        /// assignments in OnUpdateFromSerializedObject for a save and reload to restore the step.
        /// </summary>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            return JsonConvert.SerializeObject(new ProgramStepJson(this.Identifier.SystemName, this.Identifier.OwnerId, this.ParameterId.Value)
            {
                Ordinal = this.Ordinal.Value,
                Name = this.Name.Value.ToBase64(),
                TimeOn = this.TimeOn.Value,
                DelayOff = this.DelayOff.Value,
                RemainingTimeOn = this.RemainingTimeOn.Value,
                RemainingDelayOff = this.RemainingDelayOff.Value,
                RemainingTime = this.RemainingTime.Value,
                Enabled = this.Enabled.Value,
                Elements = this.ElementContainer.Elements.ToArray(),
                StateFlag = (int)this.StateFlag.Value
            });
        }
    }
}
