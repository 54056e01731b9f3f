/*
 * Holds one recent-file entry: display number, file name and full path.
 */
namespace SxTOOL
{
    public class RecentItem
    {
        public int Number { get; set; }
        public string FileName { get; set; }
        public string PathFileName { get; set; }
    }
}
