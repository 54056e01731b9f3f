/*
 * Switches to configuration 2 through MainViewHelper, available while the view model's
 * ExecuteSwitchToConfiguration2Command flag is true.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration2Command : MainViewCommand
    {
        public SwitchToConfiguration2Command(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration2Command;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration2Command";
            }
        }
        public override void Execute(object parameter)
        {
            // The index passed is always 2, whatever the command parameter holds, which is never
            // read.
            MainViewHelper.SwitchToConfigurationIndex(2);
        }
    }
}
