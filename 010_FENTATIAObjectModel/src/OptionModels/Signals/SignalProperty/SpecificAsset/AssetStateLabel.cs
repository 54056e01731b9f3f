using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset
{
    /// <summary>
    /// Asset holding the labels of a signal's states (value, label, default flag), stored as Json text.
    /// </summary>
    public class AssetStateLabel : AssetObject
    {
        public AssetStateLabel(string name, bool isPersistent, bool isCopyable = true)
            : base(name, "AssetStateLabel", isPersistent, isCopyable)
        {
            States = new List<MultistateItem>();
        }

        public IList<MultistateItem> States { get; private set; }

        /// <summary>
        /// Replaces the states with the map (value to label); the state equal to def is the default.
        /// A null map leaves the states as they are.
        /// </summary>
        public void AddStateMap(IDictionary<int, string> map, int def = 0)
        {
            if (map == null)
                return;

            States.Clear();
            foreach (var item in map)
                States.Add(new MultistateItem(item.Key, item.Value, item.Key == def));
            State |= AssetState.IsModified;
        }

        /// <summary>
        /// The state flagged as default, or null when none is.
        /// </summary>
        public MultistateItem GetDefaultState()
        {
            return States.FirstOrDefault(s => s.IsDefault);
        }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(States);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.IsModified;
            States = JsonConvert.DeserializeObject<List<MultistateItem>>(encodedSource) ?? new List<MultistateItem>();
        }

        /// <summary>
        /// Copies the states, not the list, so later edits to one asset do not show in the other.
        /// </summary>
        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is AssetStateLabel theSource)
                States = theSource.States.Select(s => new MultistateItem(s.State, s.Label, s.IsDefault)).ToList();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
