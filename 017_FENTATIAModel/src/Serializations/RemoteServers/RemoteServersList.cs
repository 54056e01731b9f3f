/*
 * Collects remote server entries and writes a RemoteServersBase tree as XML text by reflection.
 * TransalteToXML opens an element for the class tag, then visits the tagged public properties in
 * ascending tag enum value. It recurses into dictionaries, lists and nested RemoteServersBase
 * values and writes other values as escaped text elements. A list built with Add gives the
 * declaration, a remote_servers element and one remote_server element per entry, in insertion
 * order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Text;
using FENTATIA.Model.Exceptions;

namespace FENTATIA.Model.Serializations.RemoteServers
{
    internal class RemoteServersList : RemoteServersBase
    {
        public RemoteServersList()
        {
            // Starting non-null lets Add append without a check; the class has no tag of its own,
            // so its only wrapper comes from this property's remote_servers tag.
            RemoteServerList = new List<RemoteServersBase>();
        }

        [RemoteServersTag(RemoteServersTags.remote_servers)]
        public List<RemoteServersBase> RemoteServerList { get; set; }

        public void Add(RemoteServer remoteServer)
        {
            RemoteServerList.Add(remoteServer);
        }

        internal static StringBuilder TransalteToXML(RemoteServersBase current)
        {
            bool open = false;
            StringBuilder sb = new StringBuilder();
            // Only a root list gets the XML declaration; recursive child calls skip it, and a null
            // argument gets neither declaration nor content.
            if (current is RemoteServersList)
            {
                sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            }
            if (current == null)
            {
                return sb;
            }
            Type type = current.GetType();
            object[] tagArray = type.GetCustomAttributes(typeof(RemoteServersTagAttribute), false);
            RemoteServersTagAttribute tagAttribute = null;
            // The initial sms value is never written, since parentTag is read only when open is
            // set, after it has been overwritten.
            RemoteServersTags parentTag = RemoteServersTags.sms;
            if (tagArray != null && tagArray.Length > 0)
            {
                tagAttribute = tagArray[0] as RemoteServersTagAttribute;
                if (tagAttribute.Tag.HasValue)
                {
                    open = true;
                    parentTag = tagAttribute.Tag.Value;
                    sb.AppendLine(parentTag.GetAsXMLTagOpen());
                }
            }
            System.Reflection.PropertyInfo[] properties = type.GetProperties();
            // Keying by tag enum value sorts the output by that value. Two properties sharing a
            // tag would make Add throw ArgumentException, and properties whose tag has no value
            // are left out.
            SortedList<int, WeightedProperty> sortedProperties = new SortedList<int, WeightedProperty>();
            foreach (System.Reflection.PropertyInfo p in properties)
            {
                object[] tagArray2 = p.GetCustomAttributes(typeof(RemoteServersTagAttribute), false);
                if (tagArray2 != null && tagArray2.Length > 0)
                {
                    RemoteServersTagAttribute tagAttribute2 = tagArray2[0] as RemoteServersTagAttribute;
                    int weight = int.MaxValue;
                    if (tagAttribute2.Tag.HasValue)
                    {
                        weight = (int)tagAttribute2.Tag.Value;
                        WeightedProperty wp = new WeightedProperty() { Weight = weight, Tag = tagAttribute2.Tag, PInfo = p };
                        sortedProperties.Add(wp.Weight, wp);
                    }
                }
            }
            List<WeightedProperty> ordedProperties = sortedProperties.Values.ToList();
            foreach (WeightedProperty wProp in ordedProperties)
            {
                var prop = wProp.PInfo.GetValue(current, null);
                // IDictionary and IList are invariant, so only collections declared with
                // RemoteServersBase elements match these branches; a List<RemoteServer> would
                // reach the text branch.
                if (prop != null && prop is IDictionary<int, RemoteServersBase>)
                {
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagOpen());
                    }
                    foreach (RemoteServersBase rserverChild in (prop as IDictionary<int, RemoteServersBase>).Values)
                    {
                        sb.Append(TransalteToXML(rserverChild));
                    }
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagClose());
                    }
                }
                else if (prop != null && prop is IList<RemoteServersBase>)
                {
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagOpen());
                    }
                    foreach (RemoteServersBase rserverChild in prop as IList<RemoteServersBase>)
                    {
                        sb.Append(TransalteToXML(rserverChild));
                    }
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagClose());
                    }
                }
                else if (prop != null && prop is RemoteServersBase)
                {
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagOpen());
                    }
                    sb.Append(TransalteToXML(prop as RemoteServersBase));
                    if (wProp.Tag.HasValue)
                    {
                        sb.AppendLine(wProp.Tag.Value.GetAsXMLTagClose());
                    }
                }
                else if (prop != null)
                {
                    // Any other value is written as its XML-escaped ToString() text inside the property's tag.
                    sb.AppendLine(wProp.Tag.Value.GetAsXML(System.Security.SecurityElement.Escape(GetAsString(prop))));
                }
            }
            // Closing only when the tag was opened keeps the output balanced for classes without a
            // tag value.
            if (open)
            {
                sb.AppendLine(parentTag.GetAsXMLTagClose());
            }
            return sb;
        }
        /// <summary>
        /// Uses plain ToString, so a ServerID of 5 is written as 5.
        /// </summary>
        private static string GetAsString(object propToConvert)
        {
            return (propToConvert.ToString());
        }

        /// <summary>
        /// Pairs a property with its tag and with the numeric weight used as the SortedList key.
        /// </summary>
        private class WeightedProperty
        {
            public int Weight;
            public System.Reflection.PropertyInfo PInfo;
            public RemoteServersTags? Tag;
        }
    }
}
