/*
 * Runs the analogue PID wizard step through WizardHelper.AddFunctionAnaloguePid001 at the location
 * last selected in the shared ContextHelper. The command parameter is ignored.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class AnalogPidFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public AnalogPidFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionAnaloguePid001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
