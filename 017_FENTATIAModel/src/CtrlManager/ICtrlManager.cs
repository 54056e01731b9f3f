/*
 * Defines the controller manager contract. It covers initialisation, connecting, disconnecting and
 * toggling the connection or live mode, sending messages, and opening a TLS connection. It exposes
 * controller data and connection state. Get-only ItemStatusBar members describe the status bar.
 * Flags and setters report live and task activity. Task methods start controller operations such
 * as download, upload, firmware upgrade, discovery, Dali scans, and mail, modem and SMS tests.
 */
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.Dali2ScanGws;
using FENTATIA.Model.CtrlManager.DaliT8;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using System.IO;

namespace FENTATIA.Model.CtrlManager
{
    public interface ICtrlManager
    {
        void Init();

        void DisconnectFromCntrl();

        void ToggleConnect();
        void ToggleLive();
        void Send(IMessage msg);

        //workaround for open Tls connection after UpdatePartNumberFw view
        bool ConnectWithTls(string password);
        /// <summary>
        /// This overload also takes the controller IP address, while the other overload takes only
        /// the password.
        /// </summary>
        bool ConnectWithTls(string controllerIpAddress, string password);

        CtrlData.CtrlData GetCtrlData();

        bool IsConnected { get; }
        bool ConnectEvent { get; }
        string ControllerIpAddress { get; }

        void UpdateSelectedProfile();

        void UpdatePanelController(bool isOpen);


        //bh barra di stato

        ItemStatusBar BarProj { get; }
        /// <summary>
        /// Each Bar member is a get-only ItemStatusBar, so callers read and update the returned
        /// items rather than replacing them.
        /// </summary>
        ItemStatusBar BarConnProf { get; }
        ItemStatusBar BarCmdCtrl { get; }
        ItemStatusBar BarCmdLive { get; }

        ItemStatusBar BarHsBusTerm { get; }
        ItemStatusBar BarConnLan { get; }
        ItemStatusBar BarModem { get; }
        ItemStatusBar BarWiFi { get; }
        ItemStatusBar BarSignal { get; }
        ItemStatusBar BarNetwork { get; }

        ItemStatusBar BarSd { get; }
        ItemStatusBar BarUsb { get; }
        ItemStatusBar BarRecovery { get; }

        ItemStatusBar BarConnCtrl { get; }
        ItemStatusBar BarConnInt { get; }
        ItemStatusBar BarTaskStop { get; }

        ItemStatusBar BarTaskTool { get; }

        ItemStatusBar BarTaskCtrl { get; }

        ItemStatusBar BarResetDb { get; }
        ItemStatusBar BarBackupRestore { get; }
        #region Properties

        bool CmdLiveEnable { get; }
        
        bool LiveOn { get; }

        bool TaskOn { get; set; }

        /// <summary>
        /// These three setters each take a single bool for the task named in the method.
        /// </summary>
        void SetTaskDisasterRecovery(bool val);
        void SetStatusTaskDownload(bool taskDownload);
        void SetStatusTaskDaliT8(bool taskDaliT8);

        bool GetInstallationStateConnected();
        bool GetInstallationStateTaskLive();

        bool IsLiveDataEnabled { get; set; }

        bool IsTaskInProgress { get; set; }

        /// <summary>
        /// ToolTask uses the Flags enum ToolTaskEnum, so its type allows several task bits at once;
        /// ToolTaskState reports the task state separately.
        /// </summary>
        CtrlEnum.ToolTaskEnum ToolTask { get; }
        CtrlEnum.ToolTaskStateEnum ToolTaskState { get; }

        #endregion
   
        #region Task Manager
        void TaskAbort();

        /// <summary>
        /// Each task starter returns a bool, and its arguments carry the task input, such as a
        /// firmware file name, an upload target FileInfo, or scan and command lists.
        /// </summary>
        bool TaskFwUpgrade(string fileName);
        bool TaskDownload(int f, string ipAdd = null);
        bool TaskUpload(FileInfo targetFile);
        
        /// <summary>
        /// The two bools are named full and remove. SubmasterList is get-only, and
        /// AddToSubmasterList is the declared way to add to it.
        /// </summary>
        bool TaskDiscoveryHsBus(bool full, bool remove);
        IList<DataSubmaster> SubmasterList { get; }
        void AddToSubmasterList(DataSubmaster sub);
        
        bool TaskDali2ScanGws();

        bool TaskDali2Scan(int gwSin, int mode);

        bool TaskDali2Cmds(IList<CmdsTaskItem> taskToDo);

        /// <summary>
        /// Mail settings arrive as ten separate arguments, from server and port through to subj and
        /// rec.
        /// </summary>
        bool TaskTestMail(string server,
                          int port,
                          int tout,
                          string user,
                          string psw,
                          bool eCert,
                          string name,
                          string sender,
                          string subj,
                          string rec);

        bool TaskTestModem(string apn, string user, string psw, bool e4G);
        bool TaskTestSms(string phone);

        bool TaskDaliT8(IList<FENTATIA.Model.CtrlManager.DaliT8.CommandData> cmds);
        #endregion
}
}
