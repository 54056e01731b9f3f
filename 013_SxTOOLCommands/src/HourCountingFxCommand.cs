/*
 * Runs WizardHelper.AddFunctionHourCounting001 at the location last selected in the shared
 * ContextHelper. The command parameter is not used.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class HourCountingFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public HourCountingFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionHourCounting001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
