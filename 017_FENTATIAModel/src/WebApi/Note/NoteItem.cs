/*
 * Holds one note entry, made of a key from Note.NoteEnum, a title and its text rows; all three
 * stay publicly settable.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.WebApi.Note
{
    /// <summary>
    /// 備考欄のデータ構造
    /// </summary>
    public class NoteItem
    {
        public NoteItem(Note.NoteEnum key, IList<string> rows, string title)
        {
            Key = key;
            // The caller's list is stored by reference, not copied, so later changes to it show
            // here.
            Rows = rows;
            Title = title;
        }

        public Note.NoteEnum Key { get; set; }

        public string Title { get; set; }

        public IList<string> Rows { get; set; }
    }
}
