/*
 * Gives every function configuration item a note buffer that AddNote fills one line at a time, and
 * static access to the Installation returned by GetInstance.
 */
using System.Text;
using System.Xml.Serialization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal abstract class FCSerializableBase
    {
        public FCSerializableBase()
        {
            Note = new StringBuilder();
        }

        public StringBuilder Note { get; private set; }

        /// <summary>
        /// Calls GetInstance on every read rather than keeping a copy in a field.
        /// </summary>
        internal static FENTATIA.Model.Installation.Installation Installation { get { return FENTATIA.Model.Installation.Installation.GetInstance(); } }

        public void AddNote(string note)
        {
            // AppendLine ends each note with a line break, so Note holds one note per line.
            Note.AppendLine(note);
        }
    }
}
