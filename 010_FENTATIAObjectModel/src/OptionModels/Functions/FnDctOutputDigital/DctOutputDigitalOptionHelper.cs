/*
 * Registers the options of a digital output function and defines how its custom settings are
 * stored and serialized. SetupOptions builds a list of option objects, adds each one to the option
 * manager, then links it back to that manager. One of them is DctOutputDigitalSettings, which
 * keeps six named assets in its managed-asset list and reads them back by the same names. When
 * serialized, these asset values are copied into a DctOutputDigitalSettingsJSon, whose short JSON
 * keys become the stored field names.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.SpecificAsset;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital
{
    /// <summary>
    /// Holds the system names of the function's options together with the routine that creates and
    /// registers those options.
    /// </summary>
    public static class DctOutputDigitalOptionHelper
    {
        /// <summary>
        /// Each constant is passed as the system name of one option in SetupOptions, so changing a
        /// value changes the name under which that option is created.
        /// </summary>
        public const string Status = "Status";
        public const string Printf = "Printf";
        public const string Action = "Action";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string Settings = "Settings";
        /// <summary>
        /// The timer names below are created with a range of 0 to 86399 seconds, which is 24 × 3600
        /// − 1, one second short of a full day.
        /// </summary>
        public const string TimerDisable = "TimerDisable";
        public const string TimerRefresh = "TimerRefresh";
        public const string TimerWaitForWrite = "TimerWaitForWrite";
        public const string CustomOptions = "CustomOptions";
        public const string RtcLocal = "RtcLocal";
        public const string LocalInputs = "LocalInputs";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        // Method that fills the FunctionOptionManager with the additional fucntion options
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Options built directly take a fresh id from uidHlp.GetNewId(), and the
            // FunctionOptionHelper calls receive uidHlp to do the same. Every option gets fxId as
            // its owner. The list order is the order in which the options reach the manager.
            // TimerDisable and TimerRefresh default to 300 seconds (five minutes), and
            // TimerWaitForWrite defaults to 5 seconds.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new DctOutputDigitalStatus(uidHlp.GetNewId(), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Localization.Keys.Function.Generic.Parameters.LogEnable),
                new ActionArgument(uidHlp.GetNewId(), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "ModbusOutputDigital0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                new DctOutputDigitalSettings(uidHlp.GetNewId(), fxId, Settings, Localization.Keys.Function.DctOutputDigital.Parameters.Labels),
                FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Localization.Keys.Function.DctOutputDigital.Parameters.TimerDisable),
                FunctionOptionHelper.GetOptionInt(TimerRefresh, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Localization.Keys.Function.DctOutputDigital.Parameters.TimerRefresh),
                FunctionOptionHelper.GetOptionInt(TimerWaitForWrite, fxId, uidHlp, 0, 86399, 5, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Localization.Keys.Function.DctOutputDigital.Parameters.TimerWaitForWrite),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
                new RtcActivities(uidHlp.GetNewId(), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalInputs),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalFeedbacks),
            };

            // Std option enumeration
            foreach (FunctionOptionBase item in lstOption)
            {
                // Adds the current option to the options manager
                optionManager.Add(item);

                // Defines the current option's manager
                item.OptionManager = optionManager;
            }
        }
    }

    // Class that manages the "Digital output" customized settings
    public class DctOutputDigitalSettings : FunctionOptionBase
    {
        /// <summary>
        /// These keys are used both to register each asset in the constructor and to find it again
        /// in the property getters. A key that does not match a registered asset makes its getter
        /// return null.
        /// </summary>
        private const string AssetFlags = "Flags";
        private const string AssetDisableMode = "DisableMode";
        private const string AssetInputMode = "InputMode";
        private const string AssetLabels = "Labels";
        private const string AssetDefaultForce = "DefaultForce";
        private const string AssetDefaultInput = "DefaultInput";

        // Gets or sets the signal options
        public AssetInt Flags { get { return GetManagedAsset(AssetFlags) as AssetInt; } }

        // Gets or sets the disable mode options
        public AssetInt DisableMode { get { return GetManagedAsset(AssetDisableMode) as AssetInt; } }

        // Gets or sets the input mode band options
        public AssetInt InputMode { get { return GetManagedAsset(AssetInputMode) as AssetInt; } }

        // Gets or sets the labels
        public AssetLabels Labels { get { return GetManagedAsset(AssetLabels) as AssetLabels; } }

        // Gets or sets the default output state after the power up
        public AssetInt DefaultForce { get { return GetManagedAsset(AssetDefaultForce) as AssetInt; } }

        // Gets or sets the default input state after the power up
        public AssetInt DefaultInput { get { return GetManagedAsset(AssetDefaultInput) as AssetInt; } }

        // Constructor
        public DctOutputDigitalSettings(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Declares the customized settings
            AssetInt assetFlags = new AssetInt(AssetFlags, true, true, (int)DctOutputDigitalEnum.ConfigFlagsEnum.None, 0, 0, FormatEnum.Hexadecimal, string.Empty, Localization.Keys.Function.Generic.Parameters.Flags);
            // The variable is named assetBand, but it is registered under the InputMode key, so
            // the InputMode property and the "im" JSON field read this asset.
            AssetInt assetBand = new AssetInt(AssetInputMode, true, true, 0, 0, 0, FormatEnum.Hexadecimal, string.Empty, Localization.Keys.Function.DctOutputDigital.Parameters.SignalModeInput.Title);
            // The disable-mode asset takes the first and last DisableModeEnum values, 0 and 2,
            // where the other assets pass zeros. This ties it to the three disable modes.
            AssetInt assetDisable = new AssetInt(AssetDisableMode, true, true, (int)DctOutputDigitalEnum.DisableModeEnum.Val0_DisableInput, (int)DctOutputDigitalEnum.DisableModeEnum.Val2_DisableInputCalendar, 0, FormatEnum.Integer, string.Empty, Localization.Keys.Function.DctOutputDigital.Parameters.DisableMode.Name);
            // AssetLabels is built without a localization key. Its default text is set after
            // registration through the Labels property.
            AssetLabels assetLabels = new AssetLabels(AssetLabels, true, true);
            // DefaultForce and DefaultInput start at 0 and use hexadecimal formatting, like the
            // flags and input mode assets.
            AssetInt assetDefaultForce = new AssetInt(AssetDefaultForce, true, true, 0, 0, 0, FormatEnum.Hexadecimal, string.Empty, Localization.Keys.Function.DctOutputDigital.Parameters.DefaultForce);
            AssetInt assetDefaultInput = new AssetInt(AssetDefaultInput, true, true, 0, 0, 0, FormatEnum.Hexadecimal, string.Empty, Localization.Keys.Function.DctOutputDigital.Parameters.DefaultInput);

            // Declares the function asset parameters
            AddManagedAsset(assetFlags);
            // Registration has to happen before Labels.SetDefault below, because the Labels getter
            // finds the asset only through this managed list.
            AddManagedAsset(assetBand);
            AddManagedAsset(assetDisable);
            AddManagedAsset(assetLabels);
            AddManagedAsset(assetDefaultForce);
            // Once this last asset is added, all six keys can be resolved, so the property getters
            // used afterwards return the assets built here.
            AddManagedAsset(assetDefaultInput);
            // Default output labels
            Labels.SetDefault(Localization.Keys.Function.DctOutputDigital.Parameters.Labels);
        }

        // Override method that initializes the class specific objects
        protected override void OnInit()
        {
        }

        // Override method that does class specific actions on the serialized data if needed
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        // Override method that returns the specific object to serialize
        protected override JSonParameter OnGetSerializedParameter()
        {
            // Copies the current value of each managed asset into the JSON object, reading them
            // through the property getters. Labels passes the asset's Items dictionary rather than
            // a single Value. The identifier's system name and owner, along with the parameter id,
            // go to the base JSON parameter constructor.
            return new DctOutputDigitalSettingsJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Flags = Flags.Value,
                InputMode = InputMode.Value,
                DisableMode = DisableMode.Value,
                Labels = Labels.Items,
                DefaultForce = DefaultForce.Value,
                DefaultInput = DefaultInput.Value,
            };
        }
    }

    // Class that handles the json serialize/deserialize of the digital output customized settings
    public class DctOutputDigitalSettingsJSon : JSonParameter
    {
        // Json variable name
        public const string FieldFlags = "f";
        /// <summary>
        /// Each key must stay unique within the object. Newtonsoft.Json writes and reads the
        /// properties under these names, so data stored under an old key is not mapped to the
        /// property after a rename.
        /// </summary>
        public const string FieldDisableMode = "d";
        /// <summary>
        /// The labels dictionary is serialized under "r". The key letter does not follow the
        /// property name the way "f" and "d" do.
        /// </summary>
        public const string FieldLabel = "r";
        /// <summary>
        /// Two-letter keys keep the serialized settings short: "im" for input mode, "df" for
        /// default force and "di" for default input.
        /// </summary>
        public const string FieldInputMode = "im";
        public const string FieldDefaultForce = "df";
        public const string FieldDefaultInput = "di";

        // Constructor
        public DctOutputDigitalSettingsJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId) { }

        // Json configuration flags variable
        [JsonProperty(FieldFlags)]
        public int Flags { get; set; }

        // Json labels variable
        [JsonProperty(FieldLabel)]
        public IDictionary<int, string> Labels { get; set; }

        // Json input range variable
        [JsonProperty(FieldInputMode)]
        public int InputMode { get; set; }

        // Json force default variable
        [JsonProperty(FieldDefaultForce)]
        public int DefaultForce { get; set; }

        // Json input default variable
        [JsonProperty(FieldDefaultInput)]
        public int DefaultInput { get; set; }

        // Json disable mode variable
        [JsonProperty(FieldDisableMode)]
        public int DisableMode { get; set; }
    }
}
