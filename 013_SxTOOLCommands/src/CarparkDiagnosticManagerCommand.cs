/*
 * Opens the car park diagnostic manager window, gated by the view model's
 * ExecuteCarparkDiagnosticManagerCommand flag.
 */
using System;
using System.Windows;
using FENTATIA.UI.Windows.CarParkDiagnosticManager;

namespace SxTOOL.Commands
{
    internal class CarparkDiagnosticManagerCommand : MainViewCommand
    {
        public CarparkDiagnosticManagerCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteCarparkDiagnosticManagerCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteCarparkDiagnosticManagerCommand); }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so the main window cannot be used until then
        /// and the command parameter is ignored.
        /// </summary>
        public override void Execute(Object parameter)
        {
            CarParkDiagnosticManagerWindow carParkDiagnosticManagerWindow = new CarParkDiagnosticManagerWindow();
            carParkDiagnosticManagerWindow.ShowDialog();
        }
    }
}
