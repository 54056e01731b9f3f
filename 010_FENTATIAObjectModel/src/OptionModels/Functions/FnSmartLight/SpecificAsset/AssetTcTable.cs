using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset
{
    /// <summary>
    /// Daily colour temperature table: the colour temperature (mirek) the light takes from each
    /// time of the day (seconds from midnight).
    /// </summary>
    public class AssetTcTable : AssetObject
    {
        public AssetTcTable(string name, bool isPersistent, bool isCopyable, ILocalizationKey key)
            : base(name, "AssetTcTable", isPersistent, isCopyable)
        {
            LocalizationKey = key;
            TableTc = GetDefautlTable();
        }

        public IList<TcRecord> TableTc { get; set; }

        /// <summary>
        /// Default table: warm light at night, cold light in the middle of the day.
        /// </summary>
        public IList<TcRecord> GetDefautlTable()
        {
            return new List<TcRecord>
            {
                new TcRecord(0, 370),
                new TcRecord(7 * 3600, 250),
                new TcRecord(12 * 3600, 154),
                new TcRecord(18 * 3600, 250),
                new TcRecord(21 * 3600, 370)
            };
        }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(TableTc);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;

            try
            {
                TableTc = JsonConvert.DeserializeObject<List<TcRecord>>(encodedSource) ?? new List<TcRecord>();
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
            if (source is AssetTcTable aSource)
                TableTc = new List<TcRecord>(aSource.TableTc);
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }

    /// <summary>
    /// One row of the colour temperature table; the Json names are the controller's.
    /// </summary>
    public class TcRecord
    {
        public TcRecord(int time, int tc)
        {
            Time = time;
            Tc = tc;
        }

        [JsonProperty("t")] public int Time { get; set; }
        [JsonProperty("tc")] public int Tc { get; set; }
    }
}
