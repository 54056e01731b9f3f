/*
 * Handles the main window's loaded event by passing a DockLayoutManager parameter to the view
 * model's SetupLayout; any other parameter, including null, is ignored.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Docking;

namespace SxTOOL.Commands
{
    public class MainWindowLoaded : MainViewCommand
    {
        public MainWindowLoaded(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            if (parameter is DockLayoutManager)
            {
                var layoutManager = parameter as DockLayoutManager;
                this.MainViewViewModel.SetupLayout(layoutManager);
            }
        }
    }
}
