/*
 * Base view model for a module status panel. It shows or hides live and download areas as the live
 * connection changes, and turns string commands from StatusCommand into confirmed messages sent
 * through the control manager singleton. UpdateLive sets both visibilities, then calls the
 * OnUpdateLive hook only when live. PanelCmdExecute runs the built-in command handling, then calls
 * the OnPanelCmdExecute hook. Both hooks are empty here. Module is never assigned in this class,
 * so the command branches act only once it is non-null.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2;
using FENTATIA.UI.Controls;
using static FENTATIA.Model.CtrlManager.CtrlEnum;
using UwpWorkSpace = FENTATIA.Model.WorkSpace.WorkSpace;
using System.Windows;
using System.Windows.Media;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status
{
    public class StatusBaseViewModel:BaseViewModel
    {
        private Visibility _VisibilityLive = Visibility.Collapsed;
        private Visibility _VisibilityDownload = Visibility.Collapsed; 
        /// <summary>
        /// Target module for commands; while it is null, Reset, Skip, Stop and Status send nothing.
        /// </summary>
        protected IModule Module;

        public StatusBaseViewModel()
        {
            // The command keeps this view model and calls back into PanelCmdExecute with its
            // parameter.
            StatusCmd=new StatusCommand(this);
        }

        public void UpdateLive(bool liveOn)
        {
            // The download area needs both a live connection and the UserDiagnostic tool-task
            // flag, while the live area needs only the connection.
            VisibilityDownload = liveOn && CtrlManager.ToolTask.HasFlag(ToolTaskEnum.UserDiagnostic)
                ? Visibility.Visible : Visibility.Collapsed;
            VisibilityLive = liveOn ? Visibility.Visible : Visibility.Collapsed;
            // The hook runs only when going live, so derived classes get no call on disconnect.
            if (!liveOn) return;
            OnUpdateLive();
        }

        protected virtual void OnUpdateLive()
        {
        
        }

        public Visibility VisibilityLive
        {
            get => _VisibilityLive;
            set
            {
                if (_VisibilityLive == value) return;
                _VisibilityLive = value;
                OnPropertyChanged(nameof(VisibilityLive));
            }
        }

        public Visibility VisibilityDownload
        {
            get => _VisibilityDownload;
            set
            {
                if (_VisibilityDownload == value) return;
                _VisibilityDownload = value;
                OnPropertyChanged(nameof(VisibilityDownload));
            }
        }

        private StatusCommand _StatusCmd;

        public StatusCommand StatusCmd
        {
            get => _StatusCmd;
            set
            {
                if (Equals(_StatusCmd, value)) return;
                _StatusCmd = value;
                OnPropertyChanged(nameof(StatusCmd));
            }
        }


        public void PanelCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))return;
            switch (cmd)
            {
                case "Reset":
                    if (Module != null && CtrlManager.LiveOn)
                    {
                        var answer = UwpWorkSpace.DialogHelper.ShowDialogInfo(Showdlg.InfoDoYouWantResetDiagnostic.Localize(),DialogChoices.YN);
                        // A null or false answer returns at once and skips OnPanelCmdExecute,
                        // whereas failing the Module or live check only breaks, so the hook still
                        // runs.
                        if(answer is null||!answer.Value)return;
                        var msg =Remote.Live.LiveMessageFactory.Instance.GetCommandResetDiagnostic(Module.UId);
                        CtrlManager.Send(msg);
                    }
                    break;

                case "Skip":
                    if (Module != null && CtrlManager.LiveOn)
                    {
                        var answer = UwpWorkSpace.DialogHelper.ShowDialogInfo(Showdlg.InfoDoYouWantSkip.Localize(),DialogChoices.YN);
                        if(answer is null||!answer.Value)return;
                        var msg =Remote.Live.LiveMessageFactory.Instance.GetCommandSkipProgramming(Module.UId);
                        CtrlManager.Send(msg);
                    }
                    break;

                case "Stop":
                    // Stop also needs the UserDiagnostic flag, the same condition that shows the
                    // download area.
                    if (Module != null && CtrlManager.LiveOn&&CtrlManager.ToolTask.HasFlag(ToolTaskEnum.UserDiagnostic))
                    {
                        var answer = UwpWorkSpace.DialogHelper.ShowDialogInfo(Showdlg.InfoDoYouWantStop.Localize(),DialogChoices.YN);
                        if(answer is null||!answer.Value)return;
                        var msg =Remote.Live.LiveMessageFactory.Instance.GetStopHsBusProgrammingMsg(Module.UId);
                        CtrlManager.Send(msg);
                    }
                    break;

                case "Status":
                    // Status has no live check and no confirmation, and acts only when the
                    // module's global property is a Dali2Gateway, which it addresses by its Sin
                    // value.
                    if (Module?.GetGlobalProperty() is Dali2Gateway p) Model.CtrlManager.Dali2Cmds.FactoryDaliCmd.SendAction(p.Sin.Value,15,((7<<4)|0xF));
                    break;
            }
            // Reached for every non-empty command, including names the switch does not handle.
            OnPanelCmdExecute(cmd);
        }

        protected virtual void OnPanelCmdExecute(string cmd)
        {
        }

        public ImageSource SkipImage => ObjManager.LoadImage(@"ModuleManager/Dali/CmdFlash.svg");

        /// <summary>
        /// Resolved from the singleton on each access.
        /// </summary>
        private static ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;
        protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
    }
}
