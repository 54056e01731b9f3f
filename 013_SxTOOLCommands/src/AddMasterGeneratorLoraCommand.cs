/*
 * Runs WizardHelper.AddModuleSubMasterGeneratorLoRa for Context.LastSelectedLocation, and is
 * enabled only while the view model's ExecuteAddMasterGeneratorLoraCommand flag is true.
 */
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorLoraCommand : MainViewCommand
    {
        public AddMasterGeneratorLoraCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty 
        {
            get { return MainViewViewModel.ExecuteAddMasterGeneratorLoraCommand; }
        }

        /// <summary>
        /// Returning the flag's name lets the base class raise CanExecuteChanged whenever the view
        /// model reports a change to it.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get { return nameof(MainViewViewModel.ExecuteAddMasterGeneratorLoraCommand); }
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorLoRa(Context.LastSelectedLocation);
        }
    }
}
