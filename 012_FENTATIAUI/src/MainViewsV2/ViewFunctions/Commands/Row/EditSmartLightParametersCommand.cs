/*
 * Opens the smart light parameter window for the row's function as a modal dialog, but only when
 * the owning functions view has live data enabled; otherwise executing the command does nothing.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Wizards;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.MainViewsV2.EditParametersWindow.ViewFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using System.Windows;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row
{
    public class EditSmartLightParametersCommand : BaseRowCommand<RowFunctionViewModel>
    {
        public EditSmartLightParametersCommand(UcFunctionViewModel ucFunctionViewModel,
            RowFunctionViewModel rowFunctionViewModel) : base(ucFunctionViewModel, rowFunctionViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (_ucFunctionViewModel.IsLiveDataEnabled)
            {
                // The row's FxId selects the function the window shows, and the command parameter
                // is ignored. ShowDialog blocks until the window is closed.
                var dialog = new SmartLightParameterWindow(_rowBaseViewModel.FxId);

                dialog.ShowDialog();
            }
        }
    }
}
