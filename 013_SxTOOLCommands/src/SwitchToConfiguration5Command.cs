/*
 * Switches to configuration 5 through MainViewHelper.SwitchToConfigurationIndex, available while
 * ExecuteSwitchToConfiguration5Command on the main view model is true.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration5Command : MainViewCommand
    {
        public SwitchToConfiguration5Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration5Command;
            }
        }
        /// <summary>
        /// A literal copy of the flag name read above; keep the two identical when either is
        /// renamed.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration5Command";
            }
        }
        public override void Execute(object parameter)
        {
            MainViewHelper.SwitchToConfigurationIndex(5);
        }
    }
}
