/*
 * Runs WizardHelper.AddTwinDigitalOutputGroup001 at the location last selected in the shared
 * ContextHelper. The command parameter is ignored.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class TwinDigitalOutputGroupFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public TwinDigitalOutputGroupFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddTwinDigitalOutputGroup001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
