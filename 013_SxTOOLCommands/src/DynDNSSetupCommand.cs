/*
 * Launches the dynamic DNS setup wizard, enabled by the view model's ExecuteDynDNSSetupCommand
 * flag.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class DynDNSSetupCommand : MainViewCommand
    {
        public DynDNSSetupCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteDynDNSSetupCommand;
            }
        }
        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteDynDNSSetupCommand";
            }
        }

        public override void Execute(object parameter)
        {
            // Passes null rather than a location, unlike the function wizards, which take
            // Context.LastSelectedLocation.
            WizardHelper.SetDynDns(null);
        }
    }
}
