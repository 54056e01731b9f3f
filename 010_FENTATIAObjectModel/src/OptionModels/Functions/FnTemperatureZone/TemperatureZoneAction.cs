using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Temperature zone action asset
    /// </summary>
    public class TemperatureZoneAction : FunctionOptionBase
    {
        /// <summary>
        /// Asset action
        /// </summary>
        public const string AssetAction = "Action";

        /// <summary>
        /// Asset heating setpoint selection
        /// </summary>
        public const string AssetHeatingSpSel = "HeatingSpSel";

        /// <summary>
        /// Asset heating S1
        /// </summary>
        public const string AssetHeatingS1 = "HeatingS1";

        /// <summary>
        /// Asset heating S2
        /// </summary>
        public const string AssetHeatingS2 = "HeatingS2";

        /// <summary>
        /// Asset heating S3
        /// </summary>
        public const string AssetHeatingS3 = "HeatingS3";

        /// <summary>
        /// Asset heating offset
        /// </summary>
        public const string AssetHeatingOffset = "HeatingOffset";

        /// <summary>
        /// Asset heating fan speed mode
        /// </summary>
        public const string AssetHeatingFanSpeedMode = "HeatingFanSpeedMode";

        /// <summary>
        /// Asset cooling setpoint selection
        /// </summary>
        public const string AssetCoolingSpSel = "CoolingSpSel";

        /// <summary>
        /// Asset cooling S1
        /// </summary>
        public const string AssetCoolingS1 = "CoolingS1";

        /// <summary>
        /// Asset cooling S2
        /// </summary>
        public const string AssetCoolingS2 = "CoolingS2";

        /// <summary>
        /// Asset cooling S3
        /// </summary>
        public const string AssetCoolingS3 = "CoolingS3";

        /// <summary>
        /// Asset cooling offset
        /// </summary>
        public const string AssetCoolingOffset = "CoolingOffset";

        /// <summary>
        /// Asset cooling fan speed mode
        /// </summary>
        public const string AssetCoolingFanSpeedMode = "CoolingFanSpeedMode";

        /// <summary>
        /// Asset disable
        /// </summary>
        public const string AssetDisable = "Disable";



        /// <summary>
        /// Action asset
        /// </summary>
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;

        /// <summary>
        /// Heating setpoint selection
        /// </summary>
        public AssetInt HeatingSpSel => GetManagedAsset(AssetHeatingSpSel) as AssetInt;

        /// <summary>
        /// Heating S1 asset
        /// </summary>
        public AssetDouble HeatingS1 => GetManagedAsset(AssetHeatingS1) as AssetDouble;

        /// <summary>
        /// Heating S2 asset
        /// </summary>
        public AssetDouble HeatingS2 => GetManagedAsset(AssetHeatingS2) as AssetDouble;

        /// <summary>
        /// Heating S3 asset
        /// </summary>
        public AssetDouble HeatingS3 => GetManagedAsset(AssetHeatingS3) as AssetDouble;

        /// <summary>
        /// Heating offset asset
        /// </summary>
        public AssetDouble HeatingOffset => GetManagedAsset(AssetHeatingOffset) as AssetDouble;

        /// <summary>
        /// Heating fan speed mode asset
        /// </summary>
        public AssetInt HeatingFanSpeedMode => GetManagedAsset(AssetHeatingFanSpeedMode) as AssetInt;

        /// <summary>
        /// Cooling setpoint selection
        /// </summary>
        public AssetInt CoolingSpSel => GetManagedAsset(AssetCoolingSpSel) as AssetInt;

        /// <summary>
        /// Cooling S1 asset
        /// </summary>
        public AssetDouble CoolingS1 => GetManagedAsset(AssetCoolingS1) as AssetDouble;

        /// <summary>
        /// Cooling S2 asset
        /// </summary>
        public AssetDouble CoolingS2 => GetManagedAsset(AssetCoolingS2) as AssetDouble;

        /// <summary>
        /// Cooling S3 asset
        /// </summary>
        public AssetDouble CoolingS3 => GetManagedAsset(AssetCoolingS3) as AssetDouble;

        /// <summary>
        /// Cooling offset asset
        /// </summary>
        public AssetDouble CoolingOffset => GetManagedAsset(AssetCoolingOffset) as AssetDouble;

        /// <summary>
        /// Cooling fan speed mode asset
        /// </summary>
        public AssetInt CoolingFanSpeedMode => GetManagedAsset(AssetCoolingFanSpeedMode) as AssetInt;
    
        /// <summary>
        /// Disable asset
        /// </summary>
        public AssetInt Disable => GetManagedAsset(AssetDisable) as AssetInt;


        /// <summary>
        /// Initialize a new instance of <see cref="TemperatureZoneAction"/> class
        /// </summary>
        /// <param name="id">Asset id</param>
        /// <param name="ownerId">Asset owner id</param>
        /// <param name="systemName">Asset system name</param>
        /// <param name="locKey">Asset description</param>
        public TemperatureZoneAction(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id, ownerId, systemName, locKey)
        {
            // Every asset built here is registered with AddManagedAsset below under its Asset*
            // name, so each typed property above finds it by that name. Renaming a constant or
            // skipping a registration makes the matching property return null, because "as" yields
            // null for a missing or mismatched asset.
            AssetInt ast1 = new AssetInt(AssetAction, false, false, 0, 0, 0, FormatEnum.Uint, "", Localization.Keys.Function.Generic.Parameters.ActionAction);
            AssetInt ast2 = new AssetInt(AssetHeatingSpSel, false, false, 0, 0, 0, FormatEnum.Uint, "", Localization.Keys.Function.TemperatureZone.Action.A03_HeatingSetPointSelection);
            // Setpoints S1 to S3 are doubles in the "EngTempC" unit. Their min, max and default
            // are all 0d, unlike the offsets, which get an explicit range.
            AssetDouble ast3 = new AssetDouble(AssetHeatingS1, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A04_HeatingSetS1);
            AssetDouble ast4 = new AssetDouble(AssetHeatingS2, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A05_HeatingSetS2);
            AssetDouble ast5 = new AssetDouble(AssetHeatingS3, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A06_HeatingSetS3);
            // The heating offset is given a range of -50 to 100 with a default of 0, in the same
            // temperature unit as the setpoints.
            AssetDouble ast6 = new AssetDouble(AssetHeatingOffset, false, false, -50, 100, 0, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A07_HeatingAddOffset);
            AssetInt ast7 = new AssetInt(AssetHeatingFanSpeedMode, false, false, 0, 0, 0, FormatEnum.Uint, "", Localization.Keys.Function.TemperatureZone.Action.A08_HeatingFanSpeedMode);

            AssetInt ast8 = new AssetInt(AssetCoolingSpSel, false, false, 0, 0, 0, FormatEnum.Uint, "", Localization.Keys.Function.TemperatureZone.Action.A18_CoolingSetPointSelection);
            AssetDouble ast9 = new AssetDouble(AssetCoolingS1, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A19_CoolingSetS1);
            AssetDouble ast10 = new AssetDouble(AssetCoolingS2, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A20_CoolingSetS2);
            AssetDouble ast11 = new AssetDouble(AssetCoolingS3, false, false, 0d, 0d, 0d, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A21_CoolingSetS3);
            // The cooling offset uses the same -50 to 100 range as the heating offset, so the two
            // stay symmetric.
            AssetDouble ast12 = new AssetDouble(AssetCoolingOffset, false, false, -50, 100, 0, FormatEnum.Number, "EngTempC", Localization.Keys.Function.TemperatureZone.Action.A22_CoolingAddOffset);
            AssetInt ast13 = new AssetInt(AssetCoolingFanSpeedMode, false, false, 0, 0, 0, FormatEnum.Uint, "", Localization.Keys.Function.TemperatureZone.Action.A23_CoolingFanSpeedMode);

            // The disable value is a time of day in seconds, formatted as a date. Its 0 to 86399
            // range covers one day, where 86399 is 23:59:59; for example, 3600 stands for
            // 01:00:00.
            AssetInt ast14 = new AssetInt(AssetDisable, false, false, 0, 86399, 0, FormatEnum.Date, "EngTimeSec", Localization.Keys.Function.TemperatureZone.Parameters.ActionDisable);

            // Add my assets to the collection
            AddManagedAsset(ast1);
            // The assets are registered in the same order they are declared, the heating group,
            // then the cooling group, then Disable.
            AddManagedAsset(ast2);
            AddManagedAsset(ast3);
            AddManagedAsset(ast4);
            AddManagedAsset(ast5);
            AddManagedAsset(ast6);
            AddManagedAsset(ast7);
            AddManagedAsset(ast8);
            AddManagedAsset(ast9);
            AddManagedAsset(ast10);
            AddManagedAsset(ast11);
            AddManagedAsset(ast12);
            AddManagedAsset(ast13);
            AddManagedAsset(ast14);
        }

        /// <summary>
        /// Initialize the state
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// Get the current parameter as json object
        /// </summary>
        /// <returns>The json serialized object for parameter</returns>
        protected override JSonParameter OnGetSerializedParameter()
        {
            // The doubles are written as invariant-culture strings, so the decimal separator is
            // always '.' whatever the machine locale; for example, 21.5 gives "21.5" and never
            // "21,5". The integer assets are copied as they are.
            return new TemperatureZoneActionJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                HeatingSpSel = HeatingSpSel.Value,
                HeatingS1 = HeatingS1.Value.ToString(CultureInfo.InvariantCulture),
                HeatingS2 = HeatingS2.Value.ToString(CultureInfo.InvariantCulture),
                HeatingS3 = HeatingS3.Value.ToString(CultureInfo.InvariantCulture),
                HeatingOffset = HeatingOffset.Value.ToString(CultureInfo.InvariantCulture),
                HeatingFanSpeedMode = HeatingFanSpeedMode.Value,
                CoolingSpSel = CoolingSpSel.Value,
                CoolingS1 = CoolingS1.Value.ToString(CultureInfo.InvariantCulture),
                CoolingS2 = CoolingS2.Value.ToString(CultureInfo.InvariantCulture),
                CoolingS3 = CoolingS3.Value.ToString(CultureInfo.InvariantCulture),
                CoolingOffset = CoolingOffset.Value.ToString(CultureInfo.InvariantCulture),
                CoolingFanSpeedMode = CoolingFanSpeedMode.Value,
                Disable = Disable.Value,
            };
        }


        /// <summary>
        /// Update the current object from serialized object
        /// </summary>
        /// <param name="info">The json object used for update</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        /// <summary>
        /// Get the list of tag object
        /// </summary>
        /// <returns>List of tag object</returns>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Only the Action asset is exposed as a tag. The setpoints, offsets, fan modes and
            // Disable produce no tag entry, and customDesc is not used.
            IList<TagJsonInfo> lst = new List<TagJsonInfo>();
            lst.Add(new TagJsonInfo(AssetAction, Action));
            return lst;
        }

    }
}
