using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.Commands
{
    /// <summary>
    /// Confirms the dialog by setting IsConfirmed and IsDone on the view model. It is available
    /// only while the view model reports IsValid.
    /// </summary>
    public class ConfirmActivityCommand : ICommand
    {
        private readonly ActivityViewModel _activityCommandViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        ///     Événement qui se produit lorsque la commande devient disponible ou plus disponibilité.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        ///     Détermine si cette commande peut s'exécuter dans son état actuel.
        /// </summary>
        /// <returns>
        ///     Valeur de <see cref="T:System.Boolean" /> true si cette commande peut être exécutée, faux dans le cas contraire.
        /// </returns>
        /// <param name="parameter">
        ///     Données utilisées par la commande.  Si la commande n'a pas besoin de transmettre des données,
        ///     cet objet peut avoir la valeur null.
        /// </param>
        public bool CanExecute(object parameter)
        {
            return _activityCommandViewModel != null && _activityCommandViewModel.IsValid;
        }


        public ConfirmActivityCommand(ActivityViewModel compileManagerViewModel)
        {
            // Uses the application dispatcher when one exists, otherwise the current thread's, so
            // CanExecuteChanged is raised on the UI thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _activityCommandViewModel = compileManagerViewModel;
            // This subscription lets the view model hold a reference to the command for as long as
            // the view model lives.
            _activityCommandViewModel.PropertyChanged += _activityCommandViewModel_PropertyChanged;
        }


        private void _activityCommandViewModel_PropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsValid feeds CanExecute, so other property changes do not re-query the
            // command.
            if (e.PropertyName.Equals("IsValid"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Déclenchera ICommand.CanExecuteChanged ici
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            // IsConfirmed is set before IsDone so that anything reacting to IsDone already sees
            // the confirmation.
            _activityCommandViewModel.IsConfirmed = true;
            _activityCommandViewModel.IsDone = true;
        }
    }
}
