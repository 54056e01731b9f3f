/*
 * Holds a titled note made of text rows, plus an optional array of column labels that can be set
 * separately.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.WebApi.Note
{
    public class ApiNote
    {
       
        public ApiNote(string title, params string[] rows)
        {
            Title = title;
            // Rows is the params array itself, so its size is fixed, and it is empty rather than
            // null when only a title is passed.
            Rows = rows;
        }

        public String Title
        {
            get;
        }
        public IList<string> Rows
        {
            get;
        }

        public String[] Columns { get; set; }
    }
}
