/*
 * Converts function configuration tag enums into lower-case XML names and element text. The
 * vvolatile member is written as "volatile". GetAsXML builds a whole element from a tag and its
 * content. The debug_name tag has its markup characters replaced. The display_name tag is always
 * Base64 encoded. A fixed set of tags keeps its content's case, and all other content is
 * lower-cased. IsControlledOutput decides whether a function item is a signal whose family name
 * mentions output.
 */
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal static class FunctionConfigurationExtensions
    {
        public static string GetAsXMLText(this FunctionConfigurationTags tag)
        {
            string ctag = tag.ToString().ToLower();
            // Compares lower-case text, so "vvolatile" becomes "volatile" and every other name
            // passes through in lower case.
            ctag = ctag == FunctionConfigurationTags.vvolatile.ToString().ToLower() ? "volatile" : ctag;
            return ctag;
        }

        public static string GetAsXMLTag(this FunctionConfigurationTagsContent tag)
        {
            string ctag = tag.ToString().ToLower();
            // Checks the content enum's text against the name of the Tags member vvolatile, so a
            // content member with that same name also becomes "volatile".
            ctag = ctag == FunctionConfigurationTags.vvolatile.ToString().ToLower() ? "volatile" : ctag;
            return ctag;
        }

        public static string GetAsXMLTagOpen(this FunctionConfigurationTags ctag)
        {
            if (ctag == FunctionConfigurationTags.vvolatile)
            {
                return string.Format("<volatile>");
            }
            return string.Format("<{0}>", ctag.ToString().ToLower());
        }

        public static string GetAsXMLTagClose(this FunctionConfigurationTags ctag)
        {
            if (ctag == FunctionConfigurationTags.vvolatile)
            {
                return string.Format("</volatile>");
            }
            return string.Format("</{0}>", ctag.ToString().ToLower());
        }

        /// <summary>
        /// Returns true only for a FunctionItemSignal whose Family name contains "output" in any
        /// case. Any other item type, and null, gives false, because the as-cast yields null.
        /// </summary>
        public static bool IsControlledOutput(this FunctionItem fItem)
        {
            bool ret = false;

            FunctionItemSignal fis = fItem as FunctionItemSignal;
            if (fis != null)
            {
                ret = fis.Family.ToString().ToLower().Contains("output");
            }

            return ret;
        }

        #region Parameters

        public static string GetAsXML(this FunctionConfigurationTags tag, string tagContent, bool encodeToBase64 = false)
        {
            string ret = string.Empty;

            // Compares enum names as strings. The tags in this list keep their content exactly as
            // given and skip lower-casing.
            bool keepCase = tag.ToString().Equals(FunctionConfigurationTags.variable_name.ToString())
                || tag.ToString().Equals(FunctionConfigurationTags.counter_digit_var_name.ToString())
                || tag.ToString().Equals(FunctionConfigurationTags.relationship.ToString()) 
                || tag.ToString().Equals(FunctionConfigurationTags.bacnet_object_name.ToString()) 
                || tag.ToString().Equals(FunctionConfigurationTags.bacnet_object_description.ToString())
                || tag.ToString().Equals(FunctionConfigurationTags.group_user_name.ToString())
                || tag.ToString().Equals(FunctionConfigurationTags.group_invariant.ToString())
                || tag.ToString().Equals(FunctionConfigurationTags.sysname.ToString());

            // debug_name is handled before the Base64 and case rules, so its content is neither
            // encoded nor lower-cased, even when encodeToBase64 is true.
            if (tag == FunctionConfigurationTags.debug_name)
            {
                string content = tagContent;

                // Replaces angle brackets and ampersands with hyphens rather than escaping them,
                // so "a<b&c" becomes "a-b-c" and cannot open or close an element. A null content
                // throws here.
                content = content.Replace('<', '-').Replace('>', '-').Replace('&', '-');

                ret = string.Format("{0}{1}{2}", GetAsXMLTagOpen(tag), content, GetAsXMLTagClose(tag));
            }
            else
            {
                if (tag == FunctionConfigurationTags.display_name)
                {
                    // Overrides the argument, so display_name content is always encoded whatever
                    // the caller passes.
                    encodeToBase64 = true;
                }

                if (encodeToBase64)
                {
                    ret = string.Format("{0}{1}{2}", GetAsXMLTagOpen(tag), tagContent.ToBase64String(), GetAsXMLTagClose(tag));
                }
                else
                {
                    // Content in this branch and in the lower-case branch is inserted without
                    // markup replacement, unlike debug_name.
                    if (keepCase)
                    {
                        ret = string.Format("{0}{1}{2}", GetAsXMLTagOpen(tag), tagContent, GetAsXMLTagClose(tag));
                    }
                    else
                    {
                        // By default the content is lower-cased, so "ABC" under a tag outside the
                        // keep-case list is written as "abc". A null content throws here.
                        ret = string.Format("{0}{1}{2}", GetAsXMLTagOpen(tag), tagContent.ToLower(), GetAsXMLTagClose(tag));
                    }
                }
            }
       
            return ret;
        }


        #endregion
    }
}
