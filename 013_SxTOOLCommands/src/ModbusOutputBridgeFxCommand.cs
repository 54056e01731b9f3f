/*
 * Runs WizardHelper.AddFunctionModbusOutputBridge001 at the location last selected in the shared
 * ContextHelper. The command parameter is ignored by Execute.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class ModbusOutputBridgeFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public ModbusOutputBridgeFxCommand(MainViewViewModel mainViewViewModel)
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
