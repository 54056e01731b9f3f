/*
 * Excel import progress: idle, reading, then building.
 */
namespace FENTATIA.Model.Excel
{
    public enum ExcelState
    {
        Idle,
        S01Reding,
        S02Building,
    }
}
