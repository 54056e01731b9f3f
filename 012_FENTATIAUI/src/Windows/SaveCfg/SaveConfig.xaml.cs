/*
 * Shows a modal progress dialog while the configuration model saves on a worker thread, then
 * reports whether the save succeeded. Save or SaveAs starts the model call, sets a wait cursor and
 * opens the dialog with ShowDialog. The dialog stays open until the event service publishes the
 * configuration Save event in its End state; the handler then clears the cursor and closes the
 * window. The result is read only after the worker task has also finished. The subscription made
 * in the constructor is released when the window closes, and SaveCfgStep supplies the single bound
 * progress row.
 */
using DevExpress.Xpf.Core;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FENTATIA.Events;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Configurations.Events;
using FENTATIA.UI.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;

namespace FENTATIA.UI.Windows.SaveCfg
{
    public partial class SaveConfig : DXWindow
    {
        #region Private Fields

        /// <summary>
        /// Handle returned by Subscribe in the constructor; DXWindow_Closing passes it to
        /// UnSubscribe so this window stops receiving Save events once it closes.
        /// </summary>
        private int _eventServiceObserverId;
        /// <summary>
        /// Written on the worker thread by the model's Save or SaveAs and read only after
        /// Task.WaitAll, so the caller sees the value from the finished task.
        /// </summary>
        private bool _isSaved;

        #endregion Private Fields

        #region Ctor

        public SaveConfig()
        {

            InitializeComponent();

            // Builds the one row shown in listViewAction: index 0, localized saving text, empty
            // sub-text, and the Running state with its spinner already turned on.
            var stepLst = new ObservableCollection<SaveCfgStep>();
            SaveCfgStep src = new SaveCfgStep()
            {
                CurrentState = StatesEnum.Running,
                IsRotating = true,
                Index = 0,
                MainDescription = UILabels.SavingTheConfiguration.Localize(),
                SubDescription = ""
            };
            stepLst.Add(src);
            listViewAction.ItemsSource = stepLst;

            // The subscription is made here, before the dialog is shown, so an End event published
            // during the save is not missed.
            _eventServiceObserverId = EventSrv.Subscribe(OnEventPublished, FENTATIA.Model.Configurations.Events.Save.Name, BaseEventFilter.FilterRules.Match);
        }

        #endregion Ctor

        #region Private Properties

        /// <summary>
        /// Asks the factory for the event service on each access rather than keeping a reference;
        /// Subscribe and UnSubscribe both go through it.
        /// </summary>
        private IEventService EventSrv
        {
            get { return FactoryEventService.GetEventService(); }
        }

        #endregion Private Properties

        #region Public Propertes

        public int ProgressBarFullLength { get; set; }

        #endregion Public Propertes

        #region Event Handlers

        /// <summary>
        /// Makes each title-bar button invisible (opacity 0) and unclickable, so the user cannot
        /// close, resize or minimize the dialog; only the End event handled in OnEventPublished
        /// closes it.
        /// </summary>
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var closeBtn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            closeBtn.IsHitTestVisible = false;
            closeBtn.Opacity = 0;

            var minMaxBtn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            minMaxBtn.IsHitTestVisible = false;
            minMaxBtn.Opacity = 0;

            var maxBtn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            maxBtn.IsHitTestVisible = false;
            maxBtn.Opacity = 0;

            var minBtn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            minBtn.IsHitTestVisible = false;
            minBtn.Opacity = 0;


            var normBtn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            normBtn.IsHitTestVisible = false;
            normBtn.Opacity = 0;

        }

        /// <summary>
        /// Returns the model's own Save result, not merely the fact that the dialog closed.
        /// </summary>
        public bool Save(bool generateNewGuid = false)
        {
            var t = Task.Factory.StartNew(() =>
            {
                // Runs on a worker thread so the dialog can pump messages while the model saves;
                // the window only closes when the save's End event arrives.
                _isSaved = ConfigurationModel.Instance.Save();
            });
            Mouse.OverrideCursor = Cursors.Wait;
            // Blocks until OnEventPublished closes the window on the save's End event.
            ShowDialog();
            // Ensures the worker has fully finished and assigned _isSaved before it is read, even
            // though the dialog may close as soon as End is published.
            Task.WaitAll(t);
            return  _isSaved;
        }

        /// <summary>
        /// Works like Save but calls the model's SaveAs and returns its result.
        /// </summary>
        public bool SaveAs()
        {
            var t = Task.Factory.StartNew(() =>
            {
                _isSaved = ConfigurationModel.Instance.SaveAs();
            });
            // Reset to null when the save's End event closes the window.
            Mouse.OverrideCursor = Cursors.Wait;
            ShowDialog();
            Task.WaitAll(t);
            return _isSaved;
        }

        private void OnEventPublished(IEventArgs ea)
        {
            // Only the save's End ends the dialog; its Begin leaves it open.
            if (ea.Event is FENTATIA.Model.Configurations.Events.Save)
            {
                switch (((FENTATIA.Model.Configurations.Events.Save)ea.Event).State)
                {
                    case FENTATIA.Model.Configurations.ConfigurationEventBase.States.Begin:
                        { break; }
                    case FENTATIA.Model.Configurations.ConfigurationEventBase.States.End:
                        {
                            // The event may be raised off the UI thread, so the cursor reset and
                            // Close are handed to the window's Dispatcher; both touch WPF state
                            // owned by that thread.
                            this.Dispatcher.InvokeIfRequired(() =>
                            {
                                Mouse.OverrideCursor = null;
                                this.Close();
                            }, DispatcherPriority.Normal);

                            break;
                        }
                    default:
                        { break; }
                }
            }
        }

        /// <summary>
        /// Runs however the window closes, so the Save subscription never outlives the dialog.
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            EventSrv.UnSubscribe(_eventServiceObserverId);
        }

        #endregion Event Handlers
    }

    #region SaveCfgStep
    /// <summary>
    /// Bindable view model for one row of the progress list; each property setter raises
    /// PropertyChanged only when the value really changes.
    /// </summary>
    public class SaveCfgStep : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        internal virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _isRotating;
        public bool IsRotating
        {
            get
            {
                return this._isRotating;
            }
            set
            {
                if (_isRotating == value)
                {
                    return;
                }
                _isRotating = value;
                OnPropertyChanged("IsRotating");
            }
        }

        private int _index;
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        private string _mainDescription;
        public string MainDescription
        {
            get
            {
                return _mainDescription;
            }
            set
            {
                if (_mainDescription != value)
                {
                    _mainDescription = value;
                    OnPropertyChanged("MainDescription");
                }
            }
        }

        private string _subDescription;
        public string SubDescription
        {
            get
            {
                return _subDescription;
            }
            set
            {
                if (_subDescription != value)
                {
                    _subDescription = value;
                    OnPropertyChanged("SubDescription");
                }
            }
        }

        private StatesEnum _currentState;
        public StatesEnum CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                // Besides notifying, the setter keeps IsRotating in step with the state: Running
                // turns the spinner on, and any other state turns it off. Setting the same state
                // again changes nothing.
                if (_currentState != value)
                {
                    _currentState = value;
                    OnPropertyChanged("CurrentState");

                    if (_currentState == StatesEnum.Running || _currentState == StatesEnum.Running)
                    {
                        IsRotating = true;
                    }
                    else
                    {
                        IsRotating = false;
                    }
                }
            }
        }
    }
    #endregion SaveCfgStep
}
