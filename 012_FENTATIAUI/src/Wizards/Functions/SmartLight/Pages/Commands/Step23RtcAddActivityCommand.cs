/*
 * Command that appends a new, empty RtcActivityViewModel to the function view model's
 * RtcActivities. It can run whenever it holds a view model, and it raises CanExecuteChanged
 * through the UI dispatcher each time SelectedRtcActivity changes. DeregisterEvents drops its
 * PropertyChanged subscription.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class Step23RtcAddActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            // Does not depend on the current selection, so adding stays available while nothing is
            // selected.
            return _fnViewModel != null;
        }

        public Step23RtcAddActivityCommand(FnViewModel fnViewModel)
        {
            // Uses the application's dispatcher when a WPF Application exists and otherwise the
            // dispatcher of the thread constructing the command.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _fnViewModel = fnViewModel;
            // This subscription keeps the command referenced by the view model until
            // DeregisterEvents removes it.
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        private void FnViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_fnViewModel.SelectedRtcActivity)))
            {
                // Raised through InvokeIfRequired on the stored dispatcher, because command
                // listeners in WPF are bound to the UI thread.
                Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
            }
        }

        public void Execute(object parameter)
        {
            _fnViewModel.RtcActivities.Add(new RtcActivityViewModel());
        }

        #region PROPERTIES

        private Installation CurrInstallation => Installation.GetInstance();
        #endregion
    }
}
