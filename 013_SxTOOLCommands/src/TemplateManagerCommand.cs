/*
 * Opens the template manager window modally from the main view. Execute blocks until the window is
 * closed and ignores the command parameter.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.TemplateManager;

namespace SxTOOL.Commands
{
    internal class TemplateManagerCommand : MainViewExecuteGenericCommand
    {
        public TemplateManagerCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            TemplateManagerWindow window = new TemplateManagerWindow();
            window.ShowDialog();
        }
    }
}
