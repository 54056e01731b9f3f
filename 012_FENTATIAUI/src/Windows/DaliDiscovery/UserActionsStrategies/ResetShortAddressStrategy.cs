/*
 * Resets the short address of the device currently selected by random address, then rebuilds the
 * controller's view of the bus. A fixed chain of advanced setup commands is sent one at a time
 * through SendCommandSync: delete the selected device's address, resolve conflicts for the
 * ResetShortAddress action's ShortAddress, scan short addresses, run random-address discovery,
 * select next, and finally read the full RAM output table. The advanced notification handler
 * parses that table into the ViewModel and signals SyncWait only once an action has terminated.
 */
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Strategy for ResetShortAddress actions; CurrentAction is cast directly to ResetShortAddress
    /// for the conflict step.
    /// </summary>
    internal class ResetShortAddressStrategy : StrategyBase
    {
        #region overrides ...

        protected override void OnExecute()
        {
            IBaseCommand remoteCommand;

            // CurrentAction is checked again before every step because it may become null while
            // earlier commands are in flight; a null action skips that step, but the later steps
            // are still checked one by one.
            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.SelectedRnd_DeleteAddress);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                // Passes the action's ShortAddress to the conflict solver; the extra argument 500
                // is given only to this send.
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.ShortAddress_SolveConflicts,
                                                                                                ((ResetShortAddress)CurrentAction).ShortAddress);
                SendCommandSync(remoteCommand, 500);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.ShortAddresses_Scan);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.RndAddress_Discovery);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.RndAddress_SelectNext);
                SendCommandSync(remoteCommand);
            }

            if (CurrentAction != null)
            {
                // The last read refreshes the whole table, and its reply is parsed by
                // ReadRamOutByteArray in the handler.
                remoteCommand = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                SendCommandSync(remoteCommand);
            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Non-terminated notifications are ignored entirely, so SyncWait is not signalled for
            // them.
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
            {
                // Only the RAM output table reply is parsed; other terminated actions just release
                // the wait.
                if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)
                    ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);

                SyncWait.Set();
            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            // Plain action notifications signal SyncWait unconditionally.
            SyncWait.Set();
        }

        #endregion
    }
}
