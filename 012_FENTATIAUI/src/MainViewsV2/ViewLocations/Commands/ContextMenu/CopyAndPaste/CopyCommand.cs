/*
 * Enables copying of the location selected in the locations view, using the shared installation
 * and copy/paste singletons. The constructor subscribes to the view model and to its Context, and
 * the two handlers raise CanExecuteChanged on the stored dispatcher so WPF re-queries CanExecute.
 * DeregisterEvents must detach both handlers before the command is discarded, or the view model
 * keeps it alive. Execute resolves the selected row's Id in the installation and hands the element
 * to CopyPasteHelper.Copy.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste
{
    /// <summary>
    /// Commando para realizar a copia de um elemento
    /// </summary>
    public class CopyCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        private readonly UcLocationViewModel _ucLocationViewModel;
        /// <summary>
        /// Set once in the constructor to the application's dispatcher, or to the constructing
        /// thread's dispatcher when Application.Current is null.
        /// </summary>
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
            // The checks run in order and the first failing one disables the command; the
            // live-data flag is read from the view model, not the installation.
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

            // Only location rows can be copied, so module and function rows leave the command
            // disabled.
            if (_ucLocationViewModel.SelectedItem.IsLocation == false)
            {
                return false;
            }

            // IsCopyEnable is read on each query, but no handler here watches it, so its state is
            // picked up only when a watched property fires.
            if (CopyManager.IsCopyEnable == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commando para realizar a copia de um elemento
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public CopyCommand(UcLocationViewModel ucLocationViewModel)
        {
            _dispatcher = Application.Current != null
                          ? Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            _ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
            // Context must already be non-null here, because both this line and DeregisterEvents
            // dereference it.
            _ucLocationViewModel.Context.PropertyChanged += Context_PropertyChanged;
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only LastSelectedElement matters here; other Context property changes are ignored.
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
        /// Executa o commando
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Execute checks the selection again because it can be invoked without a prior
            // CanExecute call.
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }

            // The installation indexer looks up the element by the row's Id; when it yields null,
            // nothing is copied and the copy helper is left unchanged.
            var location = CurrInstallation[_ucLocationViewModel.SelectedItem.Id];
            if (location != null)
            {
                CopyManager.Copy(location);
            }
        }

        /// <summary>
        /// Retorna a instancia atual da instalação
        /// </summary>
        private Installation CurrInstallation
        {
            // Fetched from the singleton on every access rather than cached, so it always reflects
            // the current installation instance.
            get { return Installation.GetInstance(); }
        }

        /// <summary>
        /// Helper responsável por realizar as ações de cópia e colagem dos elementos.
        /// </summary>
        public CopyPasteHelper CopyManager
        {
            get { return CopyPasteHelper.GetInstance(); }
        }
    }
}
