/*
 * Holds a BACnet note: its key, title, text rows and value map, plus a copy of that map with every
 * value Base64-encoded.
 */
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.Model.GatewayBacnet.Note;

namespace FENTATIA.Model.GatewayBacnet.Note
{
    public class NoteItem
    {
        public NoteItem(Note.NoteBac key, IDictionary<int, string> map, IList<string> rows,string title)
        {
            this.Key = key;
            this.Map = map;
            // Map64 is filled only here. A null map leaves it empty, and later changes to Map do
            // not reach it.
            Map64 = new Dictionary<int, string>();
            if (this.Map != null)
                foreach (var v in this.Map)
                    Map64.Add(v.Key, v.Value.ToBase64());
            this.Rows = rows;
            this.Title = title;
        }
        public Note.NoteBac Key { get; set; }
        public string Title { get; set; }
        public IDictionary<int, string> Map { get; set; } //string
        public IDictionary<int, string> Map64 { get; set; } //string
        public IList<string> Rows { get; set; }
    }
}
