namespace FENTATIA.UI.Controls.UnLockController.Commands
{
    using System;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// SendToController command for the unlock controller dialog.
    /// </summary>
    public class SendToControllerCommand : ICommand
    {
        #region Read Only Members

        /// <summary>
        /// The vm.
        /// </summary>
        private readonly UcUnLockControllerViewModel _vm;

        #endregion

        #region ICommand members
        
        /// <summary>
        /// Gets or sets the can SendToController changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SendToControllerCommand"/> class.
        /// </summary>
        /// <param name="vm">
        /// The vm.
        /// </param>
        public SendToControllerCommand(UcUnLockControllerViewModel vm)
        {
            this._vm = vm;
            this._vm.PropertyChanged += (sender, args) =>
            {
                // Only IsConnected and Password feed CanExecute, so only their changes raise
                // CanExecuteChanged. Both nameof forms yield the plain property name.
                if (args.PropertyName.Equals(nameof(UcUnLockControllerViewModel.IsConnected)) || 
                    args.PropertyName.Equals(nameof(this._vm.Password)))
                {
                    // Raised through the view model's dispatcher, because PropertyChanged can come
                    // from the client's connection handlers.
                    this._vm.Dispatcher.InvokeIfRequired(() => { this.CanExecuteChanged?.Invoke(sender, args); }, DispatcherPriority.Normal);
                }
            };
        }

        /// <summary>
        /// Determines whether this instance can SendToController by the specified parameter.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            // Sending needs a live connection and a non-empty password. Null or empty disables the
            // button.
            return this._vm.IsConnected && !string.IsNullOrEmpty(this._vm.Password);
        }

        /// <summary>
        /// The SendToController.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            this._vm.OnSendToController();
        }
    }
}
