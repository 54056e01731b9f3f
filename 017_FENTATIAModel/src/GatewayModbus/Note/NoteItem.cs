/*
 * Holds one gateway note: its NoteEnum key, a title and text rows, set by the constructor and
 * settable afterwards.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.GatewayModbus.Note
{
    public class NoteItem
    {
        public NoteItem(FENTATIA.Model.GatewayModbus.Note.Note.NoteEnum key, IList<string> rows, string title)
        {
            Key = key;
            Rows = rows;
            Title = title;
        }
        public FENTATIA.Model.GatewayModbus.Note.Note.NoteEnum Key { get; set; }
        public string Title { get; set; }
        public IList<string> Rows { get; set; }
    }
}
