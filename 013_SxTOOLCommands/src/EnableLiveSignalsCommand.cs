/*
 * Switches live data on for the current installation and asks the communication manager to start
 * live updates. The EnableSimpleLive setting of the current sub-project decides whether only the
 * elements in the current context are covered or all functions are.
 */
using System.Linq;
using FENTATIA.IO;

namespace SxTOOL.Commands
{
    internal class EnableLiveSignalsCommand : MainViewCommand
    {
        public EnableLiveSignalsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteEnableLiveSignalsCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteEnableLiveSignalsCommand);


        public override void Execute(object parameter)
        {
            // The flag is set before any command is sent, in both branches.
            CurrInstallation.IsLiveDataEnabled = true;
            if (ConfigurationModel.CurrentSubProjectSettings.EnableSimpleLive.Value)
            {
                // Only the UIds of the elements in the current context are collected; an empty
                // context gives an empty list.
                System.Collections.Generic.IList<int> ids = Context.ElementsInContext.Select(e => e.UId).ToList();
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsAdd(ids));
            }
            else
            {
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsAddAll());
            }
        }
    }
}
