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
    /// Menu command for the window-control function; shares its base with the other function
    /// commands.
    /// </summary>
    internal class WindowControlFxCommand : MainViewExecuteFxCommand
    {
        #region Constructor

        public WindowControlFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion Constructor

        #region ICommand

        public override void Execute(object parameter)
        {
            // Starts the window-control wizard variant 001 at the last selected location; the
            // command parameter is never read.
            WizardHelper.AddFunctionWindowControl001(CommandBase.Context.LastSelectedLocation);
        }

        #endregion ICommand
    }
}
