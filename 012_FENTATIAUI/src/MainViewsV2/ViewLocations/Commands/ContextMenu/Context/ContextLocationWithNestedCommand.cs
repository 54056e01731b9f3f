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
    /// Commando para gerar contexto da localização e seus elementos filhos.
    /// </summary>
    public class ContextLocationWithNestedCommand : ICommand
    {
        /// <summary>
        /// Same gate as the other context commands: no running task, live data off on the
        /// installation, and a selected row of any kind.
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

            // These conditions are re-evaluated only when SelectedItem or IsLiveDataEnabled change
            // on the view model.
            return CurrInstallation.IsTaskInProgress == false &&
                   CurrInstallation.IsLiveDataEnabled == false &&
                   _ucLocationViewModel.SelectedItem != null;
        }

        /// <summary>
        /// Commando para gerar contexto da localização e seus elementos filhos.
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public ContextLocationWithNestedCommand(UcLocationViewModel ucLocationViewModel)
        {
            // Without a WPF Application, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null
                           ? Application.Current.Dispatcher
                           : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            // DeregisterEvents must undo this subscription, or the view model keeps the command
            // alive.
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

            // true brings the nested elements into the context. This flag is the only difference
            // from the plain context command.
            ContextHelper.GetInstance().CreateContextBy(_ucLocationViewModel.SelectedItem.Id, true);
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
