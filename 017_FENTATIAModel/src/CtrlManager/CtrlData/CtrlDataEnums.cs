/*
 * State enums for controller exchanges. CtrlDataEnum takes a run from idle through starting to one
 * of three endings. SecureKeyEnum gives key creation, key deletion and file preparation each an
 * in-progress, done, error and timeout state. CtrlRquestEnum holds four request states with
 * alternate names.
 */
using System.Collections.Concurrent;
using FENTATIA.Model.CtrlManager.FwUpgrade;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public enum CtrlDataEnum
    {
        Idlle,
        Starting,
        Started,
        Running,
        Endeed,
        EndeedTimeout,
        ForcedEnd
    }

    public enum SecureKeyEnum
    {
        Idle,
        KeyCreating,
        KeyCreated,
        KeyCreatedErr,
        KeyCreatedTimeout,

        KeyDelating,
        KeyDelated,
        KeyDelatedErr,
        KeyDelatedTimeout,
        
        FilePreparing,
        FilePrepared,
        FilePreparedErr,
        FilePreparedTimeout
    }


    public enum CtrlRquestEnum
    {
        /// <summary>
        /// Idlle=0, Waiting=1, Received=2, Timeout=3; every alias below equals one of these, so Ok,
        /// Done and Received all compare equal at 2.
        /// </summary>
        Idlle,
        Waiting,
        Received,
        Timeout,
        // The names the controller panels give the same states: nothing pending, a request sent,
        // a reply to read, no reply.
        None = Idlle,
        Free = Idlle,
        STANDBY = Idlle,
        Request = Waiting,
        Ok = Received,
        OK = Received,
        Success = Received,
        Done = Received,
        TO_INTERPRETATE = Received,
        Fail = Timeout,
        Error = Timeout,
        CANCEL_REASON = Timeout
    }
}
