using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ChangeProtectionController;

namespace FENTATIA.UI.Controls.ChangeProtectionController.Commands
{
    /// <summary>
    /// Stops listening for controller replies, disconnects unless the password was changed, and
    /// closes the window.
    /// </summary>
    public class CloseWindowAndDisconnectCommand : ICommand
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
        public CloseWindowAndDisconnectCommand(ChangeProtectionControllerViewModel vm)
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
            return true;
        }

        /// <summary>
        /// Annulla la sottoscrizione, disconnetti se non sbloccato e chiudi la finestra
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // "ClosingWindow" means the window is already closing, so it is not closed again. A
            // non-string parameter throws on the cast.
            var closing = (string)parameter == "ClosingWindow";
            _vm.OnUnSubscribeEvent();
            // After a Completed reply, OnEventPublished has already disconnected, so the
            // disconnect runs only when the password was not changed.
            if (!_vm.Unlocked)
                _vm.OnDisconnect();
            if (!closing)
                _vm.OnCloseWindow();
        }

        #endregion Public methods
    }
}
