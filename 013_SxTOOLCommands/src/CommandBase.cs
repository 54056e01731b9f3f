using SxTOOL.Commands;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;

namespace SxTOOL.Commands
{
    /// <summary>
    /// Base class for all Commands, implements ICommand interface.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        #region Events

        /// <summary>
        /// CanExecuteChanged
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        #endregion



        #region Constructors

        /// <summary>
        /// Constructors de clase base
        /// </summary>
        /// <param name="viewModel">ViewModel to enable or disable de CanExecuteChange event</param>
        protected CommandBase(System.ComponentModel.INotifyPropertyChanged viewModel)
        {
            // A null view model throws here. After subscribing, the view model holds a reference
            // to the command for as long as the view model lives.
            viewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnViewModelPropertyChanged);
        }

        #endregion



        #region Properties

        /// <summary>
        /// Installation sigleton
        /// </summary>
        protected static Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// ConfigurationMode sigleton
        /// </summary>
        protected static ConfigurationModel CfgModel => ConfigurationModel.Instance;

        /// <summary>
        /// ConfigurationMode sigleton
        /// </summary>
        protected static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        /// <summary>
        /// ContextHelper sigleton
        /// </summary>
        protected static ContextHelper Context => ContextHelper.GetInstance();

        #endregion



        #region Protected Methods

        /// <summary>
        /// Each derived command decides which view-model property changes lead to
        /// OnCanExecuteChanged.
        /// </summary>
        protected abstract void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e);

        /// <summary>
        /// Raised CanExecuteChange event
        /// </summary>
        /// <param name="e">Event agrs</param>
        protected void OnCanExecuteChanged(EventArgs e)
        {
            // The event field starts with an empty delegate, so this call has a target even when
            // there are no subscribers.
            CanExecuteChanged?.Invoke(this, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public abstract bool CanExecute(object parameter);

        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public abstract void Execute(object parameter);

        /// <summary>
        /// Notifies the can execution changed.
        /// </summary>
        public void NotifyCanExecutionChanged()
        {
            // Routed through the application dispatcher at Background priority, so callers on
            // other threads can use it. Application.Current must be non-null when this runs.
            FENTATIA.UI.Extensions.WPFControlThreadingExtensions.InvokeIfRequired(System.Windows.Application.Current.Dispatcher,
                () => { OnCanExecuteChanged(new EventArgs()); }, System.Windows.Threading.DispatcherPriority.Background);
        }

        #endregion
    }
}
