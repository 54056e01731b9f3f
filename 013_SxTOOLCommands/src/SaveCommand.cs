/*
 * Saves the configuration through MainViewHelper. The main window's title and recent-files list
 * are refreshed only when the save reports success.
 */
using SxTOOL.Commands;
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
    class SaveCommand : MainViewExecuteNotTaskInProgressCommand
    {
        #region Constructors
        public SaveCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            // A false return, for example a failed or abandoned save, leaves the title and recent
            // list unchanged.
            if (MainViewHelper.SaveConfiguration())
            {
                this.MainViewViewModel.UpdateMainTitleAndRecent();
            }
        }

        #endregion
    }
}
