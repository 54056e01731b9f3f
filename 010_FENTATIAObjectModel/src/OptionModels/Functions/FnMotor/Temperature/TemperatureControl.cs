/*
 * Configures temperature-driven motor control as managed assets: a table of temperature rows, a
 * top delay, a top automation value, a top action and a start-up flag. The constructor registers
 * the assets under the string constants and then writes defaults through the lookup properties, so
 * registration has to come first. OnGetSerializedParameter copies the asset values into a
 * TemperatureControlJSon. OnUpdateFromSerializedObject reads one back, pushes the scalars as live
 * data and rebuilds the table row by row.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature.TableTemperature;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature
{
    /// <summary>
    /// Configurazione del controllo della funzione temperatura.
    ///
    /// Usato nel sotto menu 'Temperatura'
    /// </summary>
    public class TemperatureControl : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is both the name an asset is registered under and the name it is looked up
        /// by, so changing one here changes both sides together.
        /// </summary>
        public const string AssetTable = "Table";
        public const string AssetTopDelay = "TopDelay";
        public const string AssetTopAutomation = "TopAutomation";
        public const string AssetTopAction = "TopAction";
        public const string AssetStartUp = "StartUp";

        /// <summary>
        /// Each property looks the asset up on every access and casts with as, so it yields null if
        /// nothing of that type is registered under the name.
        /// </summary>
        public AssetMotorTemperatureTable Table => GetManagedAsset(AssetTable) as AssetMotorTemperatureTable;
        public AssetInt TopDelay => GetManagedAsset(AssetTopDelay) as AssetInt;
        public AssetInt TopAutomation => GetManagedAsset(AssetTopAutomation) as AssetInt;
        public AssetCmd TopAction => GetManagedAsset(AssetTopAction) as AssetCmd;
        public AssetBool StartUp => GetManagedAsset(AssetStartUp) as AssetBool;

        public TemperatureControl(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id, ownerId,
            systemName, locKey)
        {
            AssetMotorTemperatureTable aTemperatureTable = new AssetMotorTemperatureTable(AssetTable, true, true);

            AssetInt aTopDelay = new AssetInt(AssetTopDelay, true, true, 0, 600,
                60, FormatEnum.Int, "EngTimeSec", Keys.Function.Motor.Parameters.Control.TopDelay);
            // TopAutomation is built with 0 here but set to 1 further down, so 1 is the value the
            // control starts with.
            AssetInt aTopAutomation = new AssetInt(AssetTopAutomation, true, true, 0, 2, 0,
                FormatEnum.Int, String.Empty, Keys.Function.Motor.Parameters.Control.TopAutomation);

            AssetCmd aTopAction = new AssetCmd(AssetTopAction, true, true,
                Keys.Function.Motor.Parameters.Control.TopAction);
            AssetBool aStartUp = new AssetBool(AssetStartUp, true, true,
                false, Keys.Function.Motor.Parameters.Control.StartUp);

            // The lookup properties used below resolve only once these calls have registered the
            // assets.
            AddManagedAsset(aTemperatureTable);
            AddManagedAsset(aTopDelay);
            AddManagedAsset(aTopAutomation);
            AddManagedAsset(aTopAction);
            AddManagedAsset(aStartUp);

            //Engineering values. From these will be computed the device 
            //    values.
            //
            Table.Items.Add(new TemperatureItem(30.0, 60, 0, new ActionMotor(0,0)));

            // The seeded row above has temperature 30, stored as "30", with delay 60 and
            // automation 0. TopAction and the other defaults are then written through the
            // registered assets.
            TopAction.Cmd = new ActionMotor(4,0);
            TopDelay.Value = 60;

            TopAutomation.Value = 1;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Table receives the Items list itself, so this JSON object and the asset share one
            // list.
            return new TemperatureControlJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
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
            // Scalars are pushed through UpdateLiveData rather than assigned to Value.
            TemperatureControlJSon ext = JsonConvert.DeserializeObject<TemperatureControlJSon>(info.SerializedContent);

            StartUp.UpdateLiveData(ext.StartUp);
            TopDelay.UpdateLiveData(ext.TopDelay);
            TopAutomation.UpdateLiveData(ext.TopAutomation);

            // TopAction is loaded into a fresh ActionMotor instead of keeping the deserialised
            // instance.
            ActionMotor atm = new ActionMotor();
            atm.Load(ext.TopAction);
            TopAction.SetFromCmd(atm);

            // The table is cleared before the null check, so content without a table leaves it
            // empty rather than keeping old rows.
            Table.Items.Clear();

            if (ext.Table == null)
                return;

            foreach (TemperatureItem i in ext.Table)
            {
                // Each row is rebuilt field by field with its own new ActionMotor, so the table
                // keeps none of the deserialised objects.
                TemperatureItem wi = new TemperatureItem();

                wi.Temperature = i.Temperature;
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
    /// Rappresentazione del JSon dei dati di configurazione per il controllo della temperatura (funzione - motor).
    /// </summary>
    public class TemperatureControlJSon : JSonParameter
    {
        public TemperatureControlJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These keys, together with the item keys t, d, au and a, form the text that
        /// OnUpdateFromSerializedObject reads back.
        /// </summary>
        [JsonProperty("table")]
        public IList<TemperatureItem> Table { get; set; }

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
