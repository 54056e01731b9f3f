/*
 * Tracks the activation phase of a download from its start, progress and end messages. Progress
 * arrives as task tokens, live message bodies or HsBus tokens. All three kinds refresh
 * TimeStampActivating and hand step tracking to DownloadHelper, whose returned time replaces
 * TimeStampStep. The end token settles on Activated or ActivatedErr, and IsNotRunningActivating
 * polls for that outcome or for 30 seconds without messages.
 */
using System;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.CtrlManager.Download;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDownload : CtrlDataGroup
    {
        public CtrlDataGroupDownload()
        {
            Reset();
        }

        public DownloadEnum State { get; set; }
        public DateTime TimeStampActivating { get; set; }
        public DateTime TimeStampStep { get; set; }
        
        public string ActivationTxt { get; set; }

        public void Reset()
        {
            State = DownloadEnum.Idle;
            TimeStampActivating = DateTime.Now;
            TimeStampStep = DateTime.Now;
        }
        
        public void UpdateActivateStart(ActivationStartToken body)
        {
            if (body == null) return;

            DataReceived = true;
            // TimeStampStep also restarts here, so step timing from a previous activation is not
            // carried over.
            TimeStampActivating = DateTime.Now;
            TimeStampStep = DateTime.Now;
            State = DownloadEnum.Activating;
            Logger.AddInfo("ActivationStartToken ","Download");
        }

        public void UpdateActivateProgress(ActivationProgressToken b)
        {
            if (b == null) return;
            
            DataReceived = true;
            TimeStampActivating = DateTime.Now;
            // Activity code 17 sets ActivatedErr, and any other code sets Activating again, so a
            // later progress message can clear an earlier error before the end token arrives.
            State = (b.ActivityCode == 17 ? DownloadEnum.ActivatedErr : DownloadEnum.Activating);
            // The previous TimeStampStep goes in and the helper's return becomes the new one; the
            // last argument tags the source as the task channel.
            TimeStampStep = DownloadHelper.ManageProgress(b.ActivityCode, b.ActivityStep, b.ActivitySteps, b.ActivityProgress, b.ErrorCode, b.Msg, TimeStampStep, "MsgTask");
        }
        
        public void UpdateActivateProgress(MsgBodyActivationProgress b)
        {
            if (b == null) return;

            DataReceived = true;
            TimeStampActivating = DateTime.Now;
            State = (b.ActivityCode == 17 ? DownloadEnum.ActivatedErr : DownloadEnum.Activating);
            // Same handling as the token overload, but tagged as coming from the live channel.
            TimeStampStep = DownloadHelper.ManageProgress(b.ActivityCode, b.ActivityStep, b.ActivitySteps, b.ActivityProgress, b.ErrorCode, b.Msg, TimeStampStep, "MsgLive");
        }
        
        public void UpdateActivateProgressHsBus(ActivationProgressHsBusToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampActivating = DateTime.Now;
            // HsBus progress never sets an error state; it always sets Activating.
            State = DownloadEnum.Activating;
            Logger.AddInfo("ActivationProgressHsBusToken ","Download");
            
            TimeStampStep = DownloadHelper.ManageProgressHsBus(body, TimeStampStep);
        }

        /// <summary>
        /// The end token ends the activation: Activated when it carries no error code and no
        /// progress reported a failure before, ActivatedErr otherwise.
        /// </summary>
        public void UpdateActivateEnd(ActivationEndToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampActivating = DateTime.Now;
            // For example, an ErrorCode of 0 after progress with code 17 still gives ActivatedErr,
            // because State is read before it is replaced.
            State = (body.ErrorCode == 0 && State != DownloadEnum.ActivatedErr ? DownloadEnum.Activated : DownloadEnum.ActivatedErr);
            Logger.AddInfo("ActivationEndToken Result=" + body.ErrorInfo, "Download");
        }

        public bool IsNotRunningActivating(int tout = 30)
        {
            if (State == DownloadEnum.Activating)
            {
                // tout defaults to 30; if the last activation message came 31 seconds ago, State
                // becomes ActivatedTimeout and true is returned.
                if ((DateTime.Now - TimeStampActivating) > TimeSpan.FromSeconds(tout)) {State = DownloadEnum.ActivatedTimeout; return true;}
                return false;
            }  
            if (State == DownloadEnum.Activated) return true;
            if (State == DownloadEnum.ActivatedErr) return true;
            if (State == DownloadEnum.ActivatedTimeout) return true;
            // Idle returns false, so an activation that never started is not reported as over.
            return false;
        }
    }
}
