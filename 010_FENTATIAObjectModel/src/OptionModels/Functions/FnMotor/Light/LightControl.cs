/*
 * Holds a motor's light automation settings as five managed assets and moves them to and from
 * Json. The constructor registers the assets and seeds a one-row table and a top command. The
 * properties look the assets up by the name constants, so each name must match the one used at
 * registration. OnGetSerializedParameter copies the current values into a LightControlJSon, and
 * OnUpdateFromSerializedObject reads one back and rebuilds the table row by row.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Cmd;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light.TableLight;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light
{
    /// <summary>
    /// Configuration of the motor's light automation: the table of levels with their commands,
    /// the command above the top level with its delay and automation, and whether it acts at
    /// start-up. Same layout as the wind and temperature controls.
    /// </summary>
    public class LightControl : FunctionOptionBase
    {
        /// <summary>
        /// These names are used both to register and to look up the assets. The getters use
        /// as-casts, so a name registered under another asset type reads back as null.
        /// </summary>
        public const string AssetTable = "Table";
        public const string AssetTopDelay = "TopDelay";
        public const string AssetTopAutomation = "TopAutomation";
        public const string AssetTopAction = "TopAction";
        public const string AssetStartUp = "StartUp";

        public AssetMotorLightTable Table => GetManagedAsset(AssetTable) as AssetMotorLightTable;
        public AssetInt TopDelay => GetManagedAsset(AssetTopDelay) as AssetInt;
        public AssetInt TopAutomation => GetManagedAsset(AssetTopAutomation) as AssetInt;
        public AssetCmd TopAction => GetManagedAsset(AssetTopAction) as AssetCmd;
        public AssetBool StartUp => GetManagedAsset(AssetStartUp) as AssetBool;

        public LightControl(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetMotorLightTable(AssetTable, true, true));
            // The numeric assets take their range and then their default: TopDelay runs from 0 to
            // 600 and starts at 60, and TopAutomation runs from 0 to 2 and starts at 1.
            AddManagedAsset(new AssetInt(AssetTopDelay, true, true, 0, 600, 60, FormatEnum.Int, "EngTimeSec", Keys.Function.Motor.Parameters.Control.TopDelay));
            AddManagedAsset(new AssetInt(AssetTopAutomation, true, true, 0, 2, 1, FormatEnum.Int, String.Empty, Keys.Function.Motor.Parameters.Control.TopAutomation));
            AddManagedAsset(new AssetCmd(AssetTopAction, true, true, Keys.Function.Motor.Parameters.Control.TopAction));
            AddManagedAsset(new AssetBool(AssetStartUp, true, true, false, Keys.Function.Motor.Parameters.Control.StartUp));

            // Seeds one row with light 1000, delay 60 and automation 0, so a new option starts
            // with a row. This line must follow the registration of the table asset, since Table
            // resolves through the asset list.
            Table.Items.Add(new LightItem(1000, 60, 0, new ActionMotor(0, 0)));
            TopAction.Cmd = new ActionMotor(0, 0);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Table.Items is passed as the asset's own list, not a copy.
            return new LightControlJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Table = Table.Items,
                TopDelay = TopDelay.Value,
                TopAutomation = TopAutomation.Value,
                TopAction = TopAction.Cmd,
                StartUp = StartUp.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Properties missing from the content keep their Json.NET type defaults, so an absent
            // td or tau reads as 0 and an absent su as false, and those values are then applied.
            LightControlJSon ext = JsonConvert.DeserializeObject<LightControlJSon>(info.SerializedContent);

            StartUp.UpdateLiveData(ext.StartUp);
            TopDelay.UpdateLiveData(ext.TopDelay);
            TopAutomation.UpdateLiveData(ext.TopAutomation);
            TopAction.SetFromCmd(ext.TopAction);

            // The table is cleared before the null check. Content without a table key therefore
            // leaves an empty table, not the previous rows or the seeded row.
            Table.Items.Clear();
            if (ext.Table == null)
                return;

            foreach (LightItem i in ext.Table)
            {
                // Each row gets a new ActionMotor filled through Load, so the stored rows do not
                // hold the ActionMotor objects built by the deserializer.
                ActionMotor a = new ActionMotor();
                a.Load(i.Action);
                Table.Items.Add(new LightItem(i.Light, i.Delay, i.Automation, a));
            }
        }
    }

    /// <summary>
    /// Json of the light automation configuration, with the keys of the wind and temperature
    /// controls.
    /// </summary>
    public class LightControlJSon : JSonParameter
    {
        public LightControlJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("table")]
        public IList<LightItem> Table { get; set; }

        /// <summary>
        /// The short keys td, tau, ta and su must stay as written, because saved content is read
        /// back under these exact names.
        /// </summary>
        [JsonProperty("td")]
        public int TopDelay { get; set; }

        [JsonProperty("tau")]
        public int TopAutomation { get; set; }

        [JsonProperty("ta")]
        public ActionMotor TopAction { get; set; }

        [JsonProperty("su")]
        public bool StartUp { get; set; }
    }
}
