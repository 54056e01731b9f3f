/*
 * Runs the driver export task as a modal dialog from the main view, ignoring the command
 * parameter.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;

namespace SxTOOL.Commands
{
    internal class ExportDriverCommand : MainViewExecuteGenericCommand
    {
        public ExportDriverCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            TasksFactory.ExportDriver().ShowDialog();
        }
    }
}
