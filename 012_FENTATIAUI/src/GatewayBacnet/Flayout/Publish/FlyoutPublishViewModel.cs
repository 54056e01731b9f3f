/*
 * Flyout view model that turns two checkbox-style flags into a three-way choice and sends it to
 * the owning GatewayBacnetViewModel when the panel command runs. Publish and UnPublish exclude
 * each other: setting one to true clears the other, while both may be false. On execution, Publish
 * gives true, UnPublish gives false, and neither gives null, passed to FlayoutPublishCommand. The
 * constructor sets the base flyout's type, title, command text and parameter, and OnOpenPanel
 * shows the command button.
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

namespace FENTATIA.UI.GatewayBacnet.Flayout.Publish
{
    public class FlyoutPublishViewModel : FlyOutBaseViewModel
    {
        GatewayBacnetViewModel _vm;
        public FlyoutPublishViewModel(GatewayBacnetViewModel vm)
        {
            _vm = vm;
            Type = "GatewayBacnetPublish";
            Name = Keys.GatewayBacnet.Publish.Title;
            PanelCmdText = Keys.GatewayBacnet.CmdApply;
            PanelCmdParameter = "Publish";
        }


        bool _Publish;
        public bool Publish
        {
            get
            {
                return _Publish;
            }
            set
            {
                // Setting Publish to true sets UnPublish to false; UnPublish's setter then sees
                // itself false and does not touch Publish, so the pair settles after one step.
                // Setting Publish to false leaves UnPublish unchanged.
                if (_Publish != value)
                {
                    _Publish = value;
                    OnPropertyChanged("Publish");
                    if (Publish)
                    {
                        UnPublish = false;
                    }
                }
            }
        }

        bool _UnPublish;
        public bool UnPublish
        {
            get
            {
                return _UnPublish;
            }
            set
            {
                // Mirrors Publish: true here clears Publish, which ends the chain because
                // Publish's setter only acts when it becomes true.
                if (_UnPublish != value)
                {
                    _UnPublish = value;
                    OnPropertyChanged("UnPublish");
                    if (UnPublish)
                    {
                        Publish = false;
                    }
                }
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

        string jml;
        public string DeviceName
        {
            get
            {
                return jml;
            }
            set
            {
                // Ordinal comparison means strings differing only in case count as changed and
                // raise PropertyChanged.
                if (string.Equals(jml, value, StringComparison.Ordinal))
                {
                    return;
                }
                jml = value;
                OnPropertyChanged(nameof(DeviceName));
            }
        }
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
        }

        /// <summary>
        /// The command string is not checked, so any parameter leads to the call.
        /// </summary>
        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            if (_vm != null)
            {
                // Example: Publish true gives true; UnPublish true gives false; both false leaves
                // null. The setters never let both be true.
                bool? setON = null;

                if (Publish) { setON = true; }
                else if (UnPublish) { setON = false; }

                _vm.FlayoutPublishCommand(setON);
            }
        }
    }

    public class PanelCommand : ICommand
    {
        readonly FlyoutPublishViewModel _vm;
        public PanelCommand(FlyoutPublishViewModel vm)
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
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
