/*
 * Runs WizardHelper.AddGroupLightCommand001 for Context.LastSelectedLocation while the ExecuteFx
 * flag allows it.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class GroupLightCommand : MainViewExecuteFxCommand
    {
        public GroupLightCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddGroupLightCommand001(Context.LastSelectedLocation);
        }
    }
}
