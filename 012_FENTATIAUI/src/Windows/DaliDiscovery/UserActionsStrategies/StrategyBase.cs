/*
 * Runs DALI discovery actions as blocking sequences of commands, waiting for the controller's
 * reply to each one. Setup stores the action and the view model and subscribes to the
 * communication manager. Execute marks the strategy Running and calls the derived OnExecute, which
 * sends commands through SendCommandSync. Replies are routed to the derived
 * OnManageControllerData, which releases SyncWait, while a reported error code switches the state
 * to Error. Every state change is written to the view model's history and raised through
 * StateChanged, and static helpers decode RamOut reply bytes into device lists.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Installation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NLog;
using FENTATIA.IO.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies
{
    internal abstract class StrategyBase : IActionToControllerStrategy
    {
        // las operaciones retornaban error por tiempo de espera expirado; se aumentó el tiempo de espera a 3 minutos
        protected const int WaitCommandDefaultTimeout = 180000;
        /// <summary>
        /// Set by Setup and cleared by Dismiss. Derived steps recheck it because Dismiss can null
        /// it in the middle of a sequence.
        /// </summary>
        protected UserAction CurrentAction;
        protected DaliAdvancedSetupViewModel ViewModel;
        /// <summary>
        /// Backing field for CurrentState. Only the setter may change it, so that each change is
        /// logged and raised.
        /// </summary>
        private ActionStates _currentState;
        private string _message;

        public StrategyBase()
        {
            IsReadyToProcessCommunications = false;
            this.CurrentState = ActionStates.Created;
        }

        /// <summary>
        /// Runs the command sequence on the thread that called Execute, blocking inside each
        /// SendCommandSync call.
        /// </summary>
        protected abstract void OnExecute();

        /// <summary>
        /// Called only for notifications without an error code. An implementation must Set SyncWait
        /// to let the pending SendCommandSync continue.
        /// </summary>
        protected abstract void OnManageControllerData(Notify_ExecuteDaliActionAdvanced notifyDali);

        protected abstract void OnManageControllerData(Notify_ExecuteDaliAction notifyDali);

        public event EventHandler<ActionStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Logs the state, with the message appended when there is one, and then raises
        /// StateChanged. For example, Error with the message "x" logs "Error - x".
        /// </summary>
        protected void OnStateChanged(ActionStates state, UserAction action, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                LogToHistory(state.ToString());
            }
            else
            {
                LogToHistory(state.ToString() + " - " + message);
            }

            var handler = StateChanged;
            if (handler != null) handler(this, new ActionStateChangedEventArgs(state, action));
        }

        /// <summary>
        /// Uses the stored Message, so Message must be assigned before the state changes if it
        /// should appear in the log.
        /// </summary>
        protected void OnStateChanged(ActionStates state)
        {
            this.OnStateChanged(state, CurrentAction, Message);
        }

        /// <summary>
        /// Logs a text under the current state without changing the state.
        /// </summary>
        protected void NotifyInfo(string text)
        {
            this.OnStateChanged(CurrentState, CurrentAction, text);
        }

        /// <summary>
        /// Synchronisation variable which allows to wait until confirmation or rejection on action are received.
        /// This variable is given a value in the method 'CommunicationManager_CommunicationChanged' and when action is finished.
        /// For more information see those 2 methods.
        /// </summary>
        protected AutoResetEvent SyncWait = new AutoResetEvent(false);

        public ActionStates CurrentState
        {
            get { return _currentState; }
            protected set
            {
                // Assigning the same state again neither logs nor raises the event.
                if (_currentState != value)
                {
                    _currentState = value;
                    this.OnStateChanged(_currentState);
                }
            }
        }

        public string Message
        {
            get { return _message; }
            // Assigning Message raises nothing; it is only read the next time the state changes.
            set
            {
                if (_message != value)
                {
                    _message = value;
                }
            }
        }

        /// <summary>
        /// Notifications are ignored while this is false. Execute sets it to true and Dismiss sets
        /// it back to false.
        /// </summary>
        public bool IsReadyToProcessCommunications { get; protected set; }

        /// <summary>
        /// Must be called before Execute. Without an action, Execute runs nothing, and without a
        /// view model, logging and readiness updates do nothing.
        /// </summary>
        public void Setup(UserAction action, DaliAdvancedSetupViewModel mainViewModel)
        {
            this.CurrentAction = action;
            this.ViewModel = mainViewModel;

            var commManager = (CommunicationManager)Model.Installation.Installation.GetInstance().CommunicationManager;
            commManager.CommunicationChanged += this.CommunicationManager_CommunicationChanged;

            this.OnSetup();

            // Switching to Initialized happens only after OnSetup, so derived setup has finished
            // before listeners see the new state.
            this.CurrentState = ActionStates.Initialized;
        }

        public void Dismiss()
        {
            // Clearing the flag before unsubscribing makes any notification still in flight return
            // early.
            this.IsReadyToProcessCommunications = false;

            var commManager = (CommunicationManager)Model.Installation.Installation.GetInstance().CommunicationManager;
            commManager.CommunicationChanged -= this.CommunicationManager_CommunicationChanged;

            // Disposing is still logged because ViewModel has not been cleared yet.
            this.CurrentState = ActionStates.Disposing;

            // desbloquear el último evento WaitOne
            this.SyncWait.Set();
            // SyncWait is set first so that a thread blocked in SendCommandSync returns before the
            // derived cleanup and the disposal of the event.
            this.OnDismiss();
            this.ViewModel = null;
            this.CurrentAction = null;
            this.SyncWait.Dispose();
            // ViewModel is null by now, so this state is raised through StateChanged but not
            // written to the history, and the event's action is null.
            this.CurrentState = ActionStates.Disposed;
        }

        public void Execute()
        {
            // Marks the view model as busy for the whole blocking sequence and restores readiness
            // once OnExecute returns.
            this.SetIsReady(false);

            this.CurrentState = ActionStates.Running;

            // Notifications are accepted only after the state is Running, which SendCommandSync
            // also requires.
            this.IsReadyToProcessCommunications = true;

            if (CurrentAction != null)
            {
                if (this.CurrentState != ActionStates.Disposing || this.CurrentState != ActionStates.Disposed)
                {
                    OnExecute();
                }
            }

            this.SetIsReady(true);
        }

        protected virtual void OnSetup()
        {
            // no hay nada en este momento, pero añadida por si en derivadas es útil
        }

        protected virtual void OnDismiss()
        {
            // no hay nada en este momento, pero añadida por si en derivadas es útil
        }

        /// <summary>
        /// Skips blank text, and skips any text once Dismiss has cleared the view model.
        /// </summary>
        protected void LogToHistory(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || ViewModel == null)
            {
                return;
            }

            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                ViewModel.LastActionInfoMessage = text;
                // Each history entry is prefixed with the local short time.
                ViewModel.HistoryInformations.Add($"{DateTime.Now.ToShortTimeString()} {text}");
            });
        }

        protected void SetIsReady(bool isReady)
        {
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                // The null check runs inside the dispatched action, so it reads ViewModel as it is
                // when the action runs.
                if (ViewModel != null)
                {
                    ViewModel.IsReady = isReady;
                }
            });
        }

        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Replies that arrive before Execute or after Dismiss are dropped.
            if (!this.IsReadyToProcessCommunications)
            {
                return;
            }

            // Mensaje de acción ejecutada (avanzado)
            if (e.Command is Notify_ExecuteDaliActionAdvanced)
            {
                var notifyDali = e.Command as Notify_ExecuteDaliActionAdvanced;
                string sending = $"{UILabels.Receiving.Localize()}";
                string strAction = notifyDali.Action.Localize();
                string daliSetupStates = notifyDali.DaliSetupState.Localize();
                string daliErrorCode = notifyDali.DaliErrorCode.Localize();


                // Advanced replies are always logged; on success the derived handler decides
                // whether to release the wait.
                if (notifyDali.DaliErrorCode == Notify_ExecuteDaliAction.DaliErrorCodes.None)
                {
                    LogToHistory($"{sending} {strAction} - {daliSetupStates}");
                    OnManageControllerData(notifyDali);
                }
                else
                {
                    // On error the sequence is released right away, and because the state is no
                    // longer Running, every later SendCommandSync returns without sending.
                    LogToHistory($"{sending} {strAction} - {daliSetupStates} {daliErrorCode}");
                    this.CurrentState = ActionStates.Error;
                    SyncWait.Set();
                }

                return;

            }
            else if (e.Command is Notify_ExecuteDaliAction)
            {
                // Plain replies are not logged on success.
                var notificationExecDali = e.Command as Notify_ExecuteDaliAction;

                if (notificationExecDali.DaliErrorCode == Notify_ExecuteDaliAction.DaliErrorCodes.None)
                {
                    OnManageControllerData(notificationExecDali);
                }
                else
                {
                    // Message is set before the state so that the Error entry in the log carries
                    // the localized error code.
                    Message = notificationExecDali.DaliErrorCode.Localize();
                    this.CurrentState = ActionStates.Error;
                    SyncWait.Set();
                }
            }
        }

        internal void SendCommand(IBaseCommand command)
        {
            var commManager = (CommunicationManager)Model.Installation.Installation.GetInstance().CommunicationManager;
            commManager.SendCommand(command);
        }

        /// <summary>
        /// Envía un comando a la placa para solicitar un comando dali y espera hasta que se devuelve una respuesta de esta
        /// </summary>
        /// <param name="command"></param>
        internal void SendCommandSync(IBaseCommand command, int milliSecsToWait = 0)
        {
            // Once the state has left Running through an error, a timeout or Dismiss, each
            // remaining step of the sequence becomes a no-op.
            if (CurrentState != ActionStates.Running)
            {
                return;
            }

            // Por seguridad hacemos un SyncWait.Reset para evitar que si en algún momento llegara un mensaje no solicitado desbloqueara el SyncWait.WaitOne.           
            SyncWait.Reset();

            // Blocks up to 180000 ms for a handler to call Set.
            SendCommand(command);

            // After a timeout the state becomes Error, so the remaining steps of the sequence are skipped.
            if (!SyncWait.WaitOne(WaitCommandDefaultTimeout))
            {
                this.CurrentState = ActionStates.Error;
                return;
            }

            // The extra pause runs only after a reply has arrived, never after a timeout.
            if (milliSecsToWait > 0)
            {
                Thread.Sleep(milliSecsToWait);
            }
        }

        /// <summary>
        /// Comando que se manda a la placa para pedir la tabla RamOut
        /// </summary>
        protected static IBaseCommand GetReadAllRamOutTableCommand(string sin, string subnetSinAddress)
        {
            // Requests the RamOut table with the arguments 19 and 132; ReadRamOutByteArray needs
            // at least 132 reply bytes.
            return CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(sin, subnetSinAddress,
                DaliActionsAdvanced.ReadRamOutputTable, 19, 132);
        }

        /// <summary>
        /// Comando que se manda a la placa para pedir los comandos DALI directos de la tabla RamOut
        /// </summary>
        protected static IBaseCommand GetReadDirectDaliCdmRamOutTableCommand(string sin, string subnetSinAddress)
        {
            return CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(sin, subnetSinAddress,
                DaliActionsAdvanced.ReadRamOutputTable, 21, 2);
        }

        /// <summary>
        /// Comando que se manda a la placa para pedir el campo CurRndIdx de la tabla RamOut
        /// </summary>
        protected static IBaseCommand GetReadCurRndIdxRamOutTableCommand(string sin, string subnetSinAddress)
        {
            return CommunicationManagerFactory.GetCommand_DaliExecuteSetupAdvanced(sin, subnetSinAddress,
                DaliActionsAdvanced.ReadRamOutputTable, 19, 2);
        }

        /// <summary>
        /// Lectura del campo CurRndIdx
        /// </summary>
        protected static void ReadCurrentRnd(IList<byte> replyBytes, DaliAdvancedSetupViewModel viewModel)
        {
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                viewModel.DiscoveredDevices.Clear();
                byte countRandom = replyBytes[0];


                if (replyBytes[1] != 0xFF && countRandom > 0)
                {
                    viewModel.IndexOfSelectedRandom = replyBytes[1] - 1;
                }
                else
                {
                    viewModel.IndexOfSelectedRandom = null;
                }

                for (int i = 0; i < countRandom; i++)
                {
                    var isActive =
                        viewModel.IndexOfSelectedRandom.HasValue &&
                        viewModel.IndexOfSelectedRandom.Value == i;
                    viewModel.DiscoveredDevices.Add(new DiscoveredDeviceItem(i, isActive));
                }
                // Random-address actions are enabled only when at least one entry was read.
                viewModel.IsRandomAddressActionEnabled = viewModel.DiscoveredDevices.Count > 0;
            });
        }

        /// <summary>
        /// Lectura del campo CurRndIdx
        /// </summary>
        protected static IList<DiscoveredDeviceItem> ReadCurrentRnd(IList<byte> replyBytes)
        {
            var resultList = new List<DiscoveredDeviceItem>();
            var resultIndexSelected = -1;

            byte countRandom = replyBytes[0];
            if (replyBytes[1] != 0xFF && countRandom > 0)
            {
                resultIndexSelected = replyBytes[1] - 1;
            }

            for (int i = 0; i < countRandom; i++)
            {
                var isActive =
                    resultIndexSelected != -1 &&
                    resultIndexSelected == i;

                resultList.Add(new DiscoveredDeviceItem(i, isActive));
            }

            return resultList;
        }

        /// <summary>
        /// Lectura de la tabla RamOut
        /// </summary>
        protected static void ReadRamOutByteArray(IList<byte> replyBytes, DaliAdvancedSetupViewModel viewModel, bool useSelectedRandom = false)
        {
            // Replies shorter than 132 bytes leave the view model unchanged, since the loop reads
            // up to index 68 + 63 = 131.
            if (replyBytes.Count < 132)
            {
                return;
            }
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                viewModel.DiscoveredDevices.Clear();
                byte countRandom = replyBytes[0];


                if (replyBytes[1] != 0xFF && countRandom > 0)
                {
                    viewModel.IndexOfSelectedRandom = replyBytes[1] - 1;
                }
                else
                {
                    viewModel.IndexOfSelectedRandom = null;
                }

                for (int i = 0; i < countRandom; i++)
                {
                    var isActive =
                        viewModel.IndexOfSelectedRandom.HasValue &&
                        viewModel.IndexOfSelectedRandom.Value == i;
                    viewModel.DiscoveredDevices.Add(new DiscoveredDeviceItem(i, isActive));
                }
                viewModel.IsRandomAddressActionEnabled = viewModel.DiscoveredDevices.Count > 0;
                viewModel.ConfiguredDevices.Clear();
                // Each of the 64 short addresses has a diagnostic byte at 4 + address and a device
                // type byte at 68 + address. For example, address 5 uses bytes 9 and 73.
                for (int shortAddress = 0; shortAddress < 64; shortAddress++)
                {
                    if (GetIsUsedForAddress(replyBytes[4 + shortAddress]))
                    {
                        var isInConflictForAddress = GetIsInConflictsForAddress(replyBytes[4 + shortAddress]);
                        // Addresses in conflict get an empty device type. Quality comes from the
                        // same diagnostic byte.
                        var configuredDevice = new ConfiguredDeviceItem(shortAddress)
                        {
                            IsInConflict = isInConflictForAddress,
                            DeviceType = (!isInConflictForAddress)
                                     ? GetDeviceType(replyBytes[68 + shortAddress])
                                     : string.Empty,
                            Quality = GetQualityIndex(replyBytes[4 + shortAddress])
                        };

                        // Links the device to the signal with the same ballast id. SingleOrDefault
                        // throws if two signals share that id.
                        var srcSignal = viewModel.OriginalVmDaliSignals.SingleOrDefault(s => s.BallastId == shortAddress);

                        if (srcSignal != null)
                        {
                            configuredDevice.SignalId = srcSignal.BallastId;
                            configuredDevice.SignalName = srcSignal.Name;
                        }

                        viewModel.ConfiguredDevices.Add(configuredDevice);
                    }
                }
                // Short-address actions are enabled only when at least one address is in use.
                viewModel.IsShortAddressActionEnabled = viewModel.ConfiguredDevices.Count > 0;
            });
        }

        private static bool GetIsUsedForAddress(byte info)
        {
            // An address counts as used unless its diagnostic byte has the MissingShortAddress
            // flag.
            return !((DiagnosticInfo)info).HasFlag(DiagnosticInfo.MissingShortAddress);
        }

        private static bool GetIsInConflictsForAddress(byte info)
        {
            return ((DiagnosticInfo)info).HasFlag(DiagnosticInfo.ConflictShortAddress);
        }

        private static int? GetQualityIndex(byte info)
        {
            // Keeps the low four bits and multiplies by 10. For example, 0x27 gives 7, which gives
            // 70, and a result of 0 becomes null.
            var index = info & 0b00001111;
            int? result = Convert.ToInt32(index) * 10;
            return result.Value != 0 ? result : null;
        }

        private static string GetDeviceType(byte devType)
        {
            return ((DeviceType)devType).Localize();
        }
    }
}
