/*
 * Turns a tree of LSerializableBase objects into XML text by reflection. TransalteToXML opens a
 * container element named by the class's tag and sorts the tagged public properties by their tag's
 * numeric value. It then writes each property, recursing into nested objects, dictionaries and
 * lists, and sends scalars to LocationExtensions.GetAsXML. For an LLocations holding two LLocation
 * entries, the output is the XML declaration, then <locations> from the class, <locations> again
 * from LocationList, two <location> blocks and the matching closing tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;


namespace FENTATIA.Model.Serializations.Locations
{
    [SerializationTag(LocationTags.locations)]
    internal class LLocations : LSerializableBase
    {
        public LLocations()
        {
            // Created here so TransalteToXML always finds a dictionary; an empty one still writes
            // the list's opening and closing tags.
            LocationList = new Dictionary<int, LSerializableBase>();
        }

        /// <summary>
        /// Keys are never written; only the values are serialized, in the dictionary's enumeration
        /// order.
        /// </summary>
        [SerializationTag(LocationTags.locations)]
        public Dictionary<int, LSerializableBase> LocationList { get; set; }

        internal static StringBuilder TransalteToXML(LSerializableBase current)
        {
            // lettura root tags
            bool containerTagsPresent = false;
            StringBuilder sb = new StringBuilder();

            // Only an LLocations argument gets the declaration, so nested LLocation objects never
            // repeat it.
            if (current is LLocations)
            {
                sb.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>");
            }


            // get object type
            Type currentType = current.GetType();
            var containerTypeProps = currentType.GetCustomAttributes(typeof(SerializationTagAttribute), false);
            SerializationTagAttribute containerTypeTag = null;
            LocationTags currentContainerTag = LocationTags.locations;

            // A class without the attribute, or whose tag is null, gets no wrapping element, and
            // its properties are written bare into the parent's output.
            if (containerTypeProps != null && containerTypeProps.Length > 0)
            {
                containerTypeTag = containerTypeProps[0] as SerializationTagAttribute;
                if (containerTypeTag.Tag.HasValue)
                {
                    containerTagsPresent = true;
                    currentContainerTag = containerTypeTag.Tag.Value;
                    sb.AppendLine(currentContainerTag.GetAsXMLTagOpen());
                }
            }



            // lettura properties
            var currentProperties = currentType.GetProperties();
            // GetProperties returns public properties in no guaranteed order, so a SortedList
            // keyed by the tag's enum value fixes the output order. Two properties sharing a tag
            // would make Add throw ArgumentException.
            SortedList<int, WeightedProperty> weightedProps = new SortedList<int, WeightedProperty>();

            // ordinamento delle properties secondo l'attributo di serializzazione
            foreach (var currentProp in currentProperties)
            {
                var prop = currentProp.GetCustomAttributes(typeof(SerializationTagAttribute), false);
                if (prop != null && prop.Length > 0)
                {
                    SerializationTagAttribute tagAttribute = prop[0] as SerializationTagAttribute;

                    int weight = int.MaxValue;
                    // Properties whose attribute carries no tag never enter the list and are not
                    // serialized.
                    if (tagAttribute.Tag.HasValue)
                    {
                        weight = (int)tagAttribute.Tag.Value;

                        WeightedProperty wprop = new WeightedProperty() { Weight = weight, Tag = tagAttribute.Tag, PInfo=currentProp};
                        weightedProps.Add(wprop.Weight, wprop);
                    }
                }
            }

            // scrittura del contenuto
            foreach (var prop in weightedProps.Values.ToList())
            {
                // A null value matches none of the branches below, so it writes nothing, not even
                // an empty element.
                var propValue = prop.PInfo.GetValue(current, null);

                // Only a value typed as IDictionary<int, LSerializableBase> matches here. Its
                // values are serialized recursively inside the property's element, and each value
                // adds its own class element.
                if (propValue != null && propValue is IDictionary<int, LSerializableBase>)
                {
                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagOpen());
                    }
                    foreach (var v in (propValue as IDictionary<int, LSerializableBase>).Values)
                    {
                        sb.Append(TransalteToXML(v));
                    }

                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagClose());
                    }
                }
                else if (propValue != null && propValue is IList<LSerializableBase>)
                {
                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagOpen());
                    }
                    foreach (var v in propValue as IList<LSerializableBase>)
                    {
                        sb.Append(TransalteToXML(v));
                    }

                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagClose());
                    }

                }
                else if (propValue != null && propValue is LSerializableBase)
                {
                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagOpen());
                    }

                    sb.Append(TransalteToXML(propValue as LSerializableBase));

                    if (prop.Tag.HasValue)
                    {
                        sb.AppendLine(prop.Tag.Value.GetAsXMLTagClose());
                    }

                }
                else if (propValue != null)
                {
                    // Everything else becomes one line through ToString and GetAsXML, so strings
                    // are lower-cased and display_name is Base64-encoded. Tag always has a value
                    // here because untagged properties never entered the list.
                    sb.AppendLine(prop.Tag.Value.GetAsXML(GetAsString(propValue)));
                }
            }

            // Closes the container opened above after all properties, so each element's opening
            // and closing tags stay paired.
            if (containerTagsPresent)
            {
                sb.AppendLine(currentContainerTag.GetAsXMLTagClose());
            }

            return sb;
        }

        private static string GetAsString(object propToConvert)
        {
            return propToConvert.ToString();
        }

        /// <summary>
        /// Pairs a property with its tag; Weight repeats the tag's numeric value and serves as the
        /// sort key.
        /// </summary>
        private class WeightedProperty
        {
            public int Weight;
            public PropertyInfo PInfo;
            public LocationTags? Tag;
        }
        
    }
}
