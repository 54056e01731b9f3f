/*
 * Exposes the view model's close-parent-window action as a command that is enabled whenever a view
 * model was supplied. Execution goes to ControllerPasswordViewModel.OnCloseParentWindow, which
 * drops the controller-event subscription before calling the close delegate.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ControllerPassword.Commands
{
    public class CloseParentWindowCommand : ICommand
    {
        private readonly ControllerPasswordViewModel _vm;

        /// <summary>
        /// Ocorre quando mudanças afetam se o comando deva ser executado ou não.
        /// </summary>
        public event EventHandler CanExecuteChanged;


        public CloseParentWindowCommand(ControllerPasswordViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;

        }

        private void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Determina se o comando pode ser executado em seu estado atual.
        /// </summary>
        /// <param name="parameter">
        /// Dados do comando usado pelo comando. Se o comando não requer a transferência de dados, este objeto pode ser definido como <see langword="null" />.
        /// </param>
        /// <returns>
        /// true se esse comando puder ser executado; caso contrário, falso.
        /// </returns>
        /// <remarks/>
        public bool CanExecute(object parameter)
        {
            // A non-null view model is the only gate; no view-model state changes whether this
            // command is available.
            if (_vm == null) { return false; }
            return true;
        }

        /// <summary>
        /// Define o método a ser chamado quando o comando é invocado.
        /// </summary>
        /// <param name="parameter">
        /// Dados do comando usado pelo comando. Se o comando não requer a transferência de dados, este objeto pode ser definido como <see langword="null" />.
        /// </param>
        /// <remarks/>
        public void Execute(object parameter)
        {
            // Unsubscribes the view model from controller events and then calls its close
            // delegate, so protection replies no longer update the view model once the window is
            // closed.
            _vm.OnCloseParentWindow();
        }
    }
}
