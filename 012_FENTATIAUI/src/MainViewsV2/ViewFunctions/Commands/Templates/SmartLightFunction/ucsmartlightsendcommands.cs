using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmartLightFunction
{
    #region SendDataCommandToggleSequenceA
    /// <summary>
    /// Sends a fixed level of 5003 with colour -1 and the None option and enable sets, replacing
    /// whatever the panel held.
    /// </summary>
    public class SendDataCommandToggleSequenceA : ICommand
    {
        #region Variables
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion Variables

        #region ICommand Members
        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// True whenever a view model was given; whether a function exists is checked in Execute
        /// instead.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucSmartLightCommandViewModel == null)
            {
                return false;
            }

            return true;
        }

        #region Constructor,Initialize
        public SendDataCommandToggleSequenceA(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF application is running.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }
        #endregion
        #region ICommand Members

        public void Execute(object parameter)
        {
            // The values go through the view model's properties, so bound controls show the
            // toggle's values after the send.
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5003;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
        #endregion
    }
    #endregion

    #region SendDataCommandToggleDisable
    /// <summary>
    /// Same as the sequence A toggle, but sends level 5009.
    /// </summary>
    public class SendDataCommandToggleDisable : ICommand
    {
        #region Variables
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion Variables

        #region ICommand Members

        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucSmartLightCommandViewModel == null)
            {
                return false;
            }

            return true;
        }

        #region Constructor,Initialize
        public SendDataCommandToggleDisable(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }
        #endregion
        #region ICommand Members

        public void Execute(object parameter)
        {
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5009;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
        #endregion
    }
    #endregion

    #region SendDataCommandToggleCalibration
    /// <summary>
    /// Same as the other toggles, but sends level 5018, which is also the view model's LevelMax.
    /// </summary>
    public class SendDataCommandToggleCalibration : ICommand
    {
        #region Variables
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion Variables

        #region ICommand Members

        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucSmartLightCommandViewModel == null)
            {
                return false;
            }

            return true;
        }

        #region Constructor,Initialize
        public SendDataCommandToggleCalibration(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }
        #endregion
        #region ICommand Members

        public void Execute(object parameter)
        {
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5018;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
        #endregion
    }
    #endregion

    #region SendDataCommand
    /// <summary>
    /// Sends the Level, Colour, Option and Enable the panel currently holds, without changing them.
    /// </summary>
    public class SendDataCommand : ICommand
    {
        #region Variables
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion Variables

        #region ICommand Members

        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucSmartLightCommandViewModel == null)
            {
                return false;
            }

            return true;
        }

        #region Constructor,Initialize
        public SendDataCommand(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }
        #endregion
        #region ICommand Members

        public void Execute(object parameter)
        {
            // SendToController checks for a function again, so both guards must stay in agreement.
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
        #endregion
    }
    #endregion

    #region SendDataCommandToggleSequenceB
    /// <summary>
    /// Same as the sequence A toggle, but sends level 5006 (sequence B start/stop).
    /// </summary>
    public class SendDataCommandToggleSequenceB : ICommand
    {
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;

        public event EventHandler CanExecuteChanged;

        public SendDataCommandToggleSequenceB(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }

        public bool CanExecute(object parameter)
        {
            return _ucSmartLightCommandViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5006;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
    }
    #endregion

    #region SendDataCommandToggleForceOn
    /// <summary>
    /// Same as the sequence A toggle, but sends level 5012 (force 100% on/off).
    /// </summary>
    public class SendDataCommandToggleForceOn : ICommand
    {
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;

        public event EventHandler CanExecuteChanged;

        public SendDataCommandToggleForceOn(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }

        public bool CanExecute(object parameter)
        {
            return _ucSmartLightCommandViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5012;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
    }
    #endregion

    #region SendDataCommandToggleForceOff
    /// <summary>
    /// Same as the sequence A toggle, but sends level 5015 (force 0% on/off).
    /// </summary>
    public class SendDataCommandToggleForceOff : ICommand
    {
        private readonly UcSmartLightCommandViewModel _ucSmartLightCommandViewModel;

        public event EventHandler CanExecuteChanged;

        public SendDataCommandToggleForceOff(UcSmartLightCommandViewModel ucSmartLightCommandViewModel)
        {
            _ucSmartLightCommandViewModel = ucSmartLightCommandViewModel;
        }

        public bool CanExecute(object parameter)
        {
            return _ucSmartLightCommandViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucSmartLightCommandViewModel.CurrentFunction != null)
            {
                _ucSmartLightCommandViewModel.Level = 5015;
                _ucSmartLightCommandViewModel.Colour = -1;
                _ucSmartLightCommandViewModel.Option = SmartLightOptionSet.None;
                _ucSmartLightCommandViewModel.Enable = SmartLightEnableAutomationSet.None;
                _ucSmartLightCommandViewModel.SendToController();
            }
        }
    }
    #endregion
}
