/*
 * Turns LocationTags values into XML text. The lower-cased enum name is the element name, and
 * GetAsXML wraps one value between the opening and closing tags on a single line.
 */
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Serializations.Locations
{
    internal static class LocationExtensions
    {
        #region -------------------------- TAG <- STRING <- TYPE <- VALUE UTILITIES --------------------------

        /// <summary>
        /// Ritorna il tag xml di apertura
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetAsXMLTagOpen(this LocationTags ctag)
        {
            return string.Format("<{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// Ritorna il tag xml di chiusura
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetAsXMLTagClose(this LocationTags ctag)
        {
            return string.Format("</{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// Ritorna il tag xml
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagContent"></param>
        /// <param name="encodeToBase64"></param>
        /// <returns></returns>
        public static string GetAsXML(this LocationTags tag, string tagContent, bool encodeToBase64 = false)
        {

            // display_name content is always Base64-encoded through the ToBase64String extension,
            // whatever the caller passes. Every other value is lower-cased, so a debug name "Room
            // A" is written as <debug_name>room a</debug_name>.
            if (tag == LocationTags.display_name)
            {
                encodeToBase64 = true;
            }
            return string.Format("{0}{1}{2}",
                        tag.GetAsXMLTagOpen(),
                        encodeToBase64 ? tagContent.ToBase64String() : tagContent.ToLower(),
                        tag.GetAsXMLTagClose());
        }

        #endregion
    }
}
