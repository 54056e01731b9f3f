/*
 * Row kinds in the driver editor, with Driver at zero and Variable at four.
 */
namespace FENTATIA.UI.ModuleManager.DriverEditor
{
    public enum RowEnum
    {
        Driver,
        Device,
        Group,
        GroupControl,
        Variable
    }
}
