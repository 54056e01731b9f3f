using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste
{
    /// <summary>
    /// Commando para realizar a exclusão da localização sem excluir os objetos dentro dele. 
    /// Os objetos dentro da localização vão para o management folder
    /// </summary>
    public class DeleteLocationButKeepObjectsCommnad : ICommand
    {
        /// <summary>
        /// Offered only for location rows other than the trash, the technical area and leafs. The
        /// family checks compare the row's Family with localized names.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        private readonly UcLocationViewModel _ucLocationViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Retorna a instancia atual da instalação
        /// </summary>
        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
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

            if (_ucLocationViewModel == null)
            {
                return false;
            }

            if (CurrInstallation.IsTaskInProgress)
            {
                return false;
            }

            if (_ucLocationViewModel.SelectedItem == null)
            {
                return false;
            }

            if (_ucLocationViewModel.IsLiveDataEnabled)
            {
                return false;
            }

            if (_ucLocationViewModel.SelectedItem.IsLocation == false)
            {
                return false;
            }

            // Não deixa excluir o trash
            if (_ucLocationViewModel.SelectedItem.Family.Equals(ElementFamilies.TRASH.Localize()))
            {
                return false;
            }

            // Não deixa excluir o tecnicalArea
            if (_ucLocationViewModel.SelectedItem.Family.Equals(ElementFamilies.TECHNICALAREA.Localize()))
            {
                return false;
            }

            // Não deixa excluir uma folha
            if (_ucLocationViewModel.SelectedItem.Family.Equals(ElementFamilies.LEAF.Localize()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commando para realizar a exclusão da localização sem excluir os objetos dentro dele. 
        /// Os objetos dentro da localização vão para o management folder
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public DeleteLocationButKeepObjectsCommnad(UcLocationViewModel ucLocationViewModel)
        {
            // Without a WPF Application, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null
                          ? Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            // Both subscriptions must be undone through DeregisterEvents, otherwise the view model
            // and its Context keep this command alive.
            _ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
            _ucLocationViewModel.Context.PropertyChanged += Context_PropertyChanged;
        }

        /// <summary>
        /// Desliga os eventos associados ao comando
        /// </summary>
        public void DeregisterEvents()
        {
            _ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
            _ucLocationViewModel.Context.PropertyChanged -= Context_PropertyChanged;
        }

        /// <summary>
        /// Evento que indica se houve uma mudança no ucLocationViewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A re-query is triggered only by these names and by LastSelectedElement. Changes of
            // IsTaskInProgress raise nothing here.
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
        /// Evento que indica se houve uma mudança no contexto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("LastSelectedElement"))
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
        /// Executa o commando
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }

            // The cast yields null when the Id resolves to a non-location or to nothing, and then
            // nothing is deleted.
            ILocation location = CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as ILocation;
            if (location != null)
            {
                // Passing true sets this call apart from the general delete command, which passes
                // false to the same method.
                CopyPasteHelper.DeleteLocation(location, true);
            }
        }
    }
}
