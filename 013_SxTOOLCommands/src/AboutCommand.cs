/*
 * Shows the about window modally; with no availability override, it can run whenever a view model
 * exists and no configuration is loading.
 */
using SxTOOL.Commands;
using System;
using System.Windows;
using FENTATIA.UI.Windows.About;

namespace SxTOOL.Commands
{
    internal class AboutCommand : MainViewCommand
    {
        public AboutCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            AboutWindow window = new AboutWindow();
            window.ShowDialog();
        }
    }
}
