/*
 * Runs the EDE file creation task as a modal dialog from the main view. Its availability comes
 * from MainViewExecuteGenericCommand.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;

namespace SxTOOL.Commands
{
    internal class CreateEdeFileCommand : MainViewExecuteGenericCommand
    {
        public CreateEdeFileCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            TasksFactory.CreateEdeFile().ShowDialog();
        }
    }
}
