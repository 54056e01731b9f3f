/*
 * Keeps a motor's light table rows in one asset and turns them into Json text and back.
 * GetAsFormattedText writes the whole list, SetFromFormattedText replaces it, and copying between
 * two such assets hands over the list. Each LightItem row holds a light level, a delay, an
 * automation number and a motor command.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light.TableLight
{
    /// <summary>
    /// Asset holding the rows of the light table of a motor, stored as Json text.
    /// </summary>
    public class AssetMotorLightTable : AssetObject
    {
        public AssetMotorLightTable(string name, bool isPersistent, bool isCopyable)
            : base(name, "AssetMotorLightTable", isPersistent, isCopyable)
        {
            // Starts with an empty list, so Items can be used before any text is loaded.
            Items = new List<LightItem>();
        }

        public IList<LightItem> Items { get; set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Items);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            // The flag is set before parsing, so it stays set even when parsing fails.
            State |= AssetState.SetFromFormattedText;

            try
            {
                // If the text cannot be parsed, the exception is written to the console and Items
                // keeps its previous list.
                Items = JsonConvert.DeserializeObject<List<LightItem>>(encodedSource);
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
            // Only another light table is copied, and other sources are ignored. The list is
            // shared, not cloned, so later edits through either asset show in both.
            if (source is AssetMotorLightTable aSource)
                Items = aSource.Items;
        }

        public void SetDefault(ILocalizationKey key)
        {
            LocalizationKey = key;
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }

    /// <summary>
    /// One row of the light table: the level, the delay before acting, the automation it
    /// belongs to and the command sent.
    /// </summary>
    public class LightItem
    {
        /// <summary>
        /// Every argument is optional, so a row built with none has zeros and a null action.
        /// </summary>
        public LightItem(int light = 0, int delay = 0, int aut = 0, ActionMotor action = null)
        {
            Light = light;
            Delay = delay;
            Automation = aut;
            Action = action;
        }

        /// <summary>
        /// The level is stored under the key l, while an analog row uses v. A row of one kind
        /// parsed as the other therefore gets level 0.
        /// </summary>
        [JsonProperty("l")]
        public int Light { get; set; }

        [JsonProperty("d")]
        public int Delay { get; set; }

        [JsonProperty("au")]
        public int Automation { get; set; }

        [JsonProperty("a")]
        public ActionMotor Action { get; set; }
    }
}
