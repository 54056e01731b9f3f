/*
 * Row kinds without GroupControl, so Variable is three here, while it is four in RowEnum.
 */
namespace FENTATIA.UI.Windows.ModuleUpdate
{
    public enum RowType
    {
        Driver,
        Device,
        Group,
        Variable
    }
}
