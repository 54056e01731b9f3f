/*
 * Provides a base view model for function editors and a command that forwards to it. EditorCommand
 * passes each string parameter to PanelCmdExecute, which maps "Undo" to Reload and "Default" to
 * Default, then hands every non-empty command to a subclass hook. The constructor records live and
 * debug state and calls Load, which runs OnLoad, then Reload (OnReload plus Refresh), then Refresh
 * again. Subclasses override the On* hooks and use the Save* helpers, which write changed option
 * values and send them to the controller when the installation is live.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.Components.LogEnable;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.FunctionManagers.BaseEditor
{
    /// <summary>
    /// Always executable and CanExecuteChanged is never raised, so bound controls never see this
    /// command become disabled.
    /// </summary>
    public class EditorCommand : ICommand
    {
        private readonly EditorVm _vm;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public EditorCommand(EditorVm vm)
        {
            _vm = vm;
        }

        public void Execute(object parameter)
        {
            // A null view model makes this a no-op. A null parameter reaches PanelCmdExecute as
            // null and is ignored there, while a non-string parameter throws on the cast.
            _vm?.PanelCmdExecute((string)parameter);
        }
    }

    public class EditorVm : BaseViewModel
    {
        private EditorCommand _panelCmd;
        public EditorCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value))
                {
                    return;
                }

                _panelCmd = value;
                OnPropertyChanged();

            }
        }

        private FnBase _fxBase;
        public FnBase FxBase
        {
            get { return _fxBase; }
            set
            {
                if (Equals(_fxBase, value))
                {
                    return;
                }

                _fxBase = value;
                OnPropertyChanged();

            }
        }

        private FunctionManagerBaseViewModel _functionViewModel;
        public FunctionManagerBaseViewModel FunctionViewModel
        {
            get { return _functionViewModel; }
            set
            {
                if (Equals(_functionViewModel, value))
                {
                    return;
                }

                _functionViewModel = value;
                OnPropertyChanged();

            }
        }

        /// <summary>
        /// Type, FunctionManagerMode and LiveMode are only stored here for subclasses to read,
        /// while IsLive decides whether the Save helpers send to the controller.
        /// </summary>
        protected int Type;
        protected bool FunctionManagerMode;
        protected bool LiveMode;
        protected bool IsLive = false;
        protected bool IsDebug = false;

        protected static OptionManager OptManager => OptionManager.Instance;

        private static ICtrlManager CtrlManager
            => Model.CtrlManager.CtrlManager.Instance;

        /// <summary>
        /// Load runs at the end of this base constructor, so overridden OnLoad, OnReload and
        /// OnRefresh run before any derived constructor body and see derived fields only at their
        /// initializer values.
        /// </summary>
        public EditorVm(FnBase fun,
            FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true, bool liveMode = false)
        {
            PanelCmd = new EditorCommand(this);

            // The two visibilities are set once from the state read here, and they are not updated
            // when Save later re-reads IsLive.
            IsLive = CtrlManager.GetInstallationStateTaskLive();
            IsDebug = WorkSpace.CmdDebugMode;
            LiveVisibility = IsLive ? Visibility.Visible : Visibility.Collapsed;
            DebugVisibility = IsDebug ? Visibility.Visible : Visibility.Collapsed;

            FxBase = fun;
            FunctionViewModel = fvm;
            Type = type;
            FunctionManagerMode = functionManagerMode;
            IsLive = CtrlManager.GetInstallationStateTaskLive();
            Log = new LogViewModel(fun);

            LiveMode = liveMode;

            Load();


        }
        /// <summary>
        /// OnRefresh therefore runs twice during construction: once inside Reload and once more at
        /// the end.
        /// </summary>
        private void Load()
        {
            OnLoad();
            Reload();
            Refresh();
        }

        protected virtual void OnLoad()
        {
        }


        public void Refresh()
        {
            OnRefresh();
        }

        protected virtual void OnRefresh()
        {
        }

        /// <summary>
        /// Reload and Default both end with Refresh, so OnRefresh follows every OnReload and every
        /// OnDefault.
        /// </summary>
        public void Reload()
        {
            OnReload();
            Refresh();
        }

        protected virtual void OnReload()
        {

        }

        public void Default()
        {
            OnDefault();
            Refresh();
        }

        protected virtual void OnDefault()
        {

        }

        public bool CheckData()
        {
            return OnCheckData();
        }

        /// <summary>
        /// Returns false unless a subclass overrides it, so CheckData reports failure for editors
        /// that add no validation.
        /// </summary>
        protected virtual bool OnCheckData()
        {
            return false;
        }

        public void Save()
        {
            // Re-reads the live state before OnSave, so the Save helpers decide whether to send
            // using the current installation state rather than the state seen at construction.
            IsLive = CtrlManager.GetInstallationStateTaskLive();
            OnSave();

        }

        protected virtual void OnSave()
        {

        }

        public void PanelCmdExecute(string cmd)
        {
            // Null or empty commands return before the hook; any other string, known or not,
            // reaches OnPanelCmdExecute after the built-in handling.
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            switch (cmd)
            {
                case "Undo":
                    Reload();
                    break;
                case "Default":
                    Default();
                    break;
                default:
                    break;
            }

            OnPanelCmdExecute(cmd);
        }

        protected virtual void OnPanelCmdExecute(string cmd)
        {

        }


        private Visibility _liveVisibility;
        public Visibility LiveVisibility
        {
            get { return _liveVisibility; }
            set
            {
                if (_liveVisibility == value)
                {
                    return;
                }

                _liveVisibility = value;

                OnPropertyChanged();
            }
        }

        private Visibility _debugVisibility;
        public Visibility DebugVisibility
        {
            get { return _debugVisibility; }
            set
            {
                if (_debugVisibility == value)
                {
                    return;
                }

                _debugVisibility = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Each Save helper writes only when p is non-null and the value differs, and it sends that
        /// parameter to the controller only when IsLive is true. An unchanged value causes no write
        /// and no send.
        /// </summary>
        protected void SaveInt(FunctionOptionInt p, int val)
        {
            if (p != null && p.Content.Value != val)
            {
                p.Content.Value = val;
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(p.ParameterId.Value);
                }
            }
        }

        protected void SaveDouble(FunctionOptionDouble p, double val)
        {
            // A double counts as changed only when it differs by more than 0.00001: saving
            // 1.000005 over 1.0 does nothing, while saving 1.00002 writes the new value.
            if (p != null && Math.Abs(p.Content.Value - val) > 0.00001)
            {
                p.Content.Value = val;
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(p.ParameterId.Value);
                }
            }
        }

        protected void SaveBool(FunctionOptionBool p, bool val)
        {
            if (p != null && p.Content.Value != val)
            {
                p.Content.Value = val;
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(p.ParameterId.Value);
                }
            }
        }

        protected void SaveString(FunctionOptionString p, string val)
        {
            if (p != null && p.Content.Value != val)
            {
                p.Content.Value = val;
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(p.ParameterId.Value);
                }
            }
        }

        private LogViewModel _log;
        public LogViewModel Log
        {
            get { return _log; }
            set
            {
                if (Equals(_log, value))
                {
                    return;
                }

                _log = value;
                OnPropertyChanged();
            }
        }

        public string LogTitle => Keys.Function.LogEnable.Title;
        /// <summary>
        /// SvgToImage is called on every read of these getters, each time at 20 by 20.
        /// </summary>
        public ImageSource ImageUndo => ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20);
        public ImageSource ImageDefault => ImageCache.SvgToImage("Command/RestoreDefault.svg", 20, 20);

        public string TooltipUndo => Keys.Signal.Properties.SetRollback.Localize();
        public string TooltipDefault => Keys.Signal.Properties.SetDefault.Localize();

        private WorkSpace WorkSpace => WorkSpace.Instance;
    }
}
