/*
 * Holds the list of recent files, each with a number, a file name, its full path and a pinned
 * flag. The list starts empty; elements have no constructor, so their names start as null.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.Recent
{
    public class RecentElement
    {
        public int Number { get; set; }
        public string FileName { get; set; }
        public string PathFileName { get; set; }
        public bool IsPinned { get; set; }
    }

    public class RecentObject
    {
        public RecentObject()
        {
            Recents = new List<RecentElement>();
        }

        public List<RecentElement> Recents { get; set; }
    }
}
