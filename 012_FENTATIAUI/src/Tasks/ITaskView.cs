/*
 * Contract for a view that takes a controller, executes task commands and exposes a name.
 */
namespace FENTATIA.UI.Tasks
{
    public interface ITaskView
    {
        void Execute(BaseTaskViewCommand commandToExecute);

        void SetController(BaseTaskController ctrl);

        string ViewName { get; }
    }
}
