/*
 * Turns parsed configuration entries into diagnostic and electrical variables on a LoraDevice,
 * decrypts a Base64 AES-CBC payload into an XML document, and reads embedded text resources from
 * an assembly loaded beside this one. Variables that share a name merge into one variable whose
 * sampling flags build up across calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using FENTATIA.Extensions;
using FENTATIA.Model.Lora.LoRaObjects;

namespace FENTATIA.Model.Lora;

public static class LoraHelper
{
    #region Internal Methods
    /// <summary>
    /// Copies the diagnostic, format and header fields of the entry into a new LoraDiagnostic and
    /// hands it to the device.
    /// </summary>
    internal static void AddDiagnosticVariable(LoraDevice instrument, systemType systemType)
    {
        var loraDiagnostic = new LoraDiagnostic
        {
            Diagnostic = systemType.diagnostic,
            Format = systemType.format,
            Header = systemType.header
        };
        instrument.AddDiagnosticVariable(loraDiagnostic);
    }

    /// <summary>
    /// Each call ORs one sampling flag into the existing value and stores the header for that kind
    /// only. Matching is exact and case-sensitive, and an unrecognised samplingType leaves the
    /// variable unchanged.
    /// </summary>
    internal static void SetVariableSampling(LoraVariable electricalVariable, variableType variableType)
    {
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

    /// <summary>
    /// Entries that name an existing variable only add a sampling kind, so label, multiplier,
    /// format and unit come from the first entry with that name. For example, "counter" then "max"
    /// entries for one name give a single variable with Counter | Max and both headers set.
    /// </summary>
    internal static void AddElectricalVariable(LoraDevice instrument, variableType variableType)
    {
        if (instrument.Variables.Any( v => v.Name.Equals(variableType.uwpVariableName)))
        {
            SetVariableSampling(instrument.Variables.SingleOrDefault(v => v.Name.Equals(variableType.uwpVariableName)),variableType);
            return;
        }

        // The multiplier text is parsed with the invariant culture, so "0.5" reads as one half
        // whatever the machine locale.
        var loraVariable = new LoraVariable
        {
            Owner = instrument,
            Name = variableType.uwpVariableName,
            Label = variableType.label,
            Multiplier = variableType.multiplier.ToDoubleInvariantCulture(),
            Format = variableType.format,
            MeasureUnit = variableType.measureUnit,
        };
        // The sampling flag is set before the variable is added, so the device never holds a
        // variable with no sampling kind.
        SetVariableSampling(loraVariable, variableType);
        instrument.AddElectricalVariable(loraVariable);

    }

    /// <summary>
    /// This method decrypts the string and then keeps it from its beginning up to the last ">" character (the zero padding adds garbage characters at the end of the string).
    /// And then parse to a xml object
    /// </summary>
    /// <param name="stringToDecrypt">Cipher string</param>
    /// <returns>xml object of string decrypted</returns>
    public static XDocument Decrypt(string stringToDecrypt)
    {
        var key = new byte[32]; // KEY_PLACEHOLDER: 32-byte AES key
        var iv = new byte[16]; // IV_PLACEHOLDER: 16-byte AES IV

        var decrypted = DecryptToBytesUsingCbc(Convert.FromBase64String(stringToDecrypt), key, iv);

        // If the decrypted text contains no '>', LastIndexOf returns -1 and the substring is
        // empty, so XDocument.Parse throws instead of returning a document.
        decrypted = decrypted.Substring(0, decrypted.LastIndexOf(">") + 1);
        return XDocument.Parse(decrypted);
    }

    /// <summary>
    /// Decrypts the whole buffer in one TransformFinalBlock call and decodes the bytes as UTF-8.
    /// </summary>
    public static string DecryptToBytesUsingCbc(byte[] toDecrypt, byte[] key, byte[] iv)

    {
        byte[] encryptedBuffer = toDecrypt;

        using (Aes myAes = Aes.Create())
        {
            myAes.BlockSize = 128;
            myAes.KeySize = 128;
            myAes.IV = iv;
            myAes.Key = key;
            myAes.Mode = CipherMode.CBC;
            // With zero padding the decryptor does not strip trailing bytes, so the padding stays
            // in the returned string.
            myAes.Padding = PaddingMode.Zeros;

            // Create a decryptor to perform the stream transform.
            using (ICryptoTransform decryptor = myAes.CreateDecryptor(myAes.Key, myAes.IV))
            {
                byte[] decryptedData = decryptor.TransformFinalBlock(encryptedBuffer, 0, encryptedBuffer.Length);
                return Encoding.UTF8.GetString(decryptedData);
            }

        }
    }

    public static string GetSchemaAsString()
    {
        return GetEmbeddedResourceAsString("configuration_schema.xsd");
    }

    public static string GetPublicKey()
    {
        return GetEmbeddedResourceAsString("lora_public.pem");
    }

    /// <summary>
    /// The resource is looked up by substring, so any manifest name containing fileName matches.
    /// SingleOrDefault throws if more than one name matches.
    /// </summary>
    private static string GetEmbeddedResourceAsString(string fileName)
    {
        // The assembly is loaded from the directory of the executing assembly, not from the
        // current working directory.
        var thisAssembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UWP.Model.dll"));
        var resourceFile = thisAssembly.GetManifestResourceNames().SingleOrDefault(p => p.Contains(fileName));

        string result = string.Empty;

        using (Stream stream = thisAssembly.GetManifestResourceStream(resourceFile))
        {
            // A missing stream leaves the result as the empty string rather than raising an error
            // here.
            if (stream != null)
            {
                using (StreamReader sr = new StreamReader(stream))
                    result = sr.ReadToEnd();
            }
        }

        return result;
    }

    #endregion

}
