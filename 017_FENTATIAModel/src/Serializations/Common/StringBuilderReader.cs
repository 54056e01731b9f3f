using System.IO;
using System.Text;

namespace FENTATIA.Model.Serializations.Common
{
    /// <summary>
    /// A text reader over the content of a <see cref="StringBuilder"/>, so that an XML document built in
    /// memory can be deserialized from it.
    /// </summary>
    public class StringBuilderReader : StringReader
    {
        public StringBuilderReader(StringBuilder theDoc) : base(theDoc.ToString())
        {
        }
    }
}
