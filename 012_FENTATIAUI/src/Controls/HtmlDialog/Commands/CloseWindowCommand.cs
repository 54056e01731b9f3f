namespace FENTATIA.UI.Controls.HtmlDialog.Commands
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Close window command for the html dialog.
    /// </summary>
    public class CloseWindowCommand : ICommand
    {
        /// <summary>
        /// The vm.
        /// </summary>
        private readonly UcHtmlDialogViewModel _vm;
        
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
        public CloseWindowCommand(UcHtmlDialogViewModel vm)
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
            // Always enabled. CanExecuteChanged is never raised, because the answer never changes.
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
            // Any parameter is ignored. The view model's ParentWindow must be set, or this throws
            // NullReferenceException.
            this._vm.OnCloseWindow();
        }
    }
}
