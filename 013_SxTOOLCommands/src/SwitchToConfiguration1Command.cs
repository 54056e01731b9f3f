/*
 * Switches to configuration 1 through MainViewHelper.SwitchToConfigurationIndex, available while
 * the main view model's ExecuteSwitchToConfiguration1Command flag is true.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration1Command : MainViewCommand
    {
        public SwitchToConfiguration1Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration1Command;
            }
        }
        /// <summary>
        /// A plain string naming the flag read above. It must match that property name exactly,
        /// which the compiler does not check.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration1Command";
            }
        }
        public override void Execute(object parameter)
        {
            MainViewHelper.SwitchToConfigurationIndex(1);
        }
    }
}
