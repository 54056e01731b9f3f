/*
 * Entry point for PDF reports. A single shared instance, created in the static constructor, lets
 * the caller pick a target file with a save dialog whose default name depends on the report type.
 * The caller can then check whether that file is locked and run the matching report builder.
 * PdfPrint only dispatches: each builder creates and writes the PDF itself, and its return value
 * is passed back.
 */
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.UI.ReportManager
{
	public class PdfManager
	{
		public static PdfManager Instance { get; }

		static PdfManager()
		{
			if (Instance == null)
			{
				Instance = new PdfManager();
			}
		}

		private List<string> listPartNumber
		{
			get; set;
		}

		public PdfManager()
		{

		}

		/// <summary>
		/// Returns the dialog's result, or null for report types not listed here.
		/// </summary>
		public FileInfo PdfSelectFile(PdfReportType reportType)
		{
			WorkSpace ws = WorkSpace.Instance;

			if (reportType == PdfReportType.Modules)
			{

				return ws.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "ModuleList");

			}

			if (reportType == PdfReportType.BillOfMaterials)
			{
				return ws.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "BillOfMaterials");
			}

			if (reportType == PdfReportType.DataLogging)
			{

				return ws.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "DataLoggingReport");

			}

			if (reportType == PdfReportType.FwRevision)
			{
				return ws.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "ModuleRevision");
			}

			if (reportType == PdfReportType.WebApi)
			{
				return ws.Dialog.GetSaveFileDialog(".pdf", "*.pdf|*.pdf", "WebApi");
			}

			return null;
		}

		/// <summary>
		/// Opens the file with FileShare.None, so an IOException, e.g. from another process holding
		/// it open, means locked. A missing file counts as unlocked, and exceptions other than
		/// IOException are not caught.
		/// </summary>
		public virtual bool IsFileLocked(FileInfo file)
		{
			if (File.Exists(file.FullName))
			{
				try
				{
					using (var stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
					{
						stream.Close();
					}
				}
				catch (IOException)
				{
					return true;
				}
			}

			return false;
		} //IsFileLocked

		/// <summary>
		/// Returns the builder's result, or 0 when fileToSave is null or the type matches none of
		/// the branches.
		/// </summary>
		public int PdfPrint(PdfReportType reportType, FileInfo fileToSave)
		{
			int result = 0;

			WorkSpace ws = WorkSpace.Instance;

			if (reportType == PdfReportType.Modules)
			{
				if (fileToSave == null)
				{
					return result;
				}

				var reportService = new ModulesPdf();
				result = reportService.CreateReportPdf(fileToSave);

			}

			if (reportType == PdfReportType.BillOfMaterials)
			{
				var modemSettings = ws.GetModemSettings();
				string modemSettingsStr = "";
				// Mode 2 selects the USB modem text and mode 3 the USB router text, and any other
				// mode leaves it empty. This runs before the null check, so the modem settings are
				// read even when no file was chosen.
				if (modemSettings.Mode == 2)
				{
					modemSettingsStr = FENTATIA.Localization.Keys.Settings.Modem.TypeList.UsbModem;
				}
				else if (modemSettings.Mode == 3)
				{
					modemSettingsStr = FENTATIA.Localization.Keys.Settings.Modem.TypeList.UsbRouter;
				}

				if (fileToSave == null)
				{
					return result;
				}

				var reportService = new BillOfMaterialsPdf(modemSettingsStr);
				result = reportService.CreateReportPdf(fileToSave);
			}

			if (reportType == PdfReportType.DataLogging)
			{
				if (fileToSave == null)
				{
					return result;
				}

				var reportService = new DataLoggingPdf();
				result = reportService.CreateReportPdf(fileToSave);
			}

			if (reportType == PdfReportType.FwRevision)
			{
				if (fileToSave == null)
				{
					return result;
				}

				var reportService = new ModulesRevisionPdf();
				result = reportService.CreateReportPdf(fileToSave);
			}

			if (reportType == PdfReportType.WebApi)
			{
				if (fileToSave == null)
				{
					return result;
				}

				var reportService = new WebApiPdf();
				result = reportService.CreateReportPdf(fileToSave);
			}

			return result;
		}

	}
}
