/*
 * View command with no data; its type alone is the instruction.
 */
namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class Reset : BaseTaskViewCommand
    {
        public Reset()
        {
        }
    }
}
