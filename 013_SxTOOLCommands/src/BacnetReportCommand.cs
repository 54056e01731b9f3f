/*
 * Shows a print preview of the BACnet objects report, owned by the main window. Execute expects
 * the MainWindow itself as the command parameter.
 */
using SxTOOL.Commands;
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
    class BacnetReportCommand : MainViewExecuteNotTaskInProgressCommand
    {
        #region Constructors
        public BacnetReportCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods


        public override void Execute(object parameter)
        {

            MainWindow win = parameter as MainWindow;
            // When the parameter is null or not a MainWindow, the as-cast yields null and the
            // command does nothing, with no error shown.
            if (win != null)
            {
                // A new report object is built on every execution instead of being reused.
                var report = new XtraBacnetObjectsReport();
                PrintHelper.ShowPrintPreview(win,report);
            }
        }

        #endregion

    }
}
