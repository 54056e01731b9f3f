/*
 * Opens the BACnet manager window as a modal dialog when executed, ignoring the command parameter.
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
using FENTATIA.UI.Windows.BacnetManager;

namespace SxTOOL.Commands
{
    class BacnetManagementCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        /// <summary>
        /// The argument is named mainApp to match the base constructor's parameter; it receives the
        /// same view model that the other commands pass positionally.
        /// </summary>
        public BacnetManagementCommand(MainViewViewModel mainViewViewModel)
            : base(mainApp: mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            var bacnetManagerWindow = new BacnetManagerWindow();
            // ShowDialog blocks Execute until the window closes, and the dialog result is
            // discarded.
            bacnetManagerWindow.ShowDialog();
        }

        #endregion

    }
}
