/*
 * Holds one variable plotted by a trend, referenced by driver, trend and group ids, with a
 * field-by-field copy and comparison.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class DriverTrendVariables
  {
    public long IdDriver { get; set; }
    public int IdDrvTrend { get; set; }
    public int IdDrvGroup { get; set; }
    public string Name { get; set; }
    public int Type { get; set; }
    public string Color { get; set; }
    #region ++++++++++++++++++++ PUBLIC METHODS ++++++++++++++++++++
    /// <summary>
    /// The copy keeps every id, and DriverTrend.GetCopy then overwrites the driver and trend ids.
    /// </summary>
    public DriverTrendVariables GetCopy()
    {
      return new DriverTrendVariables
      {
        IdDriver = this.IdDriver,
        IdDrvTrend = this.IdDrvTrend,
        IdDrvGroup = this.IdDrvGroup,
        Name = this.Name,
        Type = this.Type,
        Color = this.Color
      };
    }
    /// <summary>
    /// Compares all six fields, with strings compared by value. cmp must not be null, because its
    /// fields are read without a check.
    /// </summary>
    public bool IsEqualTo(DriverTrendVariables cmp)
    {
      if (this.IdDriver != cmp.IdDriver ||
          this.IdDrvTrend != cmp.IdDrvTrend ||
          this.IdDrvGroup != cmp.IdDrvGroup ||
          this.Name != cmp.Name ||
          this.Type != cmp.Type ||
          this.Color != cmp.Color)
      {
        return false;
      }
      return true;
    }
    #endregion
  }
}
