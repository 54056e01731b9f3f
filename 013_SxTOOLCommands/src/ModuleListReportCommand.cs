using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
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
    /// Represents a command used to preview the module list report
    /// </summary>
    internal class ModuleListReportCommand : MainViewExecuteNotTaskInProgressCommand
    {
        #region Constructors

        /// <summary>
        /// Non default constructor
        /// </summary>
        /// <param name="mainViewViewModel">MainViewViewModel object</param>
        public ModuleListReportCommand(MainViewViewModel mainViewViewModel)

     : base(mainViewViewModel)
        {
        }

        #endregion

		#region Public Methods


        /// <summary>
        /// Executes Xtrareport
        /// </summary>
        /// <param name="parameter">Mainview element</param>
        public override void Execute(object parameter)
        {

            // Any parameter other than a MainWindow, null included, makes the command do nothing
            // and shows no message.
            MainWindow win = parameter as MainWindow;
            if (win != null)
            {
                // Built fresh on each run. No report instance is kept between previews.
                var report = new XtraReportModulesList();
                PrintHelper.ShowPrintPreview(win, report);
            }
        }

		#endregion
    }
}
