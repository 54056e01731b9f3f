/*
 * Executing this command calls WizardHelper.AddFunctionModbusOutputBridge001 at the location last
 * selected in the shared ContextHelper. The command parameter is not read.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class ChillerFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public ChillerFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionModbusOutputBridge001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
