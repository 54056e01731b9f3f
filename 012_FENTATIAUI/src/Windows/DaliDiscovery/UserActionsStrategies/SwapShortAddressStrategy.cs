/*
 * Swaps two DALI short addresses through a blocking sequence of controller commands. If a
 * discovered device is active, its ballast is first turned off, followed by a 200 ms pause. Then
 * the swap of the left and right addresses is sent, followed by a 1300 ms pause, the ballast is
 * turned back on and a scan is requested. Finally the RamOut table is read to refresh the view
 * model. Each step rechecks CurrentAction, and it is skipped as soon as the state leaves Running.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Installation;
using System.Linq;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    internal class SwapShortAddressStrategy : StrategyBase
    {
        protected override void OnExecute()
        {
            // -- Hacer dark al convertidor para lectura, testeo y swap de direcciones cortas

            if (CurrentAction != null && ViewModel.DiscoveredDevices.SingleOrDefault(d => d.IsActive) != null)
            {
                // Runs only when one discovered device is marked active. SingleOrDefault throws if
                // more than one is marked.
                var cmd = CommunicationManagerFactory.GetCommand_DaliExecuteTurnOffBallast(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                SendCommandSync(cmd, 200);
            }

            // -- Swap de direcciones a través de comandos binarios

            // indicar posiciones a intercambiar
            if (CurrentAction != null)
            {
                var cmd3 = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress,
                    DaliActionsAdvanced.ShortAddresses_Swap, ((UserActions.SwapShortAddress)CurrentAction).LeftAddress, ((UserActions.SwapShortAddress)CurrentAction).RightAddress);

                // The 1300 ms pause starts only after the controller's Terminated reply to the
                // swap.
                SendCommandSync(cmd3, 1300);
            }

            // desactivar aislamiento del convertidor (para no tener ninguna dirección dark)
            if (CurrentAction != null)
            {
                var cmd4 = CommunicationManagerFactory.GetCommand_DaliExecuteTurnOnBallast(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);

                SendCommandSync(cmd4);
            }

            // Reset Isolation Status para restablecer la tabla de direciones a su estado definitivo
            if (CurrentAction != null)
            {
                // A scan is requested after the ballast is turned back on.
                var cmd4 = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress,
                    DaliActionsAdvanced.ShortAddresses_Scan);

                SendCommandSync(cmd4);
            }

            // Solicitud de la tabla de memoria
            if (CurrentAction != null)
            {

                var cmd = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);
                // The reply to this read is decoded in OnManageControllerData before the wait is
                // released.
                SendCommandSync(cmd);

            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Advanced replies in any other setup state keep SendCommandSync waiting until
            // Terminated arrives or the timeout passes.
            if (notifyDali.DaliErrorCode == Notify_ExecuteDaliAction.DaliErrorCodes.None
                 && notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
            {
                if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)
                {
                    // Only the table read updates the view model; the swap and scan replies simply
                    // release the wait.
                    ReadRamOutByteArray(notifyDali.ReplyBytes, ViewModel);
                }

                SyncWait.Set();
            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            // Any plain reply without an error, such as to turning the ballast off or on, releases
            // the wait.
            SyncWait.Set();
        }
    }
}
