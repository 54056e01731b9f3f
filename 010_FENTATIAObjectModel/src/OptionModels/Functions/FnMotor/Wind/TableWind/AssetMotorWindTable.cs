/*
 * Holds a persisted, copyable list of wind rows and turns it into JSON text and back.
 * GetAsFormattedText serialises Items, and SetFromFormattedText replaces Items from such text.
 * Copying between assets hands over the list itself. Each WindItem keeps its wind value as a
 * one-decimal invariant string, next to a delay, an automation value and a motor action, under
 * short JSON keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind.TableWind
{
    /// <summary>
    /// Asset per la gestione dei dati per la tabella gestione wind
    /// </summary>
    public class AssetMotorWindTable : AssetObject
    {
        public AssetMotorWindTable(string name, bool isPersistent, bool isCopyable)
            : base(name, "AssetMotorWindTable", isPersistent, isCopyable)
        {
            // Starts empty so rows can be added right after construction without a null check.
            this.Items = new List<WindItem>();
        }

        #region Overridable methods

        public override string GetAsFormattedText()
        {
            // All writes type-name metadata into the text; SetFromFormattedText reads with None,
            // so such names do not choose the types it creates.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            };
            
            return JsonConvert.SerializeObject(Items, settings);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            // Set before parsing, so the flag stays raised even when parsing fails.
            this.State |= AssetState.SetFromFormattedText;

            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.None
            };

            try
            {
                // On a parse exception Items keeps its previous list and the error only goes to
                // the console.
                this.Items = JsonConvert.DeserializeObject<List<WindItem>>(encodedSource, settings);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        #endregion

        #region Asset overridable methods

        protected override void OnSave()
        {
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            // A source of another asset type is ignored and leaves Items unchanged.
            if (source is not AssetMotorWindTable aSource)
                return;

            // Only the reference is assigned, so both assets share one list afterwards.
            this.Items = aSource.Items;
        }
        #endregion

        #region IManagedAsset implementation

        public void SetDefault(ILocalizationKey key)
        {
            this.LocalizationKey = key;
        }

        #endregion

        public IList<WindItem> Items { get; set; }

        #region AssetRealTime

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }

        #endregion
    }

    public class WindItem
    {
        public WindItem(double wind = 0, int delay = 0, int aut = 0, ActionMotor action = null)
        {
            // Always uses a dot and at most one decimal: 6 gives "6" and 12.34 gives "12.3".
            Wind = wind.ToString("0.#", CultureInfo.InvariantCulture);
            Delay = delay;
            Automation = aut;
            Action = action;
        }
        
        [JsonProperty("w")]
        public string Wind { get; set; }

        [JsonProperty("d")] 
        public int Delay { get; set; }

        [JsonProperty("au")] 
        public int Automation { get; set; }
        
        [JsonProperty("a")]
        public ActionMotor Action { get; set; }
    }
}
