/*
 * Runs WizardHelper.AddTwinAnalogueOutputGroup001 at the location last selected in the shared
 * ContextHelper. The command parameter is not used.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class TwinAnalogueOutputGroupFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public TwinAnalogueOutputGroupFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddTwinAnalogueOutputGroup001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
