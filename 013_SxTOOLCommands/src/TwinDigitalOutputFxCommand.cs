/*
 * Runs WizardHelper.AddTwinDigitalOutput001 at the location last selected in the shared
 * ContextHelper. The command parameter is not read.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class TwinDigitalOutputFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public TwinDigitalOutputFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddTwinDigitalOutput001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
