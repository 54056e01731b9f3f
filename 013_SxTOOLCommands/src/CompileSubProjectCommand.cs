/*
 * Opens the shared CompileWindow instance on its compiling tab. The command parameter is ignored.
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
    class CompileSubProjectCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public CompileSubProjectCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // The tab is chosen by the string key "showcompilingtab". The second argument is false
            // here, whereas SendConfigurationToControllerCommand passes true for the same call.
            CompileWindow.Instance.ShowMe("showcompilingtab", false);
        }

        #endregion

    }
}
