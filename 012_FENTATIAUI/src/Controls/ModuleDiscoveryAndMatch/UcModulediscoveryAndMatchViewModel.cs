/*
 * Coordinates a combined discovery-and-match window. It holds the discovery and match child view
 * models, re-raises the discovery model's IsWorking change as its own, and exposes localized
 * labels and a close command. The control calls SetViewModels after construction, and until then
 * IsWorking is false. The close command is disabled while IsWorking is true and, when run, sets
 * IsDone. Setting IsDone to true sends a cancel task, then one command block addressed to every
 * configured DupLine physical network, and only then raises IsDone.
 */
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.Installation;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModuleDiscoveryAndMatch.Commands;
using FENTATIA.UI.Extensions;
using UILabels = FENTATIA.UI.Common.UILabels;

namespace FENTATIA.UI.Controls.ModuleDiscoveryAndMatch
{
    public class UcModulediscoveryAndMatchViewModel : BaseViewModel
    {

        #region fields

        private FENTATIA.UI.Controls.ModuleDiscovery.UcModuleDiscoveryViewModel _ucModuleDiscoveryViewModel;
        private FENTATIA.UI.Controls.ModuleMatch.UcModuleMatchViewModel _ucModuleMatchViewModel;

        bool _isDone;

        private CloseWindowCommand _closeCommand;

        private Localization _locals;

        #endregion fields

        #region properties

        /// <summary>
        /// Captured at construction so that notifications raised from other threads reach the UI
        /// thread. Without an Application, it falls back to the dispatcher of the constructing
        /// thread.
        /// </summary>
        protected System.Windows.Threading.Dispatcher _dispatcher { get; }

        /// <summary>
        /// Fetched from the factory on every access rather than stored.
        /// </summary>
        IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();
        internal static Installation CurrInstallation => Installation.GetInstance();

        #endregion properties

        public UcModulediscoveryAndMatchViewModel()
        {
            _dispatcher =
                    Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            Locals = new Localization();
            InitLocalization();
            // The command subscribes to this instance's PropertyChanged, so it re-checks
            // CanExecute whenever IsWorking is raised.
            Close = new CloseWindowCommand(this);
        }

        private void InitLocalization()
        {
            Locals.WindowTitle = UILabels.DiscoveryManager.Localize();
            Locals.CmdCloseLabel = UILabels.Close.Localize();
            Locals.CmdCancelLabel = UILabels.Abort.Localize();
            Locals.Loading = UILabels.Loading.Localize();
        }

        #region properties

        public FENTATIA.UI.Controls.ModuleDiscovery.UcModuleDiscoveryViewModel UcModuleDiscoveryViewModel
        {
            get { return _ucModuleDiscoveryViewModel; }
            set
            {
                if (Equals(_ucModuleDiscoveryViewModel, value))
                {
                    return;
                }
                _ucModuleDiscoveryViewModel = value;
                // IsWorking is derived from this model, so replacing the model raises IsWorking
                // too.
                this.OnPropertyChanged(nameof(IsWorking));
                this.OnPropertyChanged(nameof(UcModuleDiscoveryViewModel));

            }
        }

        public FENTATIA.UI.Controls.ModuleMatch.UcModuleMatchViewModel UcModuleMatchViewModel
        {
            get { return _ucModuleMatchViewModel; }
            set
            {
                if (Equals(_ucModuleMatchViewModel, value))
                {
                    return;
                }
                _ucModuleMatchViewModel = value;
                this.OnPropertyChanged(nameof(UcModuleMatchViewModel));
            }
        }

        internal void SetViewModels(FENTATIA.UI.Controls.ModuleDiscovery.UcModuleDiscoveryViewModel ucModuleDiscoveryViewModel, FENTATIA.UI.Controls.ModuleMatch.UcModuleMatchViewModel ucModuleMatchViewModel)
        {
            UcModuleDiscoveryViewModel = ucModuleDiscoveryViewModel;
            UcModuleMatchViewModel = ucModuleMatchViewModel;

            // Only the discovery model is watched. The handler is added on each call, and a null
            // discovery model makes this line throw.
            UcModuleDiscoveryViewModel.PropertyChanged += UcModuleDiscoveryViewModel_PropertyChanged;

        }

