/*
 * Flyout view model that holds a priority number and, when the panel's Apply command arrives with
 * the "Priority" parameter, passes that number to the owning GatewayBacnetViewModel through
 * FlayoutPriorityCommand. The constructor fills the base flyout's Type, Name, command text and
 * command parameter. OnOpenPanel makes the command button visible. PanelCommand is an ICommand
 * adapter that hands its parameter, cast to string, to the view model's PanelCmdExecute.
 */
using DevExpress.Mvvm;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Priority
{
    public class FlyoutPriorityViewModel : FlyOutBaseViewModel
    {
        GatewayBacnetViewModel _vm;
        public FlyoutPriorityViewModel(GatewayBacnetViewModel vm)
        {
            _vm = vm;
            Type = "GatewayBacnetPriority";
            Name = Keys.GatewayBacnet.Priority.Title;
            PanelCmdText = Keys.GatewayBacnet.CmdApply;
            PanelCmdParameter = "Priority";
        }

        /// <summary>
        /// Starts at 16, so applying without editing sends 16.
        /// </summary>
        int _Priority = 16;
        public int Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                // Skipping equal values keeps PropertyChanged from firing on no-op assignments,
                // such as a binding writing back the same number.
                if (_Priority == value)
                    return;

                _Priority = value;
                OnPropertyChanged(nameof(Priority));
            }
        }

        private string GetTooltip(bool? op)
        {
            string des = "Do not change";
            if (op != null)
            {
                des = (op == true) ? "Set ON" : "Set OFF";
            }
            return des;
        }

        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
        }

        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            // Only the string set as PanelCmdParameter in the constructor triggers the call; other
            // commands are ignored.
            if (cmd == "Priority")
            {
                // The constructor accepts a null owner, in which case Apply does nothing.
                if (_vm != null)
                {
                    _vm.FlayoutPriorityCommand(Priority);
                }
            }
        }
    }

    public class PanelCommand : ICommand
    {
        readonly FlyoutPriorityViewModel _vm;
        public PanelCommand(FlyoutPriorityViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a string makes this cast throw; null casts to null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
