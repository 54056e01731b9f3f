/*
 * Runs WizardHelper.AddFunctionAnalogueOutput001 at the location last selected in the shared
 * ContextHelper. The command parameter is not used, so any binding parameter is accepted.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class AnalogueOutputFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public AnalogueOutputFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionAnalogueOutput001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
