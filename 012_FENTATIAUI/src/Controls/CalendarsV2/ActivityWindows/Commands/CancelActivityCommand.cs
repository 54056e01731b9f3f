using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.Commands
{
    /// <summary>
    /// Ends the dialog through IsDone and leaves IsConfirmed untouched, which is how a cancel
    /// differs from a confirm.
    /// </summary>
    public class CancelActivityCommand : ICommand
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
            // Unlike confirm, this does not depend on IsValid, so cancel stays available while the
            // input is invalid.
            if (_activityCommandViewModel == null)
                return false;

            return true;
        }

        public CancelActivityCommand(ActivityViewModel compileManagerViewModel)
        {
            // Uses the same dispatcher choice as the confirm command: the application dispatcher,
            // or the current thread's.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _activityCommandViewModel = compileManagerViewModel;
            _activityCommandViewModel.PropertyChanged += _activityCommandViewModel_PropertyChanged;
        }


        private void _activityCommandViewModel_PropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-queries availability when ActivityName changes, marshalled to the captured
            // dispatcher.
            if (e.PropertyName.Equals("ActivityName"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Déclenchera ICommand.CanExecuteChanged ici
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            _activityCommandViewModel.IsDone = true;
        }
    }
}
