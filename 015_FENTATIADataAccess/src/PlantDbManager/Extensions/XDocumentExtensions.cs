/*
 * Serializes an XDocument with one-space indentation and writes the document's own declaration in
 * front of the output by hand. Line endings are then normalized to "\n", and the space before "/>"
 * in empty elements is removed.
 */
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Xml;
using System.Text;
using System;

namespace FENTATIA.DataAccess.PlantDbManager.Extensions
{
    public static class XDocumentExtensions
    {
        public static string ToStringWithXmlDeclaration(this XDocument doc)
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = " ",
                OmitXmlDeclaration = true
            };
            var sb = new StringBuilder();
            var xmlWriter = XmlWriter.Create(sb, settings);
            doc.Save(xmlWriter);
            xmlWriter.Flush();
            // Declaration must be set, because a null Declaration throws NullReferenceException
            // here.
            var strXMl = doc.Declaration.ToString() + "\n" + sb;

            return strXMl.Replace("\r\n", "\n").Replace(" />", "/>");
        }
    }

}
