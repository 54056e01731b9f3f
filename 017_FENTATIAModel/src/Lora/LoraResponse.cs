using System.Collections.Generic;
using FENTATIA.Model.Lora.LoRaObjects;

namespace FENTATIA.Model.Lora
{
    /// <summary>
    /// What an import or a replace of the older LoRa dialogs gives back: the errors and warnings to
    /// log, and, for an import, the devices read from the file, split into the ones no LoRa module
    /// holds yet and the ones whose DevEUI a module already has.
    /// </summary>
    public class LoraResponse
    {
        public IList<KeyValuePair<ErrorEnum, string>> Errors { get; } = new List<KeyValuePair<ErrorEnum, string>>();

        public IList<KeyValuePair<WarningEnum, string>> Warnings { get; } = new List<KeyValuePair<WarningEnum, string>>();

        public IList<LoraDevice> Instruments { get; } = new List<LoraDevice>();

        public IList<LoraDevice> InstrumentsToMerge { get; } = new List<LoraDevice>();

        internal void AddError(ErrorEnum error, string value)
        {
            Errors.Add(new KeyValuePair<ErrorEnum, string>(error, value));
        }

        internal void AddWarning(WarningEnum warning, string value)
        {
            Warnings.Add(new KeyValuePair<WarningEnum, string>(warning, value));
        }
    }
}
