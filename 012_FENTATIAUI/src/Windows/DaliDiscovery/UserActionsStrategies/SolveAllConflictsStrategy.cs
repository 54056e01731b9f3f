/*
 * Clears every short address on a DALI controller and rebuilds the device table. If exactly one
 * discovered device is active, its address is deleted first. OnExecute then deletes the selected
 * address again, resets short addresses on all ballasts, scans, discovers random addresses,
 * selects next and reads the full RAM output table. Every step after the first stops the run if
 * CurrentAction has become null. The advanced notification handler signals SyncWait only when an
 * action terminates with no DALI error code, and parses the table reply into the ViewModel.
 */
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Strategy for clearing and rediscovering all short addresses on the controller.
    /// </summary>
    internal class SolveAllConflictsStrategy : StrategyBase
    {
        #region overrides ...

        protected override void OnExecute()
        {
            IBaseCommand remoteCommand;

            // SingleOrDefault is null when no device is active and throws
            // InvalidOperationException when more than one is active, so this branch runs only
            // when exactly one is.
            if (ViewModel.DiscoveredDevices.SingleOrDefault(d => d.IsActive) != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.SelectedRnd_DeleteAddress);
                // This first delete passes 200 as the extra send argument; the unconditional
                // delete that follows uses the default send.
                SendCommandSync(remoteCommand, 200);
            }

            if (CurrentAction == null)
                return;

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.SelectedRnd_DeleteAddress);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            // Resets the short addresses of the ballasts through a dedicated factory command, not
            // an advanced setup action; the extra argument 500 is used only on this send.
            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteResetShortAddressesBallast(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress);
            SendCommandSync(remoteCommand, 500);

            if (CurrentAction == null)
                return;

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.ShortAddresses_Scan);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.RndAddress_Discovery);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.RndAddress_SelectNext);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            // The final read refreshes the device table, and its reply is parsed by
            // ReadRamOutByteArray in the handler.
            IBaseCommand c = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
            SendCommandSync(c);
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Stricter than the other strategies: a terminated action that reports any DALI error
            // code other than None is ignored and does not signal SyncWait.
            if (notifyDali.DaliErrorCode == Notify_ExecuteDaliAction.DaliErrorCodes.None && notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
            {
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
