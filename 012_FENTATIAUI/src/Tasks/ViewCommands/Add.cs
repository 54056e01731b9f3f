/*
 * View command that carries the row view model to add.
 */
namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class Add : BaseTaskViewCommand
    {
        public BaseActivityViewModel ActivityItemViewToAdd { get; set; }
    }
}
