/*
 * Runs WizardHelper.AddTwinAnalogueOutput001 at the location last selected in the shared
 * ContextHelper. The command parameter is ignored.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class TwinAnalogueOutputFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public TwinAnalogueOutputFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddTwinAnalogueOutput001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
