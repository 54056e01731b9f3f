/*
 * Holds a persisted, copyable list of temperature rows and turns it into JSON text and back.
 * GetAsFormattedText serialises Items, and SetFromFormattedText replaces Items from such text.
 * Copying between assets hands over the list itself. Each TemperatureItem keeps its temperature as
 * a one-decimal invariant string, next to a delay, an automation value and a motor action, written
 * under short JSON keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature.TableTemperature
{
    /// <summary>
    /// Asset per la gestione dei dati per la tabella gestione temperatura
    /// </summary>
    public class AssetMotorTemperatureTable : AssetObject
    {
        public AssetMotorTemperatureTable(string name, bool isPersistent, bool isCopyable)
            : base(name, "AssetMotorTemperatureTable", isPersistent, isCopyable)
        {
            // Starts empty so callers can add rows right after construction without a null check.
            this.Items = new List<TemperatureItem>();
        }

        #region Overridable methods

        public override string GetAsFormattedText()
        {
            // Auto writes type names only where a value's runtime type differs from its declared
            // type.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
            };
            
            return JsonConvert.SerializeObject(Items, settings);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            // The flag is raised before parsing, so it stays set even when the text fails to
            // parse.
            this.State |= AssetState.SetFromFormattedText;

            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.None
            };

            try
            {
                // On a parse exception the assignment is skipped and Items keeps its previous
                // list; the error is only written to the console.
                this.Items = JsonConvert.DeserializeObject<List<TemperatureItem>>(encodedSource, settings);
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
            // A source of any other asset type is ignored and leaves Items unchanged.
            if (source is not AssetMotorTemperatureTable aSource)
                return;

            // Assigns the reference, so both assets then hold the same list and a row added
            // through one shows in the other.
            this.Items = aSource.Items;
        }
        #endregion

        #region IManagedAsset implementation

        public void SetDefault(ILocalizationKey key)
        {
            this.LocalizationKey = key;
        }

        #endregion

        public IList<TemperatureItem> Items { get; set; }

        #region AssetRealTime

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }

        #endregion
    }

    public class TemperatureItem
    {
        public TemperatureItem(double temp = 0, int delay = 0, int aut = 0, ActionMotor action = null)
        {
            // Formats with at most one decimal and a dot separator whatever the machine culture:
            // 30.0 gives "30" and 22.26 gives "22.3".
            this.Temperature = temp.ToString("0.#", CultureInfo.InvariantCulture);
            Delay = delay;
            Automation = aut;
            Action = action;
        }

        [JsonProperty("t")] 
        public string Temperature { get; set; }

        [JsonProperty("d")]
        public int Delay { get; set; }

        [JsonProperty("au")]
        public int Automation { get; set; }

        [JsonProperty("a")]
        public ActionMotor Action { get; set; }
    }
}
