/*
 * Row header cell: stores its row index, while its position keeps column 0.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class HeaderRow : Header
    {
        public HeaderRow(int headRowIndex)
        {
            CurrentPosition.IdxRow = headRowIndex;
        }
    }
}
