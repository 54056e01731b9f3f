/*
 * Opens the diagnostic manager window modally, enabled through the view model's
 * ExecuteDiagnosticCommand flag.
 */
using System;
using FENTATIA.UI.Windows.DiagnosticManager;

namespace SxTOOL.Commands
{
    internal class DiagnosticCommand : MainViewCommand
    {
        public DiagnosticCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteDiagnosticCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteDiagnosticCommand); }
        }

        /// <summary>
        /// Each call creates a fresh window, and the command parameter is ignored.
        /// </summary>
        public override void Execute(Object parameter)
        {
            var window = new DiagnosticManagerWindow();
            window.ShowDialog();
        }
    }
}
