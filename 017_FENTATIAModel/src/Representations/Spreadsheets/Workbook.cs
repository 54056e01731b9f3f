/*
 * Sparse grid of cells kept in one flat list and looked up by row and column. Row 0 holds the
 * column headers and column 0 holds the row headers. GetCell, the indexer, SetCellContent and
 * GetCellContent all create a missing cell, so even reading an empty spot adds a cell to the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class Workbook
    {
        protected IList<Cell> Cells;

        public Workbook()
        {
            Cells = new List<Cell>();
        }

        public Cell GetCell(int rowIndex, int columnIndex, bool createIfNotFound = true)
        {
            // SingleOrDefault throws if two cells share the same row and column.
            Cell cellFound = Cells.SingleOrDefault(c => c.CurrentPosition.IdxRow == rowIndex && c.CurrentPosition.IdxColumn == columnIndex);
            if (cellFound != null || !createIfNotFound)
            {
                return cellFound;
            }

            Cell cell = null;
            // Row 0 is checked first, so (0,0) becomes a HeaderColumn for column 0; (0,3) gives a
            // column header, (2,0) a row header and (2,3) a plain cell.
            if (rowIndex == 0)
            {
                cell = new HeaderColumn(columnIndex);
            }
            else if (columnIndex == 0)
            {
                cell = new HeaderRow(rowIndex);
            }
            else
            {
                cell = new Cell();
                cell.CurrentPosition.IdxRow = rowIndex;
                cell.CurrentPosition.IdxColumn = columnIndex;
            }

            Cells.Add(cell);

            return cell;
        }

        public void SetCellContent(int rowIndex, int columnIndex, string content)
        {
            var cell = GetCell(rowIndex, columnIndex);
            cell.DisplayContent = content;
        }

        public string GetCellContent(int rowIndex, int columnIndex)
        {
            var cell = GetCell(rowIndex, columnIndex);
            return cell.DisplayContent;
        }

        public IList<Cell> GetColumn(int columnIndex)
        {
            // Cells come back sorted by row, so a column's header at row 0 comes first when it
            // exists.
            return Cells.Where(c => c.CurrentPosition.IdxColumn == columnIndex).OrderBy(c => c.CurrentPosition.IdxRow).ToList();
        }

        public IList<Cell> GetRow(int rowIndex)
        {
            return Cells.Where(c => c.CurrentPosition.IdxRow == rowIndex).OrderBy(c => c.CurrentPosition.IdxColumn).ToList();
        }

        public Position GetMaxPosition()
        {
            // Max throws on an empty workbook; the result pairs the largest row with the largest
            // column, which may come from different cells.
            int rowMax = Cells.Max(x => x.CurrentPosition.IdxRow);
            int colMax = Cells.Max(x => x.CurrentPosition.IdxColumn);

            return new Position () {
                IdxRow = rowMax,
                IdxColumn = colMax
            };
        }

        public Cell this[int row, int column] => GetCell(row, column);
    }
}
