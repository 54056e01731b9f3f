using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset
{
    /// <summary>
    /// The steps of a smart light sequence, in the order they run: each waits its delay
    /// (seconds), then runs its command.
    /// </summary>
    public class AssetSequence : AssetObject
    {
        public AssetSequence(string name, bool isPersistent, bool isCopyable, ILocalizationKey key)
            : base(name, "AssetSequence", isPersistent, isCopyable)
        {
            LocalizationKey = key;
            SequenceList = new List<SequenceRecord>();
        }

        public IList<SequenceRecord> SequenceList { get; set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(SequenceList);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;

            try
            {
                SequenceList = JsonConvert.DeserializeObject<List<SequenceRecord>>(encodedSource) ?? new List<SequenceRecord>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void OnSave()
        {
        }

        /// <summary>
        /// Takes a copy of each step's command, so later edits of one sequence do not reach the other.
        /// </summary>
        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is not AssetSequence aSource)
                return;

            SequenceList = aSource.SequenceList.Select(o =>
            {
                var copy = new ActionSmartLight();
                ActionSmartLight.Copy(copy, o.Action);
                return new SequenceRecord(o.Delay, copy);
            }).ToList();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }

    /// <summary>
    /// One step of a sequence: the delay before it (seconds) and its command.
    /// </summary>
    public class SequenceRecord
    {
        public SequenceRecord(int delay, ActionSmartLight action)
        {
            Delay = delay;
            Action = action;
        }

        [JsonProperty("d")] public int Delay { get; set; }
        [JsonProperty("a")] public ActionSmartLight Action { get; set; }
    }
}
