/*
 * Gates derived commands on the view model's ExecuteIsNotLiveDataEnabled flag, and names it so
 * CanExecute is re-evaluated when that flag changes.
 */
namespace SxTOOL.Commands
{
    internal abstract class MainViewExecuteNotLiveDataEnabledCommand : MainViewCommand
    {
        public MainViewExecuteNotLiveDataEnabledCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteIsNotLiveDataEnabled; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteIsNotLiveDataEnabled); }
        }
    }
}
