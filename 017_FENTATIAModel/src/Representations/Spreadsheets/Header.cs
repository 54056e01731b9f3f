/*
 * Common base for the row and column header cell types.
 */
namespace FENTATIA.Model.Representations.Spreadsheets
{
    public abstract class Header: Cell
    {
    }
}
