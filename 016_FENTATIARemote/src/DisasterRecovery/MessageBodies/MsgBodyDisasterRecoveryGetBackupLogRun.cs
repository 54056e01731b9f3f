/*
 * Same shape as the backup log body: a LogInfo list created empty by the constructor, plus a
 * Success flag. Both are serialized under their property names.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetBackupLogRun : IBody
    {
        public List<LogInfo> BackupLogList { get; set; }

        #region Response

        public bool Success { get; set; }
        #endregion

        public MsgBodyDisasterRecoveryGetBackupLogRun()
        {
            BackupLogList = new List<LogInfo>();
        }
    }
}
