using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.ChangeProtectionController;

namespace FENTATIA.UI.Controls.ChangeProtectionController.Commands
{
    /// <summary>
    /// Bound through EventToCommand to the new-password editor's PasswordStrength event, with the
    /// event args as parameter.
    /// </summary>
    public class CheckPasswordStrengthCommand : ICommand
    {
        #region Private properties

        private readonly ChangeProtectionControllerViewModel _vm;

        #endregion Private properties
        #region Public Events

        /// <summary>
        ///     The event raised when this instance is changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Public Events

        #region Constructor

        /// <summary>
        /// Il costruttore pubblico
        /// </summary>
        /// <param name="vm"></param>
        public CheckPasswordStrengthCommand(ChangeProtectionControllerViewModel vm)
        {
            _vm = vm;
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// CanExecute sempre true
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Always executable, so every strength check raised by the editor reaches the view
            // model.
            return true;
        }

        /// <summary>
        /// Esegui il controllo della password
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            _vm.OnCheckPasswordStrength(parameter);
        }

        #endregion Public methods
    }
}
