/*
 * Column header cell: stores its column index, while its position keeps row 0.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class HeaderColumn :Header
        {
            public HeaderColumn(int headColumnIndex)
            {
                CurrentPosition.IdxColumn = headColumnIndex;
            }
        }
}
