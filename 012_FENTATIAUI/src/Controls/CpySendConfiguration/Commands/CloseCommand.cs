/*
 * Closes the copy-send configuration view through its view model. Execute first sets the view
 * model's IsDone flag and then asks the view model to unsubscribe its events. CanExecute returns
 * true whenever the command holds a view model. A dispatcher is captured at construction.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;

namespace FENTATIA.UI.Controls.CpySendConfiguration.Commands
{

    /// <summary>
    /// This class is a command handler for the close command
    /// </summary>
    public class CloseCommand : ICommand
    {
        #region Fields

        private readonly UcCpySendConfigurationViewModel _cpySendConfigurationViewModel;
        protected static Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dispatcher.
        /// </summary>
        /// <value>The dispatcher.</value>
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion

        #region Constructors

        public CloseCommand(UcCpySendConfigurationViewModel cpySendConfigurationViewModel)
        {
            // Uses the WPF application's dispatcher when an Application object exists, otherwise
            // the dispatcher of the thread that builds the command, so construction also works
            // where no Application is running.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _cpySendConfigurationViewModel = cpySendConfigurationViewModel;
        }

        #endregion

        #region Public Methods

        #region ICommand methods

        public bool CanExecute(object parameter)
        {
            if (_cpySendConfigurationViewModel == null)
                return false;
            return true;
        }

        public void Execute(object parameter)
        {
            _cpySendConfigurationViewModel.IsDone = true;
            _cpySendConfigurationViewModel.UnSubscribeEvents();
        }

        #endregion

        #endregion

    }
}
