using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset
{
    /// <summary>
    /// Asset holding the labels of a signal's bits, stored as Json text.
    /// </summary>
    public class AssetBitLabel : AssetObject
    {
        public AssetBitLabel(string name, bool isPersistent, bool isCopyable = true)
            : base(name, "AssetBitLabel", isPersistent, isCopyable)
        {
            States = new List<BitItem>();
        }

        public IList<BitItem> States { get; private set; }

        /// <summary>
        /// Replaces the bit labels with the map (bit number to label). A null map leaves them as they are.
        /// </summary>
        public void AddBitMap(IDictionary<int, string> map)
        {
            if (map == null)
                return;

            States.Clear();
            foreach (var item in map)
                States.Add(new BitItem(item.Key, item.Value));
            State |= AssetState.IsModified;
        }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(States);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.IsModified;
            States = JsonConvert.DeserializeObject<List<BitItem>>(encodedSource) ?? new List<BitItem>();
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is AssetBitLabel theSource)
                States = theSource.States.Select(s => new BitItem(s.Bit, s.Label)).ToList();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
