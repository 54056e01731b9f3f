/*
 * Records a firmware upgrade through three replies: prepare, start and feedback. Each reply stores
 * its Executed flag and moves State: prepare to Prepared or PreparedErr, start to Upgrading or
 * UpgradedErr, and feedback to Upgraded or UpgradedErr. The two polling methods check the
 * preparing and upgrading phases against fixed limits measured from TimeStampStartPrepare and
 * TimeStampStartUpgrade. None of the update methods here set those two times, so they must be set
 * from outside when Preparing or Upgrading begins.
 */
using NLog;
using System;
using FENTATIA.Extensions;
using FENTATIA.Model.CtrlManager.FwUpgrade;
using FENTATIA.Remote.CmtClient.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupFwUpgrade : CtrlDataGroup
    {
        public CtrlDataGroupFwUpgrade()
        {
        }

        public FwUpgradeEnum State { get; set; }
        public DateTime TimeStampStartPrepare { get; set; }
        public DateTime TimeStampStartUpgrade { get; set; }
        public bool ExecutedPrepare { get; set; }
        public bool ExecutedStart { get; set; }
        public bool ExecutedFeedback { get; set; }
        public string FwUpgradeErrorCode { get; set; }
        public int ErrCode { get; set; }
        public string ErrorMessage { get; set; }

        public void UpdatePrepare(MsgBodyToolPrepareFirmwareUpgrade body)
        {
            if (body == null) return;
            
            DataReceived = true;
            ExecutedPrepare = body.Executed;
            ErrCode = body.ErrCode;
            ErrorMessage = body.ErrMsg;
            
            // ErrCode and ErrorMessage come only from the prepare reply; later replies do not
            // overwrite them.
            State = body.Executed ? FwUpgradeEnum.Prepared : FwUpgradeEnum.PreparedErr;
            Logger.AddInfo($"MsgBodyToolPrepareFirmwareUpgrade ExecutedPrepare={ExecutedPrepare} ", "Ctrl");
        }


        public void UpdateStart(MsgBodyToolStartFirmwareUpgrade body)
        {
            if (body == null) return;
            
            DataReceived = true;
            ExecutedStart = body.Executed;

            // Entering Upgrading here does not stamp TimeStampStartUpgrade, so the upgrade timeout
            // counts from whatever time was stored there before.
            State = body.Executed ? FwUpgradeEnum.Upgrading : FwUpgradeEnum.UpgradedErr;
            Logger.AddInfo($"MsgBodyToolStartFirmwareUpgrade ExecutedStart={ExecutedStart} ", "Ctrl"); 
        }

        public void UpdateFeedback(MsgBodyToolFirmwareUpgradeFeedback body)
        {
            if (body == null) return;
            
            DataReceived = true;
            // Only the feedback reply stamps LastTimeStampGet; prepare and start replies leave the
            // shared request timestamps untouched.
            LastTimeStampGet = DateTime.Now;
            ExecutedFeedback = body.Executed;
            // This error is kept as text in FwUpgradeErrorCode, separate from the numeric ErrCode
            // of the prepare reply.
            FwUpgradeErrorCode = body.ErrorCode;
            
            State = body.Executed ? FwUpgradeEnum.Upgraded : FwUpgradeEnum.UpgradedErr;
            Logger.AddInfo($"MsgBodyToolFirmwareUpgradeFeedback ExecutedFeedback={ExecutedFeedback}  ", "Ctrl");
        }

        /// <summary>
        /// Preparing means the prepare reply is awaited. After 3 seconds from TimeStampStartPrepare
        /// it becomes PreparedTimeout. Any state other than Preparing, Prepared, PreparedErr or
        /// PreparedTimeout returns false.
        /// </summary>
        public bool IsNotRunningPreparing()
        {
            if (State == FwUpgradeEnum.Preparing)
            {
                // Example: a prepare that started at t=0 s with no reply by t=4 s turns Preparing
                // into PreparedTimeout.
                if ((DateTime.Now - TimeStampStartPrepare) > TimeSpan.FromSeconds(3)){State = FwUpgradeEnum.PreparedTimeout; return true;}
                return false;
            }
            if (State == FwUpgradeEnum.Prepared) return true;
            if (State == FwUpgradeEnum.PreparedErr) return true;
            if (State == FwUpgradeEnum.PreparedTimeout) return true;
            return false;
        }
        
        public bool IsNotRunningUpgrading()
        {
            if (State == FwUpgradeEnum.Upgrading)
            {
                // The upgrade may run 360 seconds (six minutes) before Upgrading becomes
                // UpgradedTimeout; a reply within that time settles the state first.
                if ((DateTime.Now - TimeStampStartUpgrade) > TimeSpan.FromSeconds(360)) {State = FwUpgradeEnum.UpgradedTimeout; return true;}
                return false;
            }  
            if (State == FwUpgradeEnum.Upgraded) return true;
            if (State == FwUpgradeEnum.UpgradedErr) return true;
            if (State == FwUpgradeEnum.UpgradedTimeout) return true;
            // Any preparation state returns false here, so each poller reports only on its own
            // phase.
            return false;
        }
    }
}
