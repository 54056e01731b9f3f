/*
 * Runs WizardHelper.AddFunctionMathAnalogue001 at the location last selected in the shared
 * ContextHelper. The command parameter plays no part.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    class MathAnalogFxCommand : MainViewExecuteFxCommand
    {
        #region Constructors
        public MathAnalogFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionMathAnalogue001(Context.LastSelectedLocation);
        }

        #endregion

    }
}
