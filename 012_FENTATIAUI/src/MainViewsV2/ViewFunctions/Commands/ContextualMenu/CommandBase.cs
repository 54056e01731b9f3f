/*
 * Abstract ICommand base that subscribes to the owning view model's PropertyChanged and routes it
 * to an abstract handler, so each subclass decides which property changes cause a requery.
 * Installation and ContextHelper are read through static accessors that fetch their shared
 * instances on every use.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;

    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Starts with an empty handler, so the event can be raised without subscribers.
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        protected static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        protected static ContextHelper Context
        {
            get
            {
                return ContextHelper.GetInstance();
            }
        }

        protected CommandBase(INotifyPropertyChanged viewModel)
        {
            // The view model keeps a reference to the command through this subscription.
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected void OnCanExecuteChanged(EventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, e);
            }
        }

        protected abstract void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e);

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);
    }
}
