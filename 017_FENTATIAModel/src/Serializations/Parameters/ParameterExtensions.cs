/*
 * Extension methods that format ParameterTags members as lowercase XML tags and wrap a content
 * string between an opening and a closing tag.
 */
using System;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Functions;
using System.Xml.Serialization;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.Serializations.Parameters
{
    internal static class ParameterExtensions
    {
        public static String GetAsXMLTagOpen(this ParameterTags ctag)
        {
            return String.Format("<{0}>", ctag.ToString().ToLower());
        }

        public static String GetAsXMLTagClose(this ParameterTags ctag)
        {
            return String.Format("</{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// For bacnet_object_name and bacnet_object_description the content keeps its case; for
        /// every other tag it is lowercased, so object_id with "AbC" gives
        /// &lt;object_id&gt;abc&lt;/object_id&gt;.
        /// </summary>
        public static String GetAsXML(this ParameterTags tag, String tagContent)
        {
            var format = "{0}{1}{2}";

            Boolean mustbeLowerCase = false;
            if (tag.ToString() == ParameterTags.bacnet_object_name.ToString() || tag.ToString() == ParameterTags.bacnet_object_description.ToString())
            {
                mustbeLowerCase = true;
            }

            String retValue;
            if (mustbeLowerCase)
                retValue = String.Format(format, tag.GetAsXMLTagOpen(), tagContent, tag.GetAsXMLTagClose());
            else
                retValue = String.Format(format, tag.GetAsXMLTagOpen(), tagContent.ToLower(), tag.GetAsXMLTagClose());

            return retValue;
        }
    }
}
