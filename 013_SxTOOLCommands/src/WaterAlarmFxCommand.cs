/*
 * Menu command that, when run, passes the location last selected in the shared command context to
 * WizardHelper.AddFunctionWaterAlarm001.
 */
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model;

using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class WaterAlarmFxCommand : MainViewExecuteFxCommand
    {
        #region Constructor

        /// <summary>
        /// Hands the main view model to the base class and keeps no state of its own.
        /// </summary>
        public WaterAlarmFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion Constructor

        #region ICommand

        public override void Execute(object parameter)
        {
            // The command parameter is ignored, so the outcome depends only on which location was
            // selected last.
            WizardHelper.AddFunctionWaterAlarm001(CommandBase.Context.LastSelectedLocation);
        }

        #endregion ICommand
    }
}
