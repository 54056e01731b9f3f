/*
 * Extension methods that turn an OptionIdentifier into JSON text with Newtonsoft.Json, and read
 * JSON text back into whatever type the caller asks for.
 */
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;
namespace FENTATIA.ObjectModel.OptionModels
{
    public static class FormatterHelper
    {
        internal static string GetAsFormattedText(this OptionIdentifier oId)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(oId);
        }

        /// <summary>
        /// Both helpers are internal, so only code in the same assembly can call them.
        /// </summary>
        internal static T GetFromFormattedText<T>(this string formattedText)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(formattedText);
        }
    }
}
