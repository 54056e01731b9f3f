/*
 * Sends the two data bytes of an ExecuteDaliCommand as a direct DALI command through the advanced
 * set-up channel. SyncWait is set when the controller reports Terminated or sends a plain DALI
 * action notification.
 */
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    /// <summary>
    /// Sends one direct DALI command (address byte, command byte) and waits for the controller's reply.
    /// </summary>
    internal class ExecuteDaliCommandStrategy : StrategyBase
    {
        protected override void OnExecute()
        {
            if (!(CurrentAction is ExecuteDaliCommand action))
                return;

            // DataByte1 and DataByte2 are passed on as given, with no range check here.
            var cmd = CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(action.ModuleSin, action.SubnetSinAddress,
                DaliActionsAdvanced.ExecDirectDaliCmd, action.DataByte1, action.DataByte2);
            SendCommandSync(cmd);
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali)
        {
            // Other set-up states are ignored, so SyncWait stays unset until termination.
            if (notifyDali.DaliSetupState == Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated)
                SyncWait.Set();
        }

        protected override void OnManageControllerData(Notify_ExecuteDaliAction notifyDali)
        {
            SyncWait.Set();
        }
    }
}
