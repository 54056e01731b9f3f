/*
 * Switches the application to configuration 4 through MainViewHelper, enabled by the view model's
 * ExecuteSwitchToConfiguration4Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration4Command : MainViewCommand
    {
        public SwitchToConfiguration4Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration4Command;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration4Command";
            }
        }
        public override void Execute(object parameter)
        {
            // A literal 4 is passed; the other switch commands differ only in this index and in
            // the flag they read.
            MainViewHelper.SwitchToConfigurationIndex(4);
        }
    }
}
