/*
 * Starts a new configuration. If unsaved changes exist, the user is first asked whether to save
 * them. Whatever the answer, the document's property notifications are raised afterwards, and when
 * a controller is connected its current info is requested again.
 */
using SxTOOL.Commands;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using Keys = FENTATIA.Localization.Keys;

namespace SxTOOL.Commands
{
    class GlobalNewCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public GlobalNewCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // With no pending changes the new configuration is created at once, without any
            // prompt.
            if (CommandBase.ConfigurationModel.NeedToBeSaved())
            {
                // Si la configuración está modificada se necesita guardar la configuración 
                bool? result = CommandBase.ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);
                // Cancel yields null; then no new configuration is created, but the notification
                // and info request below still run on the current document.
                if (result.HasValue)
                {
                    // On Yes, the result of SaveConfiguration is not checked, so the new
                    // configuration is created whether or not the save went through.
                    if (result.Value)
                    {
                        // Si el dialogo devuelve Ok, se guarda la configuración
                        MainViewHelper.SaveConfiguration();
                        CfgModel.CreateNewConfiguration();
                        // The new document gets a copy of the running tool version instead of a
                        // shared reference, so both branches set it the same way.
                        CurrInstallation.Document.ToolVersion = CurrInstallation.CurrentToolVersion.GetCopy();

                    }
                    else if (!result.Value)
                    {
                        CfgModel.CreateNewConfiguration();
                        CurrInstallation.Document.ToolVersion = CurrInstallation.CurrentToolVersion.GetCopy();
                    }
                }
            }
            else
            {
                CfgModel.CreateNewConfiguration();
                CurrInstallation.Document.ToolVersion = CurrInstallation.CurrentToolVersion.GetCopy();
            }
            // Propagar los cambios en la pantalla principal
            CurrInstallation.Document.NotifyAllPropertyChanged();

            // The controller info is re-queried only when a connection is open, so the new
            // document shows the connected controller's data.
            if (CurrInstallation.CommunicationManager.IsConnected)
            {
                // Consulato informacion actual del controlador
                CurrInstallation.CommunicationManager.RequestGetInfo();
            }
        }

        #endregion
    }
}
