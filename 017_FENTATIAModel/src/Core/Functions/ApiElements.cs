/*
 * Holds one API entry: a function option with its access type (read-only, write, action or
 * calendar), a note number, an optional custom description and an optional note list.
 */
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions;
using System.Collections.Generic;

namespace FENTATIA.Model.Core.Functions
{
    public class ApiElements
    {
        public enum ApiTypeEnum
         {
            ReadOnly = 0,
            Write = 1,
            Action = 2,
            Calendar = 3
        }

        /// <summary>
        /// Only the option is required. Omitted arguments leave the type ReadOnly, the note None,
        /// the description empty and NoteList null.
        /// </summary>
        public ApiElements(FunctionOptionBase opt, ApiTypeEnum write = ApiTypeEnum.ReadOnly, Note.NoteEnum note = Note.NoteEnum.None, string customDesc = "", IList<Note.NoteEnum> noteList = null)
        {
            Opt = opt;
            ApiType = write;
            NoteNumber = note;
            CustomDesc = customDesc;
            NoteList = noteList;
        }

        public FunctionOptionBase Opt { get; set; }

        public ApiTypeEnum ApiType { get; set; }

        public Note.NoteEnum NoteNumber { get; set; }

        public string CustomDesc { get; set; }

        public IList<Note.NoteEnum> NoteList { get; set; }

    }
}
