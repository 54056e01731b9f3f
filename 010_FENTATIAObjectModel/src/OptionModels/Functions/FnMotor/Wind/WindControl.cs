/*
 * Configures wind-driven motor control as managed assets: a table of wind rows, a top delay, a top
 * automation value, a top action and a start-up flag. The constructor registers these assets
 * before writing defaults through the lookup properties, which only resolve after registration.
 * OnGetSerializedParameter packs the values into a WindControlJSon. OnUpdateFromSerializedObject
 * unpacks one, pushing scalars as live data and rebuilding the table with fresh rows and actions.
 */
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Cmd;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind.TableWind;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind
{
    /// <summary>
    /// Configurazione del controllo della funzione vento.
    ///
    /// Usato nel sotto menu 'Vento'
    /// </summary>
    public class WindControl : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is used both to register an asset and to look it up, which keeps the two
        /// in step.
        /// </summary>
        public const string AssetTable = "Table";
        public const string AssetTopDelay = "TopDelay";
        public const string AssetTopAutomation = "TopAutomation";
        public const string AssetTopAction = "TopAction";
        public const string AssetStartUp = "StartUp";

        /// <summary>
        /// The asset is fetched on every access and cast with as, giving null if no asset of that
        /// type is registered under the name.
        /// </summary>
        public AssetMotorWindTable Table => GetManagedAsset(AssetTable) as AssetMotorWindTable;
        public AssetInt TopDelay => GetManagedAsset(AssetTopDelay) as AssetInt;
        public AssetInt TopAutomation => GetManagedAsset(AssetTopAutomation) as AssetInt;
        public AssetCmd TopAction => GetManagedAsset(AssetTopAction) as AssetCmd;
        public AssetBool StartUp => GetManagedAsset(AssetStartUp) as AssetBool;

        public WindControl(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id, ownerId,
            systemName, locKey)
        {
            AssetMotorWindTable aWindTable = new AssetMotorWindTable(AssetTable, true, true);
            AssetInt aTopDelay = new AssetInt(AssetTopDelay, true, true, 0, 600,
                60, FormatEnum.Int, "EngTimeSec", Keys.Function.Motor.Parameters.Control.TopDelay);
            // Unlike the temperature control, TopAutomation is built with 1 here, and the same 1
            // is assigned again below.
            AssetInt aTopAutomation = new AssetInt(AssetTopAutomation, true, true, 0, 2, 1,
                FormatEnum.Int, String.Empty, Keys.Function.Motor.Parameters.Control.TopAutomation);

            AssetCmd aTopAction = new AssetCmd(AssetTopAction, true, true,
                Keys.Function.Motor.Parameters.Control.TopAction);
            AssetBool aStartUp = new AssetBool(AssetStartUp, true, true,
                false, Keys.Function.Motor.Parameters.Control.StartUp);

            // Registration must come before the writes below, since Table, TopDelay and the other
            // properties resolve through these registered assets.
            AddManagedAsset(aWindTable);
            AddManagedAsset(aTopDelay);
            AddManagedAsset(aTopAutomation);
            AddManagedAsset(aTopAction);
            AddManagedAsset(aStartUp);

            //Engineering values. From these will be computed the device 
            //    values.
            //
            Table.Items.Add(new WindItem(6, 5, 0, new ActionMotor(0, 0)));
            // The table starts with two rows, wind 6 and wind 12, stored as "6" and "12", each
            // with delay 5, automation 0 and ActionMotor(0, 0).
            Table.Items.Add(new WindItem(12, 5, 0, new ActionMotor(0, 0)));

            // This replaces the 60 TopDelay was built with. StartUp is not reassigned and keeps
            // the false it was built with.
            TopDelay.Value = 5;
            TopAction.Cmd = new ActionMotor(0, 0);
            TopAutomation.Value = 1;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Table is the live Items list, not a copy, so this object and the asset share one
            // list.
            return new WindControlJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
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
            // Scalars are applied through UpdateLiveData rather than written to Value.
            WindControlJSon ext = JsonConvert.DeserializeObject<WindControlJSon>(info.SerializedContent);

            StartUp.UpdateLiveData(ext.StartUp);
            TopDelay.UpdateLiveData(ext.TopDelay);
            TopAutomation.UpdateLiveData(ext.TopAutomation);

            // TopAction gets a new ActionMotor loaded from the received one, so the deserialised
            // instance is not kept.
            ActionMotor atm = new ActionMotor();

            atm.Load(ext.TopAction);
            TopAction.SetFromCmd(atm);

            // The clear comes before the null check, so content without a table empties the table
            // instead of keeping old rows.
            Table.Items.Clear();

            if (ext.Table == null)
                return;

            foreach (WindItem i in ext.Table)
            {
                // Each row is copied field by field with its own new ActionMotor, so the table
                // holds no deserialised objects.
                WindItem wi = new WindItem();

                wi.Wind = i.Wind;
                wi.Delay = i.Delay;
                wi.Automation = i.Automation;

                ActionMotor a = new ActionMotor();

                a.Load(i.Action);
                wi.Action = a;

                Table.Items.Add(wi);
            }
        }
    }

    /// <summary>
    /// Rappresentazione del JSon dei dati di configurazione per il controllo del vento
    /// (funzione - motor).
    /// </summary>
    public class WindControlJSon : JSonParameter
    {
        public WindControlJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("table")]
        public IList<WindItem> Table { get; set; }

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
