/*
 * Opens the command debug window without blocking, and it is enabled whenever a view model exists
 * and no configuration is loading.
 */
using System;
using System.Windows;
using FENTATIA.UI.Windows.Debug;

namespace SxTOOL.Commands
{
    internal class DebugWindowCommand : MainViewCommand
    {
        public DebugWindowCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            CommandDebugWindow window = new CommandDebugWindow();
            window.Show();
        }
    }
}
