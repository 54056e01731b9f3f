/*
 * Loads a hardware configuration from a JSON byte stream and hands it to the preloading hardware
 * system, and writes a preset while the store is not yet finalized. Both public methods do nothing
 * once StoreFinalizer reports completion. Check also skips an empty stream; otherwise it decodes
 * the bytes as UTF-8, deserializes them into a dictionary of HardwareData and then generates and
 * prints the configuration, in that order.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.AppModels.User.HardwareNode;

namespace FENTATIA.Model.Common.Monitor
{
    public static class HardwareChecksum
    {
        public static void Create()
        {
            if (!Control.Component.StoreFinalizer.Instance.GetComplete())
            {
                // StorePreset writes into this local stream, which is disposed when the block
                // ends; nothing written to it is returned or kept by this method.
                using (MemoryStream outputFile = new MemoryStream())
                {
                    Control.Component.StoreFinalizer.Instance.StorePreset(outputFile);                    
                    return;
                }
            }
        }


        private static Dictionary<string, HardwareData> GetHardwareConfiguration(MemoryStream stream)
        {
            // ToArray copies the whole buffer regardless of the stream's current position, so a
            // stream left at its end after writing still decodes in full.
            byte[] MetaBin = stream.ToArray();
            string MetaJson = Encoding.UTF8.GetString(MetaBin, 0, MetaBin.Length);

            MetaJson = ChangeFieldsIntoJsonContent(MetaJson, "HardwareChecksum");
            return JsonConvert.DeserializeObject<Dictionary<string, HardwareData>>(MetaJson);
        }


        public static void Check(MemoryStream stream)
        {
            if (stream.Length != 0 && !Control.Component.StoreFinalizer.Instance.GetComplete())
            {
                Dictionary<string, HardwareData> hardConf =  GetHardwareConfiguration(stream);

                Control.Component.Preloading.HardWareSystem.GenerateConfigurationAccordingTo(hardConf);
                Control.Component.Preloading.HardWareSystem.PrintConfiguration();
            }                
        }


        /// <summary>
        /// Returns the input unchanged for every file name, so deserialization sees the raw decoded
        /// text.
        /// </summary>
        private static string ChangeFieldsIntoJsonContent(string fileContent, string fileName)
        {
            switch (fileName)
            {

                case "HardwareChecksum":
                    return fileContent;
                default:
                    return fileContent;
            }
        }
    }
}
