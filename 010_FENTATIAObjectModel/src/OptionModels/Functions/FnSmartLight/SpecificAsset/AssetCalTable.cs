using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset
{
    /// <summary>
    /// Calibration table of the constant light control: for each reference level the lux measured
    /// and the output level.
    /// </summary>
    public class AssetCalTable : AssetObject
    {
        public AssetCalTable(string name, bool isPersistent, bool isCopyable, ILocalizationKey key)
            : base(name, "AssetCalTable", isPersistent, isCopyable)
        {
            LocalizationKey = key;
            TableCal = GetDefautlTable();
        }

        public IList<CalRecord> TableCal { get; set; }

        /// <summary>
        /// Default table: five points from 0 to 100 % of output, not yet measured.
        /// </summary>
        public IList<CalRecord> GetDefautlTable()
        {
            var lst = new List<CalRecord>();
            for (int i = 0; i <= 4; i++)
                lst.Add(new CalRecord(i * 25, 0, i * 25));
            return lst;
        }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(TableCal);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;

            try
            {
                TableCal = JsonConvert.DeserializeObject<List<CalRecord>>(encodedSource) ?? new List<CalRecord>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void OnSave()
        {
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is AssetCalTable aSource)
                TableCal = new List<CalRecord>(aSource.TableCal);
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }

    /// <summary>
    /// One point of the calibration table; the Json names are the controller's.
    /// </summary>
    public class CalRecord
    {
        public CalRecord(int reference, int measure, int level)
        {
            Reference = reference;
            Measure = measure;
            Level = level;
        }

        [JsonProperty("r")] public int Reference { get; set; }
        [JsonProperty("m")] public int Measure { get; set; }
        [JsonProperty("l")] public int Level { get; set; }
    }
}
