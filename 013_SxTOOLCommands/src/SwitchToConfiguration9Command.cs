/*
 * Switches to configuration 9 through MainViewHelper.SwitchToConfigurationIndex, enabled by the
 * view model's ExecuteSwitchToConfiguration9Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration9Command : MainViewCommand
    {
        public SwitchToConfiguration9Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration9Command;
            }
        }

        /// <summary>
        /// A hand-written copy of the flag name used above, which must stay identical to that
        /// property name.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration9Command";
            }
        }
        public override void Execute(object parameter)
        {
            MainViewHelper.SwitchToConfigurationIndex(9);
        }
    }
}
