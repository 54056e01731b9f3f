/*
 * Menu command that, when run, passes the shared context's last selected location to
 * WizardHelper.AddFunctionWindowControl010.
 */
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model;

using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class WindowCompatibilityFxCommand : MainViewExecuteFxCommand
    {
        #region Constructor

        /// <summary>
        /// Only forwards the main view model to the base class; this command adds no fields.
        /// </summary>
        public WindowCompatibilityFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion Constructor

        #region ICommand

        public override void Execute(object parameter)
        {
            // The parameter is unused; whatever location the shared context selected last is the
            // one passed on, even if it differs from the clicked item.
            WizardHelper.AddFunctionWindowControl010(CommandBase.Context.LastSelectedLocation);
        }

        #endregion ICommand
    }
}
