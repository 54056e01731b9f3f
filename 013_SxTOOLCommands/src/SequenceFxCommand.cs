/*
 * Starts the sequence function wizard, variant 001, for the location most recently selected in the
 * shared context.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class SequenceFxCommand : MainViewExecuteFxCommand
    {
        public SequenceFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionSequence001(Context.LastSelectedLocation);
        }
    }
}
