/*
 * Switches the application to configuration 7 through MainViewHelper.SwitchToConfigurationIndex,
 * enabled by the ExecuteSwitchToConfiguration7Command flag.
 */
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class SwitchToConfiguration7Command : MainViewCommand
    {
        public SwitchToConfiguration7Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSwitchToConfiguration7Command;
            }
        }
        /// <summary>
        /// The string must match the property read by MainViewProperty character for character,
        /// because the compiler does not check it.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSwitchToConfiguration7Command";
            }
        }
        public override void Execute(object parameter)
        {
            MainViewHelper.SwitchToConfigurationIndex(7);
        }
    }
}
