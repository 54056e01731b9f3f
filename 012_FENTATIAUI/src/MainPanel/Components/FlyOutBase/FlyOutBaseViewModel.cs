/*
 * Base view model for a fly-out panel. It holds bindable Type, Name and command text, tracks
 * whether the panel is open, and sends command strings from the view to hooks that subclasses
 * override. Setting IsOpen to a new value raises the change notice, then calls OpenPanel or
 * ClosePanel, which forward to the virtual OnOpenPanel and OnClosePanel. PanelCommand is the
 * ICommand the view binds to; it passes its string parameter to PanelCmdExecute. PanelCmdExecute
 * handles Close itself and sends every other command to OnPanelCmdParameterExecuted or
 * OnPanelCmdExecute.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.Components.FlyOutBase
{
    public class FlyOutBaseViewModel : BaseViewModel
    {
        private string _Type;
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // The ordinal comparison means a value that differs only in letter case still
                // counts as a change and raises the notice.
                if (string.Equals(_Type, value, StringComparison.Ordinal))
                    return;
                _Type = value;
                OnPropertyChanged("Type");
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        private bool _isOpen;
        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                // The hooks run only on a real change, so setting IsOpen to true twice calls
                // OpenPanel once. The notice is raised before the hook runs.
                if (_isOpen != value)
                {
                    _isOpen = value;
                    OnPropertyChanged("IsOpen");

                    if (IsOpen)
                        OpenPanel();
                    else
                        ClosePanel();
                }
            }
        }

        public void ToggleOpen()
        {
            IsOpen = !IsOpen;
        }
        public void OpenPanel()
        {
            OnOpenPanel();
        }
        protected virtual void OnOpenPanel()
        { }
        public void ClosePanel()
        {
            OnClosePanel();
        }
        protected virtual void OnClosePanel()
        { }
        private PanelCommand _PanelCmd;
        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Object.Equals(_PanelCmd, value)) return;

                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }
        private string _PanelCmdText;
        public string PanelCmdText
        {
            get
            {
                return _PanelCmdText;
            }
            set
            {
                if (string.Equals(_PanelCmdText, value, StringComparison.Ordinal))
                    return;
                _PanelCmdText = value;
                OnPropertyChanged("PanelCmdText");
            }
        }
        private string _PanelCmdParameter;
        public string PanelCmdParameter
        {
            get
            {
                return _PanelCmdParameter;
            }
            set
            {
                if (string.Equals(_PanelCmdParameter, value, StringComparison.Ordinal))
                    return;
                _PanelCmdParameter = value;
                OnPropertyChanged("PanelCmdParameter");
            }
        }
        private Visibility _PanelCmdVisibility = Visibility.Hidden;
        public Visibility PanelCmdVisibility
        {
            get { return _PanelCmdVisibility; }
            set
            {
                if (_PanelCmdVisibility == value) return;

                _PanelCmdVisibility = value;
                OnPropertyChanged("PanelCmdVisibility");
            }
        }
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            // Close is checked before the parameter match, so it always closes the panel, even
            // when PanelCmdParameter is also "Close". It goes through IsOpen, so OnClosePanel runs
            // only if the panel was open.
            if (cmd == "Close")
            {
                this.IsOpen = false;
                return;
            }

            // A command equal to PanelCmdParameter goes to the parameter hook. For example, with
            // PanelCmdParameter "Refresh", the command "Refresh" calls
            // OnPanelCmdParameterExecuted. A whitespace-only command never matches here and falls
            // through to OnPanelCmdExecute.
            if (cmd == PanelCmdParameter && !string.IsNullOrWhiteSpace(cmd))
            {
                OnPanelCmdParameterExecuted(cmd);
                return;
            }
            OnPanelCmdExecute(cmd);
        }
        /// <summary>
        /// By default this hook only forwards to OnPanelCmdExecute. A subclass that overrides just
        /// OnPanelCmdExecute therefore still receives every command except Close.
        /// </summary>
        protected virtual void OnPanelCmdParameterExecuted(string cmd)
        {
            OnPanelCmdExecute(cmd);
        }
        protected virtual void OnPanelCmdExecute(string cmd)
        { }
        protected static WorkSpace WorkSpace { get { return WorkSpace.Instance; } }
        protected static IObjectTypeManager ObjManager { get { return ObjectTypeManager.Instance; } }
        protected static ICtrlManager CtrlManager { get { return FENTATIA.Model.CtrlManager.CtrlManager.Instance; } }
        public FlyOutBaseViewModel()
        {
            this.PanelCmd = new PanelCommand(this);
        }

    }

    public class PanelCommand : ICommand
    {
        readonly FlyOutBaseViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public PanelCommand(FlyOutBaseViewModel vm)
        {
            this._vm = vm;
        }

        public bool CanExecute(object parameter) { return true; }

        /// <summary>
        /// The cast makes any non-string parameter throw InvalidCastException. A null parameter
        /// passes through and PanelCmdExecute ignores it.
        /// </summary>
        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }

}
