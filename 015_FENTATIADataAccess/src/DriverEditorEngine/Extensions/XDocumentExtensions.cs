/*
 * Serializes an XDocument with one-space indentation and LF line ends, putting the document's own
 * declaration in front and writing empty elements as <a/>.
 */
using System.Xml;
using System.Xml.Linq;
using System.Text;

namespace FENTATIA.DataAccess.DriverEditorEngine.Extensions
{
    public static class XDocumentExtensions
    {
        public static string ToStringWithXmlDeclaration(this XDocument doc)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = " ", OmitXmlDeclaration = true };

            StringBuilder builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, settings))
            {
                doc.Save(writer);
                writer.Flush();
            }

            // The document must have a declaration; Declaration is null otherwise and this line
            // throws.
            return (doc.Declaration.ToString() + "\n" + builder.ToString()).Replace("\r\n", "\n").Replace(" />", "/>").ToString();
        }

    }
}
