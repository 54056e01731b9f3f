/*
 * Switches to configuration 6 through MainViewHelper, enabled by the main view model's
 * ExecuteSwitchToConfiguration6Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration6Command : MainViewCommand
    {
        public SwitchToConfiguration6Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration6Command;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration6Command";
            }
        }
        public override void Execute(object parameter)
        {
            // The index is fixed at 6, and the command parameter is ignored; the helper does the
            // actual switch.
            MainViewHelper.SwitchToConfigurationIndex(6);
        }
    }
}
