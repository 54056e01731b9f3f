/*
 * Runs WizardHelper.AddFunctionRemoteModbusVariable001 at the location last selected in the shared
 * ContextHelper. The command parameter is not read.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class RemoteModbusVariableFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public RemoteModbusVariableFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionRemoteModbusVariable001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
