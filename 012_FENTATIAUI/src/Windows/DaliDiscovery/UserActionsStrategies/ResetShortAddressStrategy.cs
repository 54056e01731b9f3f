using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Clears one short address and restarts the search. The steps are: delete the selection, reset
    /// the address, initialize, randomize, mark the highest device, then re-read the table.
    /// </summary>
    internal class ResetShortAddressStrategy : StrategyBase
    {
        #region overrides ...

        protected override void OnExecute()
        {
            IBaseCommand remoteCommand;

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.DeleteSelectedDevice);
                SendCommandSync(remoteCommand);
            }

            // Allows 500 for the reset to finish before initialization starts.
            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.ResetShortAddress,
                                                                                                ((ResetShortAddress)CurrentAction).ShortAddress);
                SendCommandSync(remoteCommand, 500);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.InitializeDali);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.RandomizeSearchAddress);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.SetTransientBitForHighestRndIndex);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                remoteCommand = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                SendCommandSync(remoteCommand);
            }
        }

        /// <summary>
        /// Unlike the plain-action handler, a setup reply that is not complete never releases the
        /// wait.
        /// </summary>
        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.DaliSetupComplete)
            {
                if (notifyDali.Action == DaliActionsAdvanced.ReadAtOffset)
                    ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);

                SyncWait.Set();
            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            SyncWait.Set();
        }

        #endregion
    }
}
