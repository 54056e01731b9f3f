/*
 * Opens the shared CompileWindow for sending the configuration to the controller. The tab shown
 * depends on whether the installation is flagged as needing compilation. The command's
 * availability is tied to the view model's ExecuteSendConfigurationToControllerCommand flag.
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
using FENTATIA.UI.Windows.Compile;

namespace SxTOOL.Commands
{
    class SendConfigurationToControllerCommand : MainViewCommand
    {
        #region Constructors
        public SendConfigurationToControllerCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            get { return MainViewViewModel.ExecuteSendConfigurationToControllerCommand; }
        }

        protected override string MainViewPropertyName
        {
            // This unchecked string must keep matching the property name read above.
            get { return "ExecuteSendConfigurationToControllerCommand"; }
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // When IsNecessaryCompiling is true, as after CpyDiscoveryCommand confirms a device,
            // the compiling tab opens; otherwise the downloading tab opens. The second argument is
            // true here but false in CompileSubProjectCommand.
            CompileWindow.Instance.ShowMe(CurrInstallation.IsNecessaryCompiling ? "showcompilingtab" : "showdownloadingtab", true);
        }

        #endregion

    }
}
