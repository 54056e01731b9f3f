/*
 * Wraps a list of DisplayInfo entries as an asset whose text form is that list in JSON.
 * GetAsFormattedText serializes the list, and SetFromFormattedText replaces the list's contents
 * from parsed JSON and marks the asset state as forced. The memento, save, live-data and command
 * members are empty or return null, so this asset keeps no snapshot and issues no command.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Memento;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class AssetDisplayInfo : Assets.AssetObject
    {
        public AssetDisplayInfo(string name, bool isPersistent) : base(name, "AssetInfo", isPersistent)
        {
            Displays = new List<DisplayInfo>();
        }

        public override string GetAsFormattedText()
        {
            string oString = JsonConvert.SerializeObject(Displays);
            return oString;

        }
        public override void SetFromFormattedText(string encodedSource)
        {
            // The forced flag is set before parsing, so it stays set even if the text fails to
            // deserialize.
            State |= Assets.Asset.AssetState.ForcedStateDetected;
            List<DisplayInfo> lVal = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DisplayInfo>>(encodedSource);
            // Clearing and refilling keeps the same list instance, so code already holding
            // Displays sees the new entries.
            Displays.Clear();
            foreach (DisplayInfo val in lVal)
            {
                Displays.Add(val);
            }

        }

        protected override void OnSave() { }

        public override Memento.Memento CreateMemento()
        {
            return null;
        }

        public override void SetMemento(Memento.Memento mem) { }

        public List<DisplayInfo> Displays { get; set; }


        internal void SetDefault()
        {
            Displays.Clear();
        }

        public override void LiveDataClean()
        {
            
        }

        public override void LiveDataStore()
        {
            
        }

        public override Assets.Commands.AssetCommand GetCommand()
        {
            return null;
        }
    }
}
