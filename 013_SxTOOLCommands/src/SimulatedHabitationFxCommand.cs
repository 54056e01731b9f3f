/*
 * Starts the playback function wizard, variant 001, for the last selected location. Besides the
 * view model's ExecuteFx flag, it is enabled only while CurrInstallation reports that no playback
 * has been added yet.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class SimulatedHabitationFxCommand : MainViewExecuteFxCommand
    {
        public SimulatedHabitationFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteFx && !CurrInstallation.IsPlaybackAlreadyAdded;

            }
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionPlayback001(Context.LastSelectedLocation);
        }
    }
}
