using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ChangeProtectionController;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ChangeProtectionController.Commands
{
    /// <summary>
    /// Il comando per inviare la nuova password al controller
    /// </summary>
    public class SendToControllerCommand : ICommand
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
        public SendToControllerCommand(ChangeProtectionControllerViewModel vm)
        {
            _vm = vm;
            // Forwards changes of CanExecuteSetProtectionController as CanExecuteChanged on the
            // dispatcher; the sender passed on is the view model, not this command.
            _vm.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName.Equals(nameof(_vm.CanExecuteSetProtectionController)))
                {
                    _vm.Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(sender, args); });
                }
            };
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// CanExecute false solo se i dati non sono validi
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The view model keeps this flag up to date, so the command holds no validation of its
            // own.
            return _vm.CanExecuteSetProtectionController;
        }

        /// <summary>
        /// Invia al controller la richiesta di cambio password
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            _vm.OnSendToController();
        }

        #endregion Public methods
    }
}
