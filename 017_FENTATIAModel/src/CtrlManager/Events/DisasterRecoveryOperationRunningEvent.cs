/*
 * Event model that reports which disaster recovery operation is running and whether it succeeded.
 * Both values are fixed at construction and read-only.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class DisasterRecoveryOperationRunningEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.DisasterRecoveryOperationRunningEvent";

        public OperationRunningEnum OperationRunning { get; } //0=None, 1=Backup 2=FastBakup, 3 = Restore
        public enum OperationRunningEnum
        {
            None = 0,
            Backup,
            FastBackup,
            Restore
        }
        public bool Success { get; }
        public DisasterRecoveryOperationRunningEvent(OperationRunningEnum operationRunning, bool success) : base(Name) 
        { 
            OperationRunning = operationRunning;
            Success = success;
        }
     }
}
