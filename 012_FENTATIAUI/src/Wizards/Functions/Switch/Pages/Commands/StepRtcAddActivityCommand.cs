/*
 * Implements the command that appends a new, default RtcActivityViewModel to the RtcActivities
 * collection of the FnViewModel it is built with. The constructor subscribes to that view model's
 * PropertyChanged. When SelectedRtcActivity changes, the command re-raises CanExecuteChanged on
 * the captured dispatcher. DeregisterEvents must be called to undo that subscription.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class StepRtcAddActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_fnViewModel == null)
                return false;

            return true;
        }

        public StepRtcAddActivityCommand(FnViewModel fnViewModel)
        {
            // Falls back to the calling thread's dispatcher when no WPF Application exists, so the
            // command still has a dispatcher to raise events on.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            // The view model's event keeps a reference to this command until DeregisterEvents
            // removes the handler.
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        private void FnViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRtcActivity"))
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            _fnViewModel.RtcActivities.Add(new RtcActivityViewModel());
        }

        private Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();
    }
}
