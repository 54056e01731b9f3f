/*
 * Collects controller enums in one static class: connection states, a bit-flag set of tool tasks,
 * tool task states, controller task values, and the MaskNoTask constant.
 */
using System;

namespace FENTATIA.Model.CtrlManager
{
    public static class CtrlEnum
    {
        public enum CtrlState
        {
            Disconected,
            DisconectedError,
            Disconecting,
            Connecting,
            Password,
            Connected
        }

        public const int MaskNoTask = 0xF3FC;

        /// <summary>
        /// Each task occupies one bit, so several can be held together; for example Live | Upload =
        /// 5, and UserDiagnostic is the bit worth 8192.
        /// </summary>
        [Flags]
        public enum ToolTaskEnum
        {
          None = 0,

          Live        = 1,
          Download    = 2,
          Upload      = 4,
          FwUpgrade   = 8,
          DiscoveryHsbus = 16,
          Dali2ScanGws = 32,
          Dali2Scan = 64,
          Dali2Cmds = 128,
          DaliT8 = 256,
          DisasterRecovery = 512,
          TestModem = 1024,
          TestMail = 2048,
          TestSms = 4096,
          // The task the module status panels need for their download area and Stop command.
          UserDiagnostic = 8192

        }
        
        public enum ToolTaskStateEnum
        {
            Idle,
            Running,
            Disconected,
            Aborted,
            Error
        }

        /// <summary>
        /// Not marked Flags. Live, DiscoveryHsBus and the three Dali2 values match ToolTaskEnum,
        /// but TestMail (256) and TestModem (512) do not, so a cast from this enum turns 256 into
        /// DaliT8.
        /// </summary>
        public enum CtrlTaskEnum
        {
            None = 0,

            //task cntrl
            Live = 1,
            Activate = 2,
            DiscoveryHsBus = 16,
            Dali2ScanGws = 32,
            Dali2Scan = 64,
            Dali2Cmds = 128,

            TestMail = 256,
            TestModem = 512
        }

 
    }
}
