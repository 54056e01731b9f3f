/*
 * View model for the report panel, holding the preview image path, an animation flag and the
 * command object the panel binds to. PanelCmdExecute maps a command string to a PdfReportType and
 * starts GeneratePdf on a new task, so the caller returns before the report is written.
 * GeneratePdf picks the target file on the UI thread and, while that file is locked, asks whether
 * to try again. It then shows a waiting state around PdfManager.PdfPrint and reports success or
 * failure from the sign of its result.
 */
#nullable disable
using System;
using System.IO;
using FENTATIA;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.MainView;
using static FENTATIA.Model.WorkSpace.WorkSpace;
using System.Threading.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.WorkSpace.Dialog;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using DevExpress.XtraPrinting;

namespace FENTATIA.UI.ReportManager
{
    public class ReportManagerViewModel : BaseViewModel
    {

        private PanelCommand _panelCmd;
        /// <summary>
        /// Setting an instance that Equals the current one raises no PropertyChanged.
        /// </summary>
        public PanelCommand PanelCmd
        {
            get
            {
                return _panelCmd;
            }
            set
            {
                if (Equals(_panelCmd, value))
                {
                    return;
                }
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        private string _pathPreviewImg;
        public string PathPreviewImg
        {
            get
            {
                return _pathPreviewImg;
            }
            set
            {
                // The comparison is ordinal, so hovering the same button twice assigns identical
                // text and raises no notification.
                if (string.Equals(_pathPreviewImg, value, StringComparison.Ordinal))
                {
                    return;
                }
                _pathPreviewImg = value;
                OnPropertyChanged("PathPreviewImg");
            }
        }

        /// <summary>
        /// Parent view model, used only to show and clear the waiting message during printing.
        /// </summary>
        private MainViewViewModel _vm;
        private bool _disableAnimations;

        public ReportManagerViewModel(MainViewViewModel vm)
        {
            _vm = vm;
            PanelCmd = new PanelCommand(this);
            PathPreviewImg = "pack://application:,,,/UWP.UI;component/ReportManager/Images/ReportPlant.jpg";
        }

        public bool DisableAnimations
        {
            get { return _disableAnimations; }
            set
            {
                if (_disableAnimations != value)
                {
                    _disableAnimations = value;
                    OnPropertyChanged(nameof(DisableAnimations));
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool task started by PanelCmdExecute, not on the UI thread.
        /// </summary>
        private void GeneratePdf(PdfReportType reportType)
        {
            WorkSpace WS = WorkSpace.Instance;

            PdfManager pdfmanager = new PdfManager();
            // Stays null unless the selection on the UI thread returns a file, and null skips
            // everything below.
            FileInfo pdfFi = null;

            //open win browse and select pdf file or create new one; the save dialog needs the UI thread
            System.Windows.Application.Current.InvokeIfNotNullAndRequired(() => pdfFi = pdfmanager.PdfSelectFile(reportType));

            if (pdfFi != null)
            {
                //if file already opened, dialog asking again to overWrite
                while (pdfmanager.IsFileLocked(pdfFi))
                {
                    if (WS.Dialog.ShowDialogWarning(FENTATIA.Localization.Keys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo) == false)
                    {
                        return;
                    }
                }
            }

            if (pdfFi != null)
            {

                // The waiting text is the localized saving label, a space, the full path and "
                // ...".
                _vm.SetWaiting(FENTATIA.Localization.Keys.FileMonitor.Saving.Localize() + " " +pdfFi.FullName + " ...");

                int result = pdfmanager.PdfPrint(reportType, pdfFi);

                // Runs right after PdfPrint returns, so the waiting state is cleared before any
                // result dialog opens.
                _vm.ResetWaiting();
                pdfmanager = null;

                // A positive result shows the success dialog and a negative one the error dialog;
                // zero shows neither.
                if (result > 0)
                {
                    WS.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.FileSavedOk.Localize(), DialogChoices.Yes);
                }
                if (result < 0)
                {
                    WS.Dialog.ShowDialogError(FENTATIA.Localization.Keys.PdfReport.FileSaveKo.Localize(), DialogChoices.Yes);
                }
            }

        }

        public void PanelCmdExecute(string cmd)
        {
            // Null or empty commands do nothing.
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "ReportPlant":
                    {
                        // Creating and starting the task runs generation off the calling thread,
                        // so the file dialog and PDF writing do not block the panel.
                        var task = new Task(() =>
                        {
                            GeneratePdf(PdfReportType.Modules);
                        });
                        task.Start();
                        break;
                    }
                case "ReportBillOfMaterials":
                    {
                        var task = new Task(() =>
                        {
                            GeneratePdf(PdfReportType.BillOfMaterials);
                        });
                        task.Start();
                        break;
                    }
                case "ReportDataLogging":
                    {
                        var task = new Task(() =>
                        {
                            GeneratePdf(PdfReportType.DataLogging);
                        });
                        task.Start();
                        break;
                    }
                case "ReportWebApi":
                    {
                        var task = new Task(() =>
                        {
                            GeneratePdf(PdfReportType.WebApi);
                        });
                        task.Start();
                        break;
                    }

                // Unknown command strings are ignored, and no task is started.
                default:
                    return;
            }
            return;
        }
    }
}
