/*
 * Switches the application to configuration 10 through MainViewHelper, enabled by the view model's
 * ExecuteSwitchToConfiguration10Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration10Command : MainViewCommand
    {
        public SwitchToConfiguration10Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration10Command;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration10Command";
            }
        }
        public override void Execute(object parameter)
        {
            // The index is a fixed literal. The ten switch commands differ only in this number and
            // in the flag they read.
            MainViewHelper.SwitchToConfigurationIndex(10);
        }
    }
}
