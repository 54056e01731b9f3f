/*
 * Menu command that, when run, passes the location last selected in the shared command context to
 * WizardHelper.AddFunctionWindowControl001.
 */
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model;

using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class WindowControlFxCommand : MainViewExecuteFxCommand
    {
        #region Constructor

        /// <summary>
        /// The main view model is forwarded unchanged to the base class.
        /// </summary>
        public WindowControlFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion Constructor

        #region ICommand

        public override void Execute(object parameter)
        {
            // The parameter is not read, so the location must be selected before this runs; the
            // 001 variant is used here.
            WizardHelper.AddFunctionWindowControl001(CommandBase.Context.LastSelectedLocation);
        }

        #endregion ICommand
    }
}
