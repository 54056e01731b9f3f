/*
 * Decrypts a Base64 AES-CBC payload into an XML document, builds LoRa device diagnostic and
 * electrical variables from deserialized configuration entries, and reads text resources embedded
 * in a model assembly. Decrypt hands the decoded bytes to DecryptToBytesUsingCbc and then trims
 * the text before parsing it. AddElectricalVariable keeps one variable per uwpVariableName and
 * calls SetVariableSampling, so several entries with the same name build up the sampling flags on
 * that one variable. GetSchemaAsString and GetPublicKey both go through
 * GetEmbeddedResourceAsString.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using FENTATIA.Extensions;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Lora.LoRaObjects;

namespace FENTATIA.Model.Management.Import.LoRa
{
    public static class Helper
    {
        public static XDocument Decrypt(string stringToDecrypt)
        {
            var key = new byte[32];
            var nonceCounter = new byte[16];

            // The key is 32 bytes and the IV 16 bytes, matching AES's 128-bit block size set
            // below.
            var withIv = DecryptToBytesUsingCbc(System.Convert.FromBase64String(stringToDecrypt), key, nonceCounter);
            // Zero padding is not removed by the cipher, so the decoded text can end in NUL
            // characters; cutting just after the last '>' drops them before parsing. If the text
            // has no '>', LastIndexOf returns -1, the substring is empty and XDocument.Parse
            // throws.
            return XDocument.Parse(withIv.Substring(0, withIv.LastIndexOf(">") + 1));
        }

        public static string DecryptToBytesUsingCbc(byte[] toDecrypt, byte[] key, byte[] iv)
        {
            var encrypted = toDecrypt;
            using (var csp = new AesCryptoServiceProvider())
            {
                csp.BlockSize = 128;
                csp.KeySize = 128;
                csp.IV = iv;
                csp.Key = key;
                csp.Mode = CipherMode.CBC;
                csp.Padding = PaddingMode.Zeros;

                using (var decryptor = csp.CreateDecryptor(csp.Key, csp.IV))
                {
                    // The whole buffer is decrypted in one final call; with PaddingMode.Zeros
                    // nothing is stripped, so trailing zero bytes stay in the result.
                    var fromEncrypt = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
                    return Encoding.UTF8.GetString(fromEncrypt);
                }

            }
        }

        internal static void AddDiagnosticVariable(LoraDevice instrument, systemType systemType)
        {
            // Copies diagnostic, format and header one-to-one; unlike electrical variables, no
            // check for an existing entry is made, so repeated entries add duplicates.
            var diagnosticVariable = new LoraDiagnostic();
            diagnosticVariable.Diagnostic = systemType.diagnostic;
            diagnosticVariable.Format = systemType.format;
            diagnosticVariable.Header = systemType.header;
            instrument.AddDiagnosticVariable(diagnosticVariable);
        }

        internal static void SetVariableSampling(LoraVariable electricalVariable, variableType variableType)
        {
            // String matches are exact and case-sensitive. An unknown samplingType leaves the
            // variable unchanged, and a null one throws. Each match ORs in its flag, so calls
            // accumulate: "counter" then "max" gives Counter | Max, with HeaderCounter and
            // HeaderMax both set.
            if (variableType.samplingType.Equals("counter"))
            {
                electricalVariable.Sampling = electricalVariable.Sampling | SamplingTypeEnum.Counter;
                electricalVariable.HeaderCounter = variableType.header;
            }

            else if (variableType.samplingType.Equals("ist"))
            {
                electricalVariable.Sampling = electricalVariable.Sampling | SamplingTypeEnum.Inst;
                electricalVariable.HeaderInst = variableType.header;
            }

            else if (variableType.samplingType.Equals("max"))
            {
                electricalVariable.Sampling = electricalVariable.Sampling | SamplingTypeEnum.Max;
                electricalVariable.HeaderMax = variableType.header;
            }

            else if (variableType.samplingType.Equals("min"))
            {
                electricalVariable.Sampling = electricalVariable.Sampling | SamplingTypeEnum.Min;
                electricalVariable.HeaderMin = variableType.header;
            }

            else if (variableType.samplingType.Equals("avg"))
            {
                electricalVariable.Sampling = electricalVariable.Sampling | SamplingTypeEnum.Avg;
                electricalVariable.HeaderAvg = variableType.header;
            }
        }

        internal static void AddElectricalVariable(LoraDevice instrument, variableType variableType)
        {
            // When the name already exists, only the sampling of this entry is merged; its label,
            // multiplier, format and unit are ignored, and the first entry's values stay.
            if (instrument.Variables.Any(v => v.Name.Equals(variableType.uwpVariableName)))
            {
                SetVariableSampling(instrument.Variables.SingleOrDefault(v => v.Name.Equals(variableType.uwpVariableName)), variableType);
                return;
            }

            var electricalVariable = new LoraVariable();
            // Owner is set before the variable is added so it refers back to its device from the
            // start.
            electricalVariable.Owner = instrument;
            electricalVariable.Name = variableType.uwpVariableName;
            electricalVariable.Label = variableType.label;
            electricalVariable.Multiplier = variableType.multiplier.ToDoubleInvariantCulture();
            electricalVariable.Format = variableType.format;
            electricalVariable.MeasureUnit = variableType.measureUnit;
            SetVariableSampling(electricalVariable, variableType);
            instrument.AddElectricalVariable(electricalVariable);
        }
       
        public static string GetSchemaAsString()
        {
            return GetEmbeddedResourceAsString ("configuration_schema.xsd");
        }

        public static string GetPublicKey()
        {
            return GetEmbeddedResourceAsString ("lora_public.pem");
        }

        private static string GetEmbeddedResourceAsString(string fileName)
        {
            // The resources are read from UWP.Model.dll in the folder of the executing assembly,
            // not from the executing assembly itself.
            string pathToModel = Path.Combine( Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UWP.Model.dll");
            Assembly assembly = Assembly.LoadFrom(pathToModel);
            // positionne sur la chaine de caractères du nom de fichier
            string fileResource = assembly.GetManifestResourceNames().SingleOrDefault(p => p.Contains(fileName));
            var stringSchema = string.Empty;
            // si on a une chaine valable
            using (Stream strm = assembly.GetManifestResourceStream(fileResource))
            {
                if (strm != null)
                {
                    using (StreamReader reader = new StreamReader(strm))
                    {
                        stringSchema = reader.ReadToEnd();
                    }
                }
            }

            // An empty string is returned when the resource stream could not be opened.
            return stringSchema;
        }
    }
}
