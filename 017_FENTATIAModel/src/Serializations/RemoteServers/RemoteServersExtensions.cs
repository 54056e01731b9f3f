/*
 * Builds XML fragments for RemoteServersTags. Element names come from the lower-cased enum name,
 * and GetAsXML joins the opening tag, the content and the closing tag on one line with no
 * separator.
 */
using System;
using System.Runtime.ConstrainedExecution;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Serializations.RemoteServers
{
    internal static class RemoteServersExtensions
    {
        #region -------------------------- TAG <- STRING <- TYPE <- VALUE UTILITIES --------------------------

        /// <summary>
        /// Ritorna il tag xml di apertura
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetAsXMLTagOpen(this RemoteServersTags ctag)
        {
            return string.Format("<{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// Ritorna il tag xml di chiusura
        /// </summary>
        /// <param name="ctag"></param>
        /// <returns></returns>
        public static string GetAsXMLTagClose(this RemoteServersTags ctag)
        {
            return string.Format("</{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// Ritorna il tag xml
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagContent"></param>
        /// <returns></returns>
        public static string GetAsXML(this RemoteServersTags tag, string tagContent)
        {
            // Content is inserted exactly as given, with no case change and no encoding.
            return string.Format("{0}{1}{2}",
                        tag.GetAsXMLTagOpen(),
                        tagContent,
                        tag.GetAsXMLTagClose());
        }

        #endregion
    }
}
