/*
 * Starts an advanced DALI setup session by bringing the controller's short-address and
 * random-address state up to date. Unless the action is disposing or disposed, OnExecute
 * optionally deletes the address of the single active device. It then scans short addresses,
 * discovers random addresses, finds conflicts, selects next and reads the full RAM output table.
 * Each command is sent with SendCommandSync. The advanced notification handler parses the table
 * reply into the ViewModel and signals SyncWait once an action terminates.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    internal class StartAdvancedSetupStrategy : StrategyBase
    {
        #region overrides ...

        protected override void OnExecute()
        {
            // Nothing is sent once the action is being or has been disposed.
            if (CurrentState == ActionStates.Disposing || CurrentState == ActionStates.Disposed)
                return;

            // the action may be disposed while commands run, so keep the addresses locally
            string moduleSin = CurrentAction.ModuleSin;
            string subnetSin = CurrentAction.SubnetSinAddress;

            IBaseCommand remoteCommand;

            // Runs only when exactly one device is active; with none SingleOrDefault is null, and
            // with more than one it throws.
            if (ViewModel.DiscoveredDevices.SingleOrDefault(d => d.IsActive) != null)
            {
                remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(moduleSin, subnetSin, DaliActionsAdvanced.SelectedRnd_DeleteAddress);
                SendCommandSync(remoteCommand, 200);
            }

            // Because the addresses are held in locals, the remaining steps run without
            // re-checking CurrentAction.
            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(moduleSin, subnetSin, DaliActionsAdvanced.ShortAddresses_Scan);
            SendCommandSync(remoteCommand);

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(moduleSin, subnetSin, DaliActionsAdvanced.RndAddress_Discovery);
            SendCommandSync(remoteCommand);

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(moduleSin, subnetSin, DaliActionsAdvanced.ShortAddresses_FindConflicts);
            SendCommandSync(remoteCommand);

            remoteCommand = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(moduleSin, subnetSin, DaliActionsAdvanced.RndAddress_SelectNext);
            // Select-next is the only step here given the extra argument 500.
            SendCommandSync(remoteCommand, 500);

            remoteCommand = GetReadAllRamOutTableCommand(moduleSin, subnetSin);
            SendCommandSync(remoteCommand);
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Non-terminated notifications neither parse data nor signal SyncWait.
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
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
