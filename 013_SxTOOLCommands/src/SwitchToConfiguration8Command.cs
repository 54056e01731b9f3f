/*
 * Switches to configuration 8 through MainViewHelper, available while the main view model's
 * ExecuteSwitchToConfiguration8Command flag is true.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration8Command : MainViewCommand
    {
        public SwitchToConfiguration8Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }
        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration8Command;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration8Command";
            }
        }
        public override void Execute(object parameter)
        {
            // Always passes 8; the sibling switch commands differ only in this literal and in the
            // flag they read.
            MainViewHelper.SwitchToConfigurationIndex(8);
        }
    }
}
