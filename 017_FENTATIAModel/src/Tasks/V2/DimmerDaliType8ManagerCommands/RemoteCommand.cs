/*
 * The empty common type for the command objects that StartParameters collects.
 */
namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
    public class RemoteCommand
    {
    }
}
