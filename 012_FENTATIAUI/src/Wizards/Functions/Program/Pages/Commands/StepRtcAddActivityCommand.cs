/*
 * Command that appends a new, empty RtcActivityViewModel to the function view model's
 * RtcActivities collection. It listens to the view model's PropertyChanged and raises
 * CanExecuteChanged whenever SelectedRtcActivity changes, routing the raise through the dispatcher
 * picked at construction. DeregisterEvents removes that subscription again, so call it when the
 * command is no longer needed.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class StepRtcAddActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Verifica possibilità del comando
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Returns true for any parameter once a view model is present; the constructor already
            // dereferences the view model, so a null one fails there.
            if (_fnViewModel == null) return false;
            return true;
        }

        public StepRtcAddActivityCommand(FnViewModel fnViewModel)
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        void FnViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedRtcActivity changes trigger a re-query; other property names are
            // ignored.
            if (e.PropertyName.Equals("SelectedRtcActivity"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                });
            }
        }

        /// <summary>
        /// Aggiunge una nuova attività RTC
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Each call adds a fresh activity at the end, whatever the parameter or the current
            // selection.
            _fnViewModel.RtcActivities.Add(new RtcActivityViewModel());
        }

        private Installation CurrInstallation => Installation.GetInstance();
    }
}
