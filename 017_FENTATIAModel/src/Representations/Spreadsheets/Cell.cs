/*
 * Spreadsheet cell whose identity is a number drawn from a static counter, so the first cell gets
 * 0, the next 1, and so on. Each cell owns a CellPosition tied to itself, and Equals, GetHashCode
 * and == all compare only UId, so two cells at the same position differ unless their UId matches.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public class Cell
    {
        private static int _instanceUidNumber = 0;
        private readonly Position _position;
        public Cell()
        {
            UId = _instanceUidNumber++;
            _position = new CellPosition(this);
        }
        public int UId { get; set; }
        public Position CurrentPosition => _position;
        public string DisplayContent { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            Cell b = obj as Cell;
            if ((object)b == null)
                return false;

            return UId == b.UId;
        }

        public override int GetHashCode()
        {
            // Equal UIds give equal hashes, e.g. UId 3 gives 30.
            return UId.GetHashCode() * 10;
        }

        public static bool operator ==(Cell obj1, Cell obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.UId == obj2.UId;
        }

        public static bool operator !=(Cell obj1, Cell obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
