using System;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset
{
    /// <summary>
    /// Asset holding a smart light command (the action run when an automation switches on or off),
    /// stored as Json text.
    /// </summary>
    public class AssetSmartLightCmd : AssetObject
    {
        public AssetSmartLightCmd(string name, bool isPersistent, bool isCopyable, ILocalizationKey key)
            : base(name, "AssetSmartLightCmd", isPersistent, isCopyable)
        {
            LocalizationKey = key;
            Cmd = new ActionSmartLight();
        }

        public ActionSmartLight Cmd { get; set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Cmd);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;

            try
            {
                Cmd = JsonConvert.DeserializeObject<ActionSmartLight>(encodedSource) ?? new ActionSmartLight();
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
        /// Takes a copy of the source command, so later edits of one do not reach the other.
        /// </summary>
        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is not AssetSmartLightCmd aSource)
                return;

            var copy = new ActionSmartLight();
            ActionSmartLight.Copy(copy, aSource.Cmd);
            Cmd = copy;
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
