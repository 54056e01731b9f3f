/*
 * Asks the CheckUpdateHelper singleton to check the remote server for updates, passing true. The
 * command parameter is ignored, and nothing in this command checks connection state or the view
 * model beforehand.
 */
using SxTOOL.Commands;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;

namespace SxTOOL.Commands
{
    class UpdateUwpToolCommand : MainViewCommand
    {
        #region Constructors
        public UpdateUwpToolCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion

        #region Public Methods

        public override void Execute(object parameter)
        {
            // The call goes through the fully qualified singleton instance, so every execution
            // shares one helper and its state.
            FENTATIA.Model.Helpers.CheckUpdate.CheckUpdateHelper.Instance.CheckFromRemoteServer(true);
        }

        #endregion
    }
}
