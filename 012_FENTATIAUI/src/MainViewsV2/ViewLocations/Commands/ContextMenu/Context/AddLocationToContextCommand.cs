using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.Context
{
    /// <summary>
    /// Commando para realizar a adição da localização no contexto, apenas a localização, sem seus sub-itens.
    /// </summary>
    public class AddLocationToContextCommand : ICommand
    {
        /// <summary>
        /// Any selected row enables this command, whatever its kind. Unlike copy and paste, it does
        /// not require a location row.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        private readonly UcLocationViewModel _ucLocationViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Verifica se o comando pode ser executado
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_ucLocationViewModel == null)
            {
                return false;
            }

            // Live data is read from the installation here, while the re-query below is triggered
            // by the view model's IsLiveDataEnabled notification.
            return CurrInstallation.IsTaskInProgress == false &&
                   CurrInstallation.IsLiveDataEnabled == false &&
                   _ucLocationViewModel.SelectedItem != null;
        }

        /// <summary>
        /// Commando para realizar a adição da localização no contexto, apenas a localização, sem seus sub-itens.
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public AddLocationToContextCommand(UcLocationViewModel ucLocationViewModel)
        {
            // Without a WPF Application, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null
                           ? Application.Current.Dispatcher
                           : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            // Only the view model is watched. DeregisterEvents must undo this subscription, or the
            // view model keeps the command alive.
            _ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        /// <summary>
        /// Desliga os eventos associados ao comando
        /// </summary>
        public void DeregisterEvents()
        {
            _ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        /// <summary>
        /// Evento que indica se houve uma mudança no ucLocationViewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Indica a execução do commando
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }

            // false adds the location alone, and the nested variant passes true to the same call.
            // The Id is handed over as is, and resolving it is left to ContextHelper.
            ContextHelper.GetInstance().AddToContext(_ucLocationViewModel.SelectedItem.Id, false);
        }

        /// <summary>
        /// Retorna a instancia atual da instalação
        /// </summary>
        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }
    }
}
