/*
 * Starts the AddModuleSubMasterGeneratorSimpleDupline wizard for the location last selected in the
 * context. AddModuleCommand reaches this same wizard when part number "SH2DUG24" is chosen in its
 * dialog.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorSimpleDuplineCommand : MainViewCommand
    {
        public AddMasterGeneratorSimpleDuplineCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddMasterGeneratorSimpleDuplineCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddMasterGeneratorSimpleDuplineCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorSimpleDupline(Context.LastSelectedLocation);
        }
    }
}
