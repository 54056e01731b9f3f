using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    internal class TestShortAddressStrategy : StrategyBase
    {
        protected override void OnExecute()
        {
            // Dismiss may already have cleared the action.
            if (this.CurrentAction == null)
            {
                return;
            }

            // Testear la dirección
            var cmd = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress,
                DaliActionsAdvanced.ShortAddress_Test, ((UserActions.TestShortAddress) this.CurrentAction).ShortAddress);

            // 19-03-2020
            // Se detecta que cuando se realiza este comando el firmware requiere tiempo adicional para realizar la prueba de la dirección. 
            // El MonitorizexPlus para Windows da una espera primero en el envío del comando y después para la solicitud de la tabla RAM_OUT
            // aquí además de la espera de respuesta del primer comando por parte del firmware se añade 1000-milisegundos de espera adicionales
            // por configuración de interruptores del convertidor a modo de error sufrido en caso de que el led de ok no esté about(verde) cuando termina esta prueba.
            SendCommandSync(cmd, 1000);

            // Solicitud de la tabla de memoria

            if (this.CurrentAction == null)
            {
                return;
            }

            var cmd2 = GetReadAllRamOutTableCommand(CurrentAction.ModuleSin, CurrentAction.SubnetSinAddress);

            SendCommandSync(cmd2);

        }

        /// <summary>
        /// Only the DONE state releases the waiter. Only the RAM_OUT read refreshes the device
        /// lists.
        /// </summary>
        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
    {
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
            {
                if (notifyDali.Action == DaliActionsAdvanced.ReadRamOutputTable)
            {
                ReadRamOutByteArray(notifyDali.ReplyBytes, this.ViewModel);
                }

                SyncWait.Set();
            }
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            SyncWait.Set();
        }
    }
}
