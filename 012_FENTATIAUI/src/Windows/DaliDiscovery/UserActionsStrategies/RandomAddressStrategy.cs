/*
 * Drives a DALI controller through the random-address operations of a discovery session, picking
 * one sequence of remote commands from the RandomAddress action's Command value. Each command is
 * built by CommunicationManagerFactory for the action's ModuleSin and SubnetSinAddress and sent
 * with SendCommandSync, one after another. Replies come back through the OnManageControllerData
 * overloads, which signal SyncWait. Table reads are parsed into the ViewModel by one of two
 * readers, and _waitForRndIndexData, set by OnExecute around a read, decides which one. Selecting
 * the next random address reads the current random index; storing a short address refreshes the
 * full RAM output table.
 */
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Strategy for RandomAddress actions; the base class supplies CurrentAction, ViewModel,
    /// SyncWait and the send and table-parsing helpers used below.
    /// </summary>
    internal class RandomAddressStrategy : StrategyBase
    {
        /// <summary>
        /// Because it uses "as", this is null when CurrentAction is null or is not a RandomAddress.
        /// </summary>
        private RandomAddress CastedAction => CurrentAction as RandomAddress;
        /// <summary>
        /// Read by the advanced notification handler: true sends a ReadRamOutputTable reply to
        /// ReadCurrentRnd, false sends it to ReadRamOutByteArray.
        /// </summary>
        private bool _waitForRndIndexData;

        #region overrides ...

        protected override void OnExecute()
        {
            IBaseCommand remoteCommand = null;

            // Each case re-checks CurrentAction before building a command, since every command
            // needs its ModuleSin and SubnetSinAddress.
            switch (CastedAction.Command)
            {
                // Moves the selection to the next random address, then reads back the current
                // random index so the view can show which device is now selected.
                case RandomAddress.Commands.SelectNext:

                    if (CurrentAction != null)
                    {
                        remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                        CurrentAction.SubnetSinAddress,
                                                                                                        DaliActionsAdvanced.RndAddress_SelectNext);
                        SendCommandSync(remoteCommand);
                    }

                    // Set before the read is sent and cleared after it, so only the reply to this
                    // read is parsed as current-index data and later table reads go to the
                    // full-table parser.
                    _waitForRndIndexData = true;

                    if (CurrentAction != null)
                    {
                        IBaseCommand c = GetReadCurRndIdxRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                        SendCommandSync(c);
                    }

                    _waitForRndIndexData = false;

                    break;

                // Turn on, turn off and delete each send a single advanced setup command that acts
                // on the device currently selected by random address.
                case RandomAddress.Commands.SelectedTurnOn:
                    if (CurrentAction == null)
                        break;

                    remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                    CurrentAction.SubnetSinAddress,
                                                                                                    DaliActionsAdvanced.SelectedRnd_TurnOn);
                    SendCommandSync(remoteCommand);

                    break;
                case RandomAddress.Commands.SelectedTurnOff:
                    if (CurrentAction == null)
                        break;

                    remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                    CurrentAction.SubnetSinAddress,
                                                                                                    DaliActionsAdvanced.SelectedRnd_TurnOff);
                    SendCommandSync(remoteCommand);

                    break;
                case RandomAddress.Commands.SelectedDelete:
                    if (CurrentAction == null)
                        break;

                    remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                    CurrentAction.SubnetSinAddress,
                                                                                                    DaliActionsAdvanced.SelectedRnd_DeleteAddress);
                    SendCommandSync(remoteCommand);

                    break;
                // Stores CastedAction.ShortAddress into the selected device, then runs discovery,
                // conflict search and select-next in that order before reading the whole table.
                case RandomAddress.Commands.SelectedStoreInShortAddress:
                    {
                        if (CurrentAction != null)
                        {
                            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin,
                                                                                                            CurrentAction.SubnetSinAddress,
                                                                                                            DaliActionsAdvanced.SelectedRnd_StoreAddress,
                                                                                                            CastedAction.ShortAddress);
                            SendCommandSync(remoteCommand, 300);
                        }

                        if (CurrentAction != null)
                        {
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
                            SendCommandSync(remoteCommand);
                        }

                        // Cleared so the full-table reply below is parsed by ReadRamOutByteArray
                        // and not as a current-index reply.
                        _waitForRndIndexData = false;

                        if (CurrentAction == null)
                            break;

                        IBaseCommand c = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                        SendCommandSync(c);
                        break;
                    }
                // Discovery sends no command in this strategy.
                case RandomAddress.Commands.Discovery:
                    break;
                default:
                    // Any Command value not handled above throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Handles advanced-action notifications for the commands sent by OnExecute.
        /// </summary>
        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Notifications that have not reached Terminated return without signalling SyncWait,
            // so only a finished action releases the wait.
            if (notifyDali.DaliSetupState != Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
                return;

            // Only a RAM output table reply carries data to parse; every other terminated action
            // just signals.
            if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)
            {
                if (_waitForRndIndexData)
                    ReadCurrentRnd(notifyDali.ReplyBytes, ViewModel);
                else
                    ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);
            }

            // Signalled for every terminated advanced action, including those with nothing to
            // parse.
            SyncWait.Set();
        }

        /// <summary>
        /// Plain DALI action notifications signal SyncWait without looking at their content.
        /// </summary>
        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            SyncWait.Set();
        }

        #endregion
    }
}
