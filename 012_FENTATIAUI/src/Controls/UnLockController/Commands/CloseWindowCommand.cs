namespace FENTATIA.UI.Controls.UnLockController.Commands
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Close window command for the unlock controller dialog.
    /// </summary>
    public class CloseWindowCommand : ICommand
    {
        /// <summary>
        /// The vm.
        /// </summary>
        private readonly UcUnLockControllerViewModel _vm;
        
        /// <summary>
        /// Can execute changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloseWindowCommand"/> class. 
        /// </summary>
        /// <param name="vm">
        /// view model
        /// </param>
        public CloseWindowCommand(UcUnLockControllerViewModel vm)
        {
            this._vm = vm;
        }

        /// <summary>
        /// Determines whether this instance can close window by the specified parameter.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Called when [close window].
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // "ClosingWindow" marks a call made while the window is already closing, so DoClose is
            // skipped. Null or any other string counts as the button. A non-string parameter
            // throws InvalidCastException.
            bool isWindowClosing = (string)parameter == "ClosingWindow";
            this._vm.OnUnSubscribeEvent();
            // Leaving without a successful unlock drops the controller connection. After an unlock
            // the connection is kept.
            if (!this._vm.Unlocked)
            {
                this._vm.OnDisconnect();
            }

            if (!isWindowClosing)
            {
                this._vm.OnCloseWindow();
            }
        }
    }
}