        private void UcModuleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsWorking is forwarded. It is re-raised through the captured dispatcher so that
            // bindings and the close command see it on the UI thread.
            if (e.PropertyName.Equals("IsWorking"))
            {
                _dispatcher.InvokeIfRequired(() =>
                {
                    OnPropertyChanged(nameof(IsWorking));
                }, DispatcherPriority.Normal);
            }
        }

        public bool IsWorking
        {
            // False while no discovery model has been set.
            get { return UcModuleDiscoveryViewModel != null && UcModuleDiscoveryViewModel.IsWorking; }

        }
   
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                // Only a real change acts, so setting true twice sends the messages once. Setting
                // false sends nothing but still raises IsDone.
                if (_isDone != value)
                {
                    _isDone = value;
                    if (_isDone)
                    {
                        // The cancel task goes out before the network commands.
                        var cancel = TaskMessageFactory.GetCancel(0);
                        RemoteDispatcher.Send(cancel);

                        // Only DupLine networks get an item. With none configured, the block is
                        // still built and sent with no items.
                        var allphNetRepos = CurrInstallation.NetRepos.ConfiguredPhysicalNetworks.Where(n => n.NetworkType == NetworkTypes.DupLine);
                        // A single block numbered 1 and sent once (Repeats 1) collects one item
                        // per network.
                        var dsCmds = new FENTATIA.Remote.Tasks.SendSmartDuplineCommands.CommandsBlock()
                        {
                            BlockNumber = 1,
                            Repeats = 1
                        };
                        // Convert.ToByte throws if an address does not fit in a byte. By then
                        // _isDone is already true and the cancel was sent, but the block is not
                        // sent and IsDone is not raised.
                        foreach (var item in allphNetRepos)
                        {
                            // Address AddressDuplex High Middle Low
                            dsCmds.AddCommandItem(Convert.ToByte(item.NetworkAddress), GetRequest(0x00, 0x00, 0x00));
                        }
                        var msg = TaskMessageFactory.GetSendSmartDuplineCommands(new System.Collections.Generic.List<FENTATIA.Remote.Tasks.SendSmartDuplineCommands.CommandsBlock>() { dsCmds });
                        RemoteDispatcher.Send(msg);

                    }

                    // Raised after the messages are sent, whether the new value is true or false.
                    OnPropertyChanged(nameof(IsDone));
                }
            }

        }

        public CloseWindowCommand Close
        {
            get { return _closeCommand; }
            set
            {
                if (Equals(_closeCommand, value))
                {
                    return;
                }
                _closeCommand = value;
                OnPropertyChanged(nameof(Close));
            }
        }

        public Localization Locals
        {
            get { return _locals; }
            set
            {
                if (Equals(_locals, value))
                {
                    return;
                }
                _locals = value;
                OnPropertyChanged(nameof(Locals));
            }
        }
        #endregion properties
        /// <summary>
        /// Builds a five-byte frame: 0xfb, the three arguments in low, middle, high order (the
        /// reverse of the parameter order), then 0xfc. GetRequest(0x00, 0x00, 0x00) yields fb 00 00
        /// 00 fc.
        /// </summary>
        private byte[] GetRequest(byte sinHigh, byte sinMed, byte sinLow)
        {
            return
                new byte[]
                {
                    0xfb, sinLow, sinMed, sinHigh, 0xfc
                };
        }

        /// <summary>
        /// Specific localization items.
        /// </summary>
        public class Localization
        {
            /// <summary>
            /// Filled once by InitLocalization. These are plain auto-properties, so later changes
            /// are not announced to bindings.
            /// </summary>
            public String CmdCloseLabel { get; set; }
            public String CmdCancelLabel { get; set; }
            public String WindowTitle { get; set; }
            public String Loading { get; set; }
        }
    }
}
