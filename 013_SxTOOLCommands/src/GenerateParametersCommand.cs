/*
 * Asks the ParameterManager singleton to refresh parameter ids. No dialog or confirmation is
 * shown, and the command parameter is unused.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;

namespace SxTOOL.Commands
{
    internal class GenerateParametersCommand : MainViewExecuteGenericCommand
    {
        public GenerateParametersCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        public override void Execute(object parameter)
        {
            ParameterManager.GetInstance().RefreshParametersId();
        }
    }
}
