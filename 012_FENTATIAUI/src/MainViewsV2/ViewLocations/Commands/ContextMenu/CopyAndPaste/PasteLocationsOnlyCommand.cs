using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste
{
    /// <summary>
    /// Commando para realizar a Colagem de somente a estrutura das localizações sem elementos
    /// </summary>
    public class PasteLocationsOnlyCommand : ICommand
    {
        /// <summary>
        /// Unlike the full paste, this needs the pending element itself to be a location, and it
        /// opens no options dialog.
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

            if (CurrInstallation.IsTaskInProgress)
            {
                return false;
            }

            if (_ucLocationViewModel.SelectedItem == null)
            {
                return false;
            }

            if (_ucLocationViewModel.SelectedItem.IsLocation == false)
            {
                return false;
            }

            if (CopyManager.IsPasteEnable == false)
            {
                return false;
            }

            // A copied module or function leaves this command disabled, even while the full paste
            // is enabled.
            if (CopyManager.NextElementToPaste as ILocation == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commando para realizar a Colagem de somente a estrutura das localizações sem elementos
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public PasteLocationsOnlyCommand(UcLocationViewModel ucLocationViewModel)
        {
            // Without a WPF Application, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null
                           ? Application.Current.Dispatcher
                           : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            // Only the view model is watched here. The context's LastSelectedElement does not
            // trigger a re-query, unlike in the full paste.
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
            // CanExecute also reads IsTaskInProgress and the helper's state, which raise nothing
            // here. Their changes show only after one of these notifications.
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
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }

            // Checked again because the copy state may change after CanExecute ran.
            if (CopyManager.IsPasteEnable == false)
            {
                return;
            }

            // When the Id does not resolve to a location, nothing is pasted.
            ILocation location = CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as ILocation;
            if (location != null)
            {
                CopyManager.PasteOnlyLocation(location);
            }
        }

        /// <summary>
        /// Retorna a instancia atual da instalação
        /// </summary>
        private Installation CurrInstallation
        {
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
