using SxTOOL.Resources;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Localization.Language.Keys;
using FENTATIA.Localization.Language.Model.Commons;
using FENTATIA.Localization.Language.Model.Functions.Type01;
using FENTATIA.Localization.Language.Model.SubMaster.Commons;
using FENTATIA.Model;
using FENTATIA.Model.Remote;
using FENTATIA.Model.Remote.Functions;
using FENTATIA.Model.Remote.Functions.Type01;

using FENTATIA.UI.Wizards;
using SxTOOL.Models;

namespace SxTOOL.Commands
{
    /// <summary>
    /// Menu command that adds a water-alarm function; construction only forwards the view model to
    /// the base command.
    /// </summary>
    internal class WaterAlarmFxCommand : MainViewExecuteFxCommand
    {
        #region Constructor

        public WaterAlarmFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion Constructor

        #region ICommand

        public override void Execute(object parameter)
        {
            // Opens the water-alarm wizard for the location last selected in the main view; the
            // parameter is ignored, so the menu binding decides nothing about where the function
            // is added.
            WizardHelper.AddFunctionWaterAlarm001(CommandBase.Context.LastSelectedLocation);
        }

        #endregion ICommand
    }
}
