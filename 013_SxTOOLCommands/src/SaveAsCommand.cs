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
    /// <summary>
    /// Save-as for the current project. SaveCommand follows the same pattern with
    /// SaveConfiguration.
    /// </summary>
    class SaveAsCommand : MainViewExecuteNotTaskInProgressCommand
    {
        #region Constructors
        public SaveAsCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            //resultado de save as es true o false
            if (MainViewHelper.SaveAsConfiguration(true))
            //Solo si el resultado es true se actualiza la ventana principal 
            {
                this.MainViewViewModel.UpdateMainTitleAndRecent();
            }
        }

        #endregion
    }
}
