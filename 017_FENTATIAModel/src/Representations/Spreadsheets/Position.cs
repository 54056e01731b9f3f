/*
 * Plain row and column pair, with both indexes starting at 0; the setters are virtual so that
 * CellPosition can override them.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class Position
    {
        /// <summary>
        /// Allow for overriding
        /// </summary>
        protected int _idxRow;

        /// <summary>
        /// Allow for overriding
        /// </summary>
        protected int _idxColumn;

        public virtual int IdxRow
        {
            get => _idxRow;
            set => _idxRow = value;
        }

        public virtual int IdxColumn
        {
            get => _idxColumn;
            set => _idxColumn = value;
        }
    }
}
