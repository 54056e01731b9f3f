/*
 * Holds a list of LogInfo entries and a Success flag. The constructor creates an empty list, so
 * the property starts non-null.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetBackupLog : IBody
    {
        public List<LogInfo> BackupLogList { get; set; }
        public bool Success { get; set; }

        public MsgBodyDisasterRecoveryGetBackupLog()
        {
            BackupLogList = new List<LogInfo>();
        }
    }
}
