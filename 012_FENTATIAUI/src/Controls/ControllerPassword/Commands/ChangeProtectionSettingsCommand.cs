/*
 * Decides when the protection flags may be changed without changing the password, and hands
 * execution to ControllerPasswordViewModel.OnChangeProtectionSettings. Availability is checked
 * again whenever a password field or one of the three protection checkboxes changes.
 * CanExecuteChanged is raised through the dispatcher captured in the constructor, which is the
 * application's dispatcher or, with no Application, the current thread's.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ControllerPassword.Commands
{
    public class ChangeProtectionSettingsCommand : ICommand
    {
        private readonly ControllerPasswordViewModel _vm;

        readonly System.Windows.Threading.Dispatcher _dispatcher;
        /// <summary>
        /// Ocorre quando mudanças afetam se o comando deva ser executado ou não.
        /// </summary>
        public event EventHandler CanExecuteChanged;


        public ChangeProtectionSettingsCommand(ControllerPasswordViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

        }

        private void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The checkbox names matter here because CanExecute reads the checkboxes through
            // GetProtectionInt, so ticking or unticking a box can flip the result.
            if (e.PropertyName.Equals("Password")
                || e.PropertyName.Equals("ConfirmPassword")
                || e.PropertyName.Equals("OldPassword")
                || e.PropertyName.Equals("EnableProtectionConfigurationReading")
                || e.PropertyName.Equals("EnableProtectionConfigurationWriting")
                || e.PropertyName.Equals("EnableProtectionControllerCommands"))
            {
                _dispatcher.InvokeIfRequired(
                    delegate
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }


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
            if (_vm == null) { return false; }

            // Unlike the change-password command, this requires OldPassword to be empty and at
            // least one protection box ticked, so the two commands are never enabled at the same
            // time. Example: Password and ConfirmPassword set and equal, OldPassword empty and all
            // boxes unticked gives a flag mask of 0 and false. GetProtectionInt also rewrites
            // ProtectionFlag and raises its notification; the handler above ignores that name, so
            // the check cannot loop.
            return !string.IsNullOrEmpty(_vm.Password)
                && !string.IsNullOrEmpty(_vm.ConfirmPassword)
                && _vm.Password == _vm.ConfirmPassword
                && string.IsNullOrEmpty(_vm.OldPassword)
                && _vm.GetProtectionInt() != 0;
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
            // Sends the settings change with Password used as both the current and the new
            // password.
            _vm.OnChangeProtectionSettings();
        }
    }
}
