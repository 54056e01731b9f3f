/*
 * Position bound to its owning cell that pins header coordinates: a HeaderColumn always stays in
 * row 0 and a HeaderRow always stays in column 0, whatever value is assigned.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class CellPosition : Position
    {
        private readonly Cell _ownerCell;

        public CellPosition(Cell c)
        {
            _ownerCell = c;
        }

        public Cell OnwnerCell => _ownerCell;

        /// <inheritdoc />
        public override int IdxRow {
            get => _idxRow;
            set
            {
                _idxRow = _ownerCell is HeaderColumn ? 0 : value;
            }
        }

        /// <inheritdoc />
        public override int IdxColumn {
            get => _idxColumn;
            set
            {
                _idxColumn = _ownerCell is HeaderRow ? 0 : value;
            }
        }

    }
}
