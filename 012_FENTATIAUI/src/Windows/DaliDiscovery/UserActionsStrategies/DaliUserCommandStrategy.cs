/*
 * Turns the command name of a DaliUserCommand into an advanced DALI set-up command, sends it, and
 * handles the controller's notifications. OnExecute chooses and sends the command. Both
 * OnManageControllerData overloads set SyncWait, and only a finished RAM output table read first
 * fills the view model from the reply bytes.
 */
using System.Collections.Generic;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Sends the one advanced set-up command that the command tab of the set-up window names; a reading of the RAM
    /// output table refreshes the device lists. A name not listed sends nothing.
    /// </summary>
    internal class DaliUserCommandStrategy : StrategyBase
    {
        /// <summary>
        /// The keys use the default string comparer, so lookups are ordinal and case-sensitive:
        /// "scanShortAddresses" finds nothing.
        /// </summary>
        private static readonly Dictionary<string, DaliActionsAdvanced> Commands = new Dictionary<string, DaliActionsAdvanced>
        {
            { "ScanShortAddresses", DaliActionsAdvanced.ShortAddresses_Scan },
            { "FindConflicts", DaliActionsAdvanced.ShortAddresses_FindConflicts },
            { "ScanRandomAddress", DaliActionsAdvanced.RndAddress_Discovery },
            { "RandomAddressSelectNext", DaliActionsAdvanced.RndAddress_SelectNext },
            { "RandomAddressDeleteCurrentShort", DaliActionsAdvanced.SelectedRnd_DeleteAddress },
            { "ReadRamOutput", DaliActionsAdvanced.ReadRamOutputTable }
        };

        protected override void OnExecute()
        {
            // The null check comes before TryGetValue because a Dictionary throws on a null key. A
            // wrong action type, a null name or an unknown name all return without sending
            // anything.
            if (!(CurrentAction is DaliUserCommand action) || action.Command == null || !Commands.TryGetValue(action.Command, out var daliAction))
                return;

            // Only the RAM output table read is built by GetReadAllRamOutTableCommand. Every other
            // mapped action goes through the generic advanced set-up command.
            var cmd = daliAction == DaliActionsAdvanced.ReadRamOutputTable
                ? GetReadAllRamOutTableCommand(action.ModuleSin, action.SubnetSinAddress)
                : CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(action.ModuleSin, action.SubnetSinAddress, daliAction);
            SendCommandSync(cmd);
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Any state other than Terminated returns without setting SyncWait, so intermediate
            // progress notifications do not release the sender.
            if (notifyDali.DaliSetupState != Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
                return;

            if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)
                ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);

            // SyncWait is set after the reply bytes have been read, so the view model already
            // holds the new table by the time it is signalled.
            SyncWait.Set();
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            // A plain DALI action notification sets SyncWait at once, whatever it reports.
            SyncWait.Set();
        }
    }
}
