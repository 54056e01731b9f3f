/*
 * Keeps the start and end dates of a winter period and a summer period as eight integer assets, a
 * month and a day for each boundary, and moves them to and from SeasontRtcParametersJSon. The
 * constructor creates and registers every asset, and the properties look them up by the same name
 * constants on each access. OnGetSerializedParameter copies the eight values out,
 * OnUpdateFromSerializedObject parses stored text and writes them back, and OnGetTagInfo exposes
 * each asset as a tag.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    public class SeasontRtcParameters : FunctionOptionBase
    {
        #region Assets
        public const string AssetWinterStartMonth = "WinterStartMonth";
        public const string AssetWinterStartDay = "WinterStartDay";
        public const string AssetWinterEndMonth = "WinterEndMonth";
        public const string AssetWinterEndDay = "WinterEndDay";
        public const string AssetSummerStartMonth = "SummerStartMonth";
        public const string AssetSummerStartDay = "SummerStartDay";
        public const string AssetSummerEndMonth = "SummerEndMonth";
        public const string AssetSummerEndDay = "SummerEndDay";

        /// <summary>
        /// Each property does a fresh lookup by name, and the as cast yields null when the asset
        /// stored under that name is not an AssetInt, so a type mismatch shows up as a null
        /// reference at the point of use.
        /// </summary>
        public AssetInt WinterStartMonth => GetManagedAsset(AssetWinterStartMonth) as AssetInt;
        public AssetInt WinterStartDay => GetManagedAsset(AssetWinterStartDay) as AssetInt;
        public AssetInt WinterEndMonth => GetManagedAsset(AssetWinterEndMonth) as AssetInt;
        public AssetInt WinterEndDay => GetManagedAsset(AssetWinterEndDay) as AssetInt;
        public AssetInt SummerStartMonth => GetManagedAsset(AssetSummerStartMonth) as AssetInt;
        public AssetInt SummerStartDay => GetManagedAsset(AssetSummerStartDay) as AssetInt;
        public AssetInt SummerEndMonth => GetManagedAsset(AssetSummerEndMonth) as AssetInt;
        public AssetInt SummerEndDay => GetManagedAsset(AssetSummerEndDay) as AssetInt;


        #endregion


        public SeasontRtcParameters(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id, ownerId, systemName, locKey)
        {
            // Every asset is built with the same two flags, zero for both numbers after them and
            // AssetFormat.Empty as its format; only the third number, the name constant and the
            // localization key differ, for example 10 for the winter start month and 6 for the
            // summer start month.
            AssetInt winterStartMonth = new AssetInt(AssetWinterStartMonth, true, true, 0, 0, 10,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.WinterStartMonth);
            AssetInt winterStartDay = new AssetInt(AssetWinterStartDay, true, true, 0, 0, 1,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.WinterStartDay);
            AssetInt winterEndMonth = new AssetInt(AssetWinterEndMonth, true, true, 0, 0, 4,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.WinterEndMonth);
            AssetInt winterEndDay = new AssetInt(AssetWinterEndDay, true, true, 0, 0, 30,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.WinterEndDay);
            AssetInt sumerStartMonth = new AssetInt(AssetSummerStartMonth, true, true, 0, 0, 6,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.SummerStartMonth);
            AssetInt sumerStartDay = new AssetInt(AssetSummerStartDay, true, true, 0, 0, 1,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.SummerStartDay);
            AssetInt sumerEndMonth = new AssetInt(AssetSummerEndMonth, true, true, 0, 0, 9,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.SummerEndMonth);
            AssetInt sumerEndDay = new AssetInt(AssetSummerEndDay, true, true, 0, 0, 30,
                FormatEnum.DecNoDecimals, AssetFormat.Empty, Keys.Function.TemperatureSystem.Parameters.SeasonRtc.SummerEndDay);

            // The properties only look assets up by name, so each of the eight must be added here
            // under the constant its property uses.
            AddManagedAsset(winterStartMonth);
            AddManagedAsset(winterStartDay);
            AddManagedAsset(winterEndMonth);
            AddManagedAsset(winterEndDay);
            AddManagedAsset(sumerStartMonth);
            AddManagedAsset(sumerStartDay);
            AddManagedAsset(sumerEndMonth);
            AddManagedAsset(sumerEndDay);
        }

        /// <summary>
        /// Nothing to prepare here, because all eight assets already exist once the constructor has
        /// finished.
        /// </summary>
        protected override void OnInit()
        {

        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON object carries the system name, the owner id and this option's ParameterId
            // value alongside a snapshot of the eight current values.
            return new SeasontRtcParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                WinterStartMonth = WinterStartMonth.Value,
                WinterStartDay = WinterStartDay.Value,
                WinterEndMonth = WinterEndMonth.Value,
                WinterEndDay = WinterEndDay.Value,
                SummerStartMonth = SummerStartMonth.Value,
                SummerStartDay = SummerStartDay.Value,
                SummerEndMonth = SummerEndMonth.Value,
                SummerEndDay = SummerEndDay.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Parses text in the shape written by OnGetSerializedParameter back into the same JSON
            // type, whose properties map one to one onto the eight assets below.
            SeasontRtcParametersJSon json = JsonConvert.DeserializeObject<SeasontRtcParametersJSon>(info.SerializedContent);

            // Values are assigned one at a time in this order, so while this runs a winter month
            // can already hold its new value while the matching day still holds the old one.
            WinterStartMonth.Value = json.WinterStartMonth;
            WinterStartDay.Value = json.WinterStartDay;
            WinterEndMonth.Value = json.WinterEndMonth;
            WinterEndDay.Value = json.WinterEndDay;
            SummerStartMonth.Value = json.SummerStartMonth;
            SummerStartDay.Value = json.SummerStartDay;
            SummerEndMonth.Value = json.SummerEndMonth;
            SummerEndDay.Value = json.SummerEndDay;

        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // customDesc is not used here: each tag is named by its bare asset constant, such as
            // "WinterStartDay", and the list puts each day before its month, the reverse of the
            // constructor's registration order.
            List<TagJsonInfo> list = new List<TagJsonInfo>();
            list.Add(new TagJsonInfo(AssetWinterStartDay, WinterStartDay));
            list.Add(new TagJsonInfo(AssetWinterStartMonth, WinterStartMonth));
            list.Add(new TagJsonInfo(AssetWinterEndDay, WinterEndDay));
            list.Add(new TagJsonInfo(AssetWinterEndMonth, WinterEndMonth));
            list.Add(new TagJsonInfo(AssetSummerStartDay, SummerStartDay));
            list.Add(new TagJsonInfo(AssetSummerStartMonth, SummerStartMonth));
            list.Add(new TagJsonInfo(AssetSummerEndDay, SummerEndDay));
            list.Add(new TagJsonInfo(AssetSummerEndMonth, SummerEndMonth));

            return list;
        }
    }
}
