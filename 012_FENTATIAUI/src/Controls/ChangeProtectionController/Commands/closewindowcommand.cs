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
    /// Stops listening for controller replies and closes the window, without disconnecting from the
    /// controller.
    /// </summary>
    public class CloseWindowCommand : ICommand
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
        public CloseWindowCommand(ChangeProtectionControllerViewModel vm)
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
        /// Annulla la sottoscrizione agli eventi e chiudi la finestra
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // "ClosingWindow" means the window is already closing, so only the unsubscribe runs. A
            // null parameter closes the window; a non-string parameter throws on the cast.
            var closing = (string)parameter == "ClosingWindow";
            _vm.OnUnSubscribeEvent();
            if (!closing)
                _vm.OnCloseWindow();
        }

        #endregion Public methods
    }
}
