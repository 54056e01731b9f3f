/*
 * Gates wizard-style commands on the view model's ExecuteFx flag, and names that flag so they are
 * re-checked when it changes.
 */
namespace SxTOOL.Commands
{
    internal abstract class MainViewExecuteFxCommand : MainViewCommand
    {
        public MainViewExecuteFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteFx; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteFx); }
        }
    }
}
