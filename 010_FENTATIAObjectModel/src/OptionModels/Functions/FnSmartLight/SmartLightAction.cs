using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Action;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Command option of the smart light: the command the controller runs at once (Action, sent as
    /// the flat Json of a smart light command) and, for the scene actions of the first generation,
    /// the level, colour, option, enable and type of a smart light action command.
    /// </summary>
    public class SmartLightAction : SmartLightOptionBase
    {
        public const string AssetAction = "Action";
        public const string AssetLevel = "Level";
        public const string AssetColour = "Colour";
        public const string AssetOption = "Option";
        public const string AssetEnable = "Enable";
        public const string AssetActionType = "ActionType";

        public AssetSmartLightCmd Action => GetManagedAsset(AssetAction) as AssetSmartLightCmd;
        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt Colour => GetManagedAsset(AssetColour) as AssetInt;
        public AssetEnum<SmartLightOptionSet> Option => GetManagedAsset(AssetOption) as AssetEnum<SmartLightOptionSet>;
        public AssetEnum<SmartLightEnableAutomationSet> Enable => GetManagedAsset(AssetEnable) as AssetEnum<SmartLightEnableAutomationSet>;
        public AssetInt ActionType => GetManagedAsset(AssetActionType) as AssetInt;

        /// <summary>
        /// Ranges and defaults follow SmartLightActionConfigurationInfo: -1 is the null code of
        /// level and colour.
        /// </summary>
        public SmartLightAction(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetSmartLightCmd(AssetAction, true, true, Keys.Title));
            AddTagged("level", new AssetInt(AssetLevel, true, true, -1, 5018, -1, FormatEnum.NoFormat, "", Keys.Level));
            AddTagged("tc", new AssetInt(AssetColour, true, true, -1, 100, -1, FormatEnum.NoFormat, "", Keys.Colour));
            AddTagged("option", new AssetEnum<SmartLightOptionSet>(AssetOption, true, true, 0, 1023, 0, Keys.Option));
            AddTagged("enable", new AssetEnum<SmartLightEnableAutomationSet>(AssetEnable, true, true, 0, 4095, 0, Keys.Enable));
            AddTagged("type", new AssetInt(AssetActionType, true, true, 0, (int)SmartLightActionTypes.ActionType10_actionCommands, 0, FormatEnum.NoFormat, "", Keys.ActionType));
        }

        /// <summary>
        /// The command's own keys go beside the action command fields, at the top level.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var js = (SmartLightOptionJson)base.OnGetSerializedParameter();
            foreach (var p in JObject.FromObject(Action.Cmd).Properties())
                js.Values[p.Name] = p.Value;
            return js;
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            base.OnUpdateFromSerializedObject(info);
            Action.Cmd = JsonConvert.DeserializeObject<FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight>(info.SerializedContent);
        }
    }
}
