/*
 * Resolves a short-address conflict on a DALI controller and then hands out free short addresses
 * to the devices that were reset. OnExecute first sends a chain of advanced setup commands: delete
 * the selected address, solve conflicts for ShortAddressInConflict, scan, discover and select
 * next. It then reads the RAM output table with _waitForRndIndexData set, so the handler stores
 * the parsed devices in ItemsResetted. OnExecute gives each of those devices the lowest address
 * from 0 to 64 not yet in AddressNotInConflict. It finishes with a rescan, discovery, conflict
 * search and select-next, then a full-table read that updates the ViewModel. Each step stops the
 * whole run if CurrentAction has become null.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System.Collections.Generic;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Strategy for ResolveShortAddress actions; the list of taken addresses lives on the action
    /// and is extended here.
    /// </summary>
    internal class ResolveShortAddressConflitStrategy : StrategyBase
    {
        #region private vars ...

        /// <summary>
        /// When true, the handler parses a RAM output table reply into ItemsResetted; when false,
        /// into the ViewModel.
        /// </summary>
        private bool _waitForRndIndexData;

        #endregion

        #region private properties ...

        /// <summary>
        /// Null when CurrentAction is not a ResolveShortAddress, because of the "as" cast.
        /// </summary>
        private ResolveShortAddress ResolveShortAddress => CurrentAction as ResolveShortAddress;

        #endregion

        #region Overrides ...

        protected override void OnExecute()
        {
            // Unlike the reset strategy, a null CurrentAction at any checkpoint ends OnExecute
            // instead of skipping one step.
            if (CurrentAction == null)
                return;

            IBaseCommand remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                         CurrentAction.SubnetSinAddress,
                                                                                                         DaliActionsAdvanced.SelectedRnd_DeleteAddress);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            // Asks the controller to solve conflicts for the address given by the action; the
            // extra argument 500 is used only on this send.
            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.ShortAddress_SolveConflicts,
                                                                                            ResolveShortAddress.ShortAddressInConflict);
            SendCommandSync(remoteCommand, 500);

            if (CurrentAction == null)
                return;

            IBaseCommand c = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                             CurrentAction.SubnetSinAddress,
                                                                                             DaliActionsAdvanced.ShortAddresses_Scan);
            SendCommandSync(c);

            if (CurrentAction == null)
                return;

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                            CurrentAction.SubnetSinAddress,
                                                                                            DaliActionsAdvanced.RndAddress_Discovery);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            IBaseCommand d = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                             CurrentAction.SubnetSinAddress,
                                                                                             DaliActionsAdvanced.RndAddress_SelectNext);
            SendCommandSync(d);

            if (CurrentAction == null)
                return;

            // Set before the read so its reply fills ItemsResetted; it stays true through the
            // assignment loop and is cleared only afterwards, so any ReadRamOutputTable reply
            // before that point is parsed as reset devices.
            _waitForRndIndexData = true;

            remoteCommand = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
            SendCommandSync(remoteCommand);

            if (CurrentAction == null)
                return;

            // If no reply filled ItemsResetted, the assignment loop and the final rescan and table
            // read are skipped.
            if (ItemsResetted != null)
            {
                int count = 0;

                // Each device gets at most one address: the inner loop stops at the first free
                // one.
                foreach (DiscoveredDeviceItem di in ItemsResetted)
                {
                    // Tries addresses 0 through 64 inclusive (65 values); if every one is already
                    // in AddressNotInConflict, the device gets no store command.
                    for (int address = 0; address <= 64; address++)
                    {
                        // Example: with AddressNotInConflict holding 0, 1 and 3, the first device
                        // gets 2, which is then added, so the second device gets 4.
                        if (!ResolveShortAddress.AddressNotInConflict.Contains(address))
                        {
                            count++;

                            // Stores the chosen address in the currently selected device, then
                            // selects the next one, so the next loop pass addresses a different
                            // device.
                            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                            CurrentAction.SubnetSinAddress,
                                                                                                            DaliActionsAdvanced.SelectedRnd_StoreAddress,
                                                                                                            address);
                            SendCommandSync(remoteCommand, 300);

                            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                            CurrentAction.SubnetSinAddress,
                                                                                                            DaliActionsAdvanced.RndAddress_SelectNext);
                            SendCommandSync(remoteCommand, 300);

                            // Recording the address on the action keeps later devices in this run,
                            // and later runs with the same action, from reusing it.
                            ResolveShortAddress.AddressNotInConflict.Add(address);
                            break;
                        }
                    }
                }

                // Cleared so the final table read is parsed into the ViewModel by
                // ReadRamOutByteArray.
                _waitForRndIndexData = false;

                // After assignment, rescans short addresses, rediscovers random addresses, looks
                // for remaining conflicts and selects next, in that order, before the final read.
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.ShortAddresses_Scan);
                SendCommandSync(remoteCommand);

                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.RndAddress_Discovery);
                SendCommandSync(remoteCommand);

                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.ShortAddresses_FindConflicts);
                SendCommandSync(remoteCommand);

                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                CurrentAction.SubnetSinAddress,
                                                                                                DaliActionsAdvanced.RndAddress_SelectNext);
                SendCommandSync(remoteCommand, 500);

                remoteCommand = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                SendCommandSync(remoteCommand);
            }
        }

        /// <summary>
        /// Filled by the handler from the index-data read and kept on the strategy between calls;
        /// each such reply replaces it.
        /// </summary>
        IList<DiscoveredDeviceItem> ItemsResetted { get; set; }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Only terminated notifications are handled; others do not signal SyncWait.
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
            {
                if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)

                {
                    // Chooses the parser by the flag OnExecute set before sending the read.
                    if (_waitForRndIndexData)

                        ItemsResetted = ReadCurrentRnd(notifyDali.ReplyBytes);
                    else
                        ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);
                }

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
