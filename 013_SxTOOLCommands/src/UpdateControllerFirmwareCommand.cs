/*
 * Opens the firmware update task dialog from TasksFactory. The command's availability is tied to
 * the view model's ExecuteControllerCommand flag through the two overridden properties.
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

namespace SxTOOL.Commands
{
    class UpdateControllerFirmwareCommand : MainViewCommand
    {
        #region Constructors
        public UpdateControllerFirmwareCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Properties

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteControllerCommand; }
        }

        protected override string MainViewPropertyName
        {
            // This string literal must stay identical to the property read above, because a
            // mismatch cannot be caught at compile time.
            get { return "ExecuteControllerCommand"; }
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // The null-conditional call means that when the factory returns null, no dialog opens
            // and no exception is thrown.
            TasksFactory.GetTaskFirmwareUpdate()?.ShowDialog();
        }

        #endregion

    }
}
