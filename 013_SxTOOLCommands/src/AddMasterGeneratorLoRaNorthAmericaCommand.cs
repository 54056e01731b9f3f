/*
 * Runs WizardHelper.AddModuleSubMasterGeneratorLoRaNorthAmerica for Context.LastSelectedLocation
 * when invoked, and is enabled only while the view model's ExecuteAddMasterGeneratorLoraCommand
 * flag is true.
 */
using SxTOOL.Commands;
using FENTATIA.UI.Wizards;
using FENTATIA.Model.Controller;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorLoRaNorthAmericaCommand : MainViewCommand
    {
        public AddMasterGeneratorLoRaNorthAmericaCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return MainViewViewModel.ExecuteAddMasterGeneratorLoraCommand; }
        }

        /// <summary>
        /// This is the same flag that AddMasterGeneratorLoraCommand reports, so both commands are
        /// re-checked together whenever the view model raises a change for it.
        /// </summary>
        protected override string MainViewPropertyName
        {
            get { return nameof(MainViewViewModel.ExecuteAddMasterGeneratorLoraCommand); }
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorLoRaNorthAmerica(Context.LastSelectedLocation);
        }
    }
}
