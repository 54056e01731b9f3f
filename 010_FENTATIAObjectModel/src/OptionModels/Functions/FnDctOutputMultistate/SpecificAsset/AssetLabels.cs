/*
 * A managed asset holding a table from integer output value to label text. Its formatted-text form
 * is the dictionary as JSON, written with full type names and read back without type handling.
 * Copying from another AssetLabels takes over that asset's dictionary. The live-data and save
 * hooks do nothing.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.SpecificAsset
{
    public class AssetLabels : AssetObject
    {
        /// <summary>
        /// Items starts as an empty dictionary rather than null.
        /// </summary>
        public AssetLabels(string name, bool isPersistent, bool isCopyable) : 
        base(name, " AssetMultistateLabels", isPersistent, isCopyable)
        {
            Items = new Dictionary<int, string>();
        }
        

        #region IAssets Implementation  
        /// <summary>
        /// TypeNameHandling.All embeds .NET type names in the output, which ties the text to the
        /// dictionary type used here.
        /// </summary>
        public override string GetAsFormattedText()
        {
            JsonSerializerSettings jcfg = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.All
            };

            return JsonConvert.SerializeObject(Items, jcfg);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            // The asset is flagged as modified before parsing, so it stays flagged even if the
            // JSON is malformed and DeserializeObject throws; on success the parsed dictionary
            // replaces Items as a whole.
            State |= AssetState.IsModified;

            JsonSerializerSettings jcfg = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.None
            };

            Items = JsonConvert.DeserializeObject<Dictionary<int, string>>(encodedSource, jcfg);
        }
        #endregion

        #region Protected and private methods 
        protected override void OnSave()
        {
        }
        /// <summary>
        /// Sources that are not AssetLabels are ignored. The reference is assigned, not copied, so
        /// afterwards both assets share one dictionary and an edit through either shows in both.
        /// </summary>
        protected override void OnCopyValueFrom(Asset source)
        {

            AssetLabels theSource = source as AssetLabels;

            if (theSource == null)
            {
                return;
            }

            Items = theSource.Items;

        }
        /// <summary>
        /// Replaces any existing entries with exactly two: 0 = "OFF" and 1 = "ON".
        /// </summary>
        public void SetDefault(ILocalizationKey key)
        {
            LocalizationKey = key;
            Items = new Dictionary<int, string>();
            Items.Add(0, "OFF");
            Items.Add(1, "ON");
        }
        #endregion

        #region Properties

        public IDictionary<int, string> Items { get; set; }
        #endregion

        #region Live data methods 

        public override void LiveDataClean()
        {

        }

        public override void LiveDataStore()
        {

        }
        #endregion





    }
}
