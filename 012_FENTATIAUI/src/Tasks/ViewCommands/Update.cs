/*
 * View command naming the model activity whose row should be refreshed.
 */
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.ViewCommands
{
    public class Update : BaseTaskViewCommand
    {
        public BaseActivity ActivityToUpdate { get; set; }
    }
}
