/*
 * Switches to configuration 3 through MainViewHelper.SwitchToConfigurationIndex, enabled by the
 * main view model's ExecuteSwitchToConfiguration3Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration3Command : MainViewCommand
    {
        public SwitchToConfiguration3Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration3Command;
            }
        }
        /// <summary>
        /// The string has to name the flag read by MainViewProperty exactly; a mismatch goes
        /// unnoticed at compile time.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration3Command";
            }
        }
        public override void Execute(object parameter)
        {
            MainViewHelper.SwitchToConfigurationIndex(3);
        }
    }
}
