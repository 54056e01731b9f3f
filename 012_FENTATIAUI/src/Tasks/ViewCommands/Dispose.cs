/*
 * View command with no data; the controllers send it when a task stops.
 */
namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class Dispose : BaseTaskViewCommand
    {
        public Dispose()
        {
        }
    }
}
