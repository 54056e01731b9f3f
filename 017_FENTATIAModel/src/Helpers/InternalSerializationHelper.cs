using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ConfigurationTags = FENTATIA.Model.Serializations.ModuleConfiguration.ModuleConfigurationTags;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Classe helper in grado di fornire i tag necessari alla conversione dalla serializzazione interna a xml
    /// </summary>
    public static class InternalSerializationHelper
    {
        /// <summary>
        /// Classe per l'esposizione dei tag
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// Tag mode
            /// </summary>
            public const string MODE = "mode";

            /// <summary>
            /// Tag direction
            /// </summary>
            public const string DIRECTION = "direction";

            /// <summary>
            /// Tag consumes
            /// </summary>
            public const string CONSUMES = "consumes";

            /// <summary>
            /// Tag elementFamilies
            /// </summary>
            public const string ELEMFAM = "fam";

            /// <summary>
            /// Tag elementFamilies
            /// </summary>
            public const string ELEMSUBFAM = "subfam";

            /// <summary>
            /// Tag visibility
            /// </summary>
            public const string VISIBILITY = "visibility";
        }

        /// <summary>
        /// Metodo generico in grado di restituire un tag completo di apertura, valore e chiusura
        /// </summary>
        /// <param name="ctag"></param>
        /// <param name="tagValue"></param>
        /// <returns></returns>
        public static string GetAsTag(ConfigurationTags ctag, string tagValue)
        {
            // The value is inserted as is, with no escaping, so characters such as "<" or "&" in
            // it go into the text unchanged.
            var tagStart = ctag.ToTextValue();
            var tagValueToScreen = tagValue;
            return string.Format("<{0}>{1}</{0}>", tagStart, tagValueToScreen);
        }

        /// <summary>
        /// Metodo generico in grado di restituire il tag di apertura di un tag scrivendolo nel formato corretto
        /// E' utilizzato per tutti i tag specifici di elemento
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetTagOpen(ConfigurationTags ctag)
        {
            return string.Format("<{0}>", ctag.ToTextValue());
        }

        /// <summary>
        /// Metodo generico in grado di restituire il tag di chiusura di un tag scrivendolo nel formato corretto
        /// E' utilizzato per tutti i tag specifici di elemento
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetTagClose(ConfigurationTags ctag)
        {
            return string.Format("</{0}>", ctag.ToTextValue());
        }

        /// <summary>
        /// Restituisce il il valore del tag in formato enumerativo {T}
        /// </summary>
        public static T GetFromTag<T>(string tag)
        {
            return GetCasted<T>(GetTagValue(tag));
        }

        #region Creazione Tags
        /// <summary>
        /// Restituisce una stringa contenente le info relative alla mode del deserializer da utilizzare
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="rightBracketOpen"></param>
        /// <returns></returns>
        public static string GetAsTag(SignalModalities mode, bool rightBracketOpen = false)
        {
            return GetAsTag(Tags.MODE, mode.ToString(), rightBracketOpen);
        }

        /// <summary>
        /// Restituisce una stringa contenente le info relative alla direzione del segnale
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="rightBracketOpen"></param>
        /// <returns></returns>
        public static string GetAsTag(SignalDirections direction, bool rightBracketOpen = false)
        {
            return GetAsTag(Tags.DIRECTION, direction.ToString(), rightBracketOpen);
        }

        /// <summary>
        /// Restituisce una stringa contenente le info relative alla famiglia di elementi
        /// uso della doppia sottolineatura per gestire la separazione di elementi con due famiglie
        /// </summary>
        /// <param name="eFam"></param>
        /// <returns></returns>
        public static string GetAsTag(ElementFamilies eFam)
        {
            var str = eFam.ToString();
            // A double underscore splits a two-family name, e.g. "A__B" gives <fam
            // value="A"/><subfam value="B"/>.
            var index = str.IndexOf("__");
            var tagString = string.Empty;
            // An index of 0, a name starting with "__", is treated as a single family and written
            // whole.
            if (index <= 0)
            {
                tagString = GetAsTag(Tags.ELEMFAM, eFam.ToString(), false);
            }
            else if (index > 0)
            {
                var fam = str.Substring(0, index);
                var subfam = str.Substring(index + 2);
                tagString = GetAsTag(Tags.ELEMFAM, fam, false) + GetAsTag(Tags.ELEMSUBFAM, subfam, false);
            }
            return tagString;
        }

        /// <summary>
        /// Restituisce una stringa contenente le info relative alla visibilità
        /// </summary>
        /// <param name="vis"></param>
        /// <returns></returns>
        public static string GetAsTag(Visibilities vis)
        {
            return GetAsTag(Tags.VISIBILITY, vis.ToString());
        }

        /// <summary>
        /// Metodo in grado di restituire una stringa contenente le info relative alla famiglia di parametri
        /// </summary>
        /// <param name="fam"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetAsTag(OptionFamilies fam, string value)
        {
            return GetAsTag(fam.ToString(), value, false);
        }
        /// <summary>
        /// Restituisce una stringa contenente le info relative all'elemento
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public static string GetConsumesAsTag(IUniqueIdentifier uid)
        {
            return GetAsTag(Tags.CONSUMES, uid.ToString());
        }

        /// <summary>
        /// Restituisce elemento identificato dal tag
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static IElement GetConsumesFormTag(string tag)
        {
            // Values written with "^" markers are accepted: "^" becomes a space and is trimmed
            // before parsing the id.
            var isOk = int.TryParse(GetTagValue(tag).Replace('^', ' ').Trim(), out var id);
            IElement e = null;
            if (isOk)
            {
                // Resolves the id against the current Installation, so consumes tags must be read
                // only after their elements exist.
                e = Installation.Installation.GetInstance()[id];
            }

            return e;
        }

        /// <summary>
        /// Generico metodo in grado di restituire una stringa contenente la funzione relativa al tag
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagValue"></param>
        /// <param name="rightBracketOpen"></param>
        /// <returns></returns>
        public static string GetAsTag(string tag, string tagValue, bool rightBracketOpen = false)
        {
            if (rightBracketOpen)
            {
                return string.Format("<{0} value=\"{1}", tag, tagValue);
            }

            return string.Format("<{0} value=\"{1}\"/>", tag, tagValue);
        }
        #endregion Creazione Tags
        #region Utility

        static private string GetTagValue(string tag)
        {
            // Takes the text between the first "=" and the next "/", e.g. <mode value="Analog"/>
            // gives "Analog" with the surrounding quotes removed.
            return tag.Split('=', '/')[1].Trim('"');
        }

        /// <summary>
        /// Funzione di cast di parametri per deserializzare il tag
        /// Restituisce {T} o il valore di default se la conversione non è andata a buon fine
        /// </summary>
        static private T GetCasted<T>(string tagValue)
        {
            var ret = default(T);
            // IsDefined is case-sensitive while Parse ignores case, so only exact-case names
            // convert; anything else yields default(T).
            if (Enum.IsDefined(typeof(T), tagValue))
            {
                return (T)Enum.Parse(typeof(T), tagValue, true);
            }
            return ret;
        }

        #endregion Utility
    }
}
