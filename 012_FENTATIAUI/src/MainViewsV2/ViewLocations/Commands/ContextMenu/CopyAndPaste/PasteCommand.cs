using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Tasks.PasteSpecial;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste
{
    /// <summary>
    /// Commando para realizar a Colagem completa de um elemento
    /// </summary>
    public class PasteCommand : ICommand
    {
        /// <summary>
        /// Raised through the captured dispatcher when SelectedItem, IsLiveDataEnabled or the
        /// context's LastSelectedElement change.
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

            // Pasting is offered only onto location rows.
            if (_ucLocationViewModel.SelectedItem.IsLocation == false)
            {
                return false;
            }

            // IsPasteEnable comes from the shared CopyPasteHelper, so a copy made by any command
            // using that helper enables paste here.
            if (CopyManager.IsPasteEnable == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commando para realizar a Colagem completa de um elemento
        /// </summary>
        /// <param name="ucLocationViewModel"></param>
        public PasteCommand(UcLocationViewModel ucLocationViewModel)
        {
            // Without a WPF Application, the dispatcher of the constructing thread is used.
            _dispatcher = Application.Current != null
                           ? Application.Current.Dispatcher
                           : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucLocationViewModel = ucLocationViewModel;
            // DeregisterEvents must undo both subscriptions, or the view model and Context keep
            // this command alive.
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
            if (_ucLocationViewModel.SelectedItem == null)
            {
                return;
            }

            // The copy state may change between CanExecute and Execute, so it is checked again.
            if (CopyManager.IsPasteEnable == false)
            {
                return;
            }

            ILocation location = CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as ILocation;

            if (CopyManager.IsPasteEnable)
            {
                // Se a origem do elemento a ser colado for de uma localização, então abre tela de opções de colagem.
                if (CopyManager.IsSourceElementLocation)
                {
                    // ShowDialog blocks until the options window closes. The options are read with
                    // GetModel only afterwards, so the paste always follows the dialog.
                    FENTATIA.UI.Tasks.PasteSpecial.TaskController copyPasteController = TasksFactory.GetTaskCopyPaste() as FENTATIA.UI.Tasks.PasteSpecial.TaskController;
                    copyPasteController.ShowDialog();
                    CopyManager.Paste(location, copyPasteController.GetModel());
                }
                else
                {
                    // A source that is not a location takes no options.
                    CopyManager.Paste(location, null);
                }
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
