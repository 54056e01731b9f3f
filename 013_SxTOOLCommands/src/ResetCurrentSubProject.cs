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

namespace SxTOOL.Commands
{
    /// <summary>
    /// Resets the current sub-project in the configuration model and stamps the document with a
    /// copy of the running tool version. When a controller is connected, its info is then requested
    /// again so the view matches the reset project.
    /// </summary>
    class ResetCurrentSubProject : MainViewExecuteGenericCommand
    {
        #region Constructors
        public ResetCurrentSubProject(MainViewViewModel mainViewViewModel)
            : base (mainApp : mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            CfgModel.ResetCurrentSubProject();
            // A copy is assigned instead of the shared CurrentToolVersion object, the same way
            // GlobalNewCommand does after creating a new configuration.
            CurrInstallation.Document.ToolVersion = CurrInstallation.CurrentToolVersion.GetCopy();

            if (CurrInstallation.CommunicationManager.IsConnected)
            {
                // Runs only while a connection is open; when disconnected, the reset happens
                // without contacting the controller.
                CurrInstallation.CommunicationManager.RequestGetInfo();
            }
        }

        #endregion

    }
}
