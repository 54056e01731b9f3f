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
    /// Commando para realizar a adição da localização no contexto juntamente com todos os sub-itens que ela possui.
    /// </summary>
    public class AddLocationToContextWithNestedCommand : ICommand
    {
        /// <summary>
        /// Enabled for any selected row, whatever its kind. Only a running task, live data on the
        /// installation, or an empty selection disable it.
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

            // IsLiveDataEnabled comes from the installation here, not from the view model whose
            // notification triggers the re-query.
            return CurrInstallation.IsTaskInProgress == false &&
                   CurrInstallation.IsLiveDataEnabled == false &&
                   _ucLocationViewModel.SelectedItem != null;
        }

        /// <summary>
        /// Commando para realizar a adição da localização no contexto juntamente com todos os sub-itens que ela possui.
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public AddLocationToContextWithNestedCommand(UcLocationViewModel ucLocationViewModel)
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

            // true also adds the sub-items. This flag is the only difference from the plain add
            // command, which passes false.
            ContextHelper.GetInstance().AddToContext(_ucLocationViewModel.SelectedItem.Id, true);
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
