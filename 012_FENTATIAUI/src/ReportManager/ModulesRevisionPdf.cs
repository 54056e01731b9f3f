/*
 * Builds a PDF of firmware revisions for the controller's submasters and their devices. Rows are
 * first collected from CtrlManager.SubmasterList into a list of ObjectRow values, with each
 * submaster followed by its devices. They are then written into a four-column table in a
 * DevExpress rich-edit document that uses the PdfReport first page, header and footer. The
 * document is saved in OpenXml format to a temporary .doc path, reloaded and exported to the
 * target PDF. The temporary file is then deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FENTATIA.Localization.Keys;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.UI.ReportManager
{
	public class ModulesRevisionPdf
	{
		/// <summary>
		/// One table row: running number, part number, SIN text and revision text. Because
		/// ObjectRow is a struct, each List.Add stores a copy, so reusing objRow does not change
		/// rows already added.
		/// </summary>
		private struct ObjectRow
		{
			public int index;
			public string partNumber;
			public string address;
			public string fwRevision;
		}

		private static ICtrlManager CtrlManager
		{
			get { return FENTATIA.Model.CtrlManager.CtrlManager.Instance; }
		}

		/// <summary>
		/// Overwritten for every submaster and device that is read; after a run they hold the last
		/// SIN objects built.
		/// </summary>
		public SinObject SinSub { get; set; }
		public SinObject SinDevice { get; set; }

		/// <summary>
		/// Returns 0 for a null fileToSave, otherwise 1 after the PDF is written; exceptions are
		/// not caught here.
		/// </summary>
		public int CreateReportPdf(FileInfo fileToSave)
		{
			int result = 0;

			if (fileToSave == null)
			{
				return result;
			}

			var ws = WorkSpace.Instance;

			int iCount = 0;
			string fileNameRich = Path.ChangeExtension(fileToSave.FullName, ".doc");
			var companyName = ws.GetGlobalSettings().GlobalName;
			var revision = ws.Release.FullTxt;

			var pdfRep = new PdfReport();

			// get title
			String reportTitle = FENTATIA.Localization.Keys.PdfReport.ModulesWithFw.RevisionShort.Localize();

			// object
			var lObject = new List<ObjectRow>();
			var objRow = new ObjectRow();
			int iObj = 0;
			foreach (var module in CtrlManager.SubmasterList.ToList())
			{
				string moduleName = "unknown";
				SinSub = new SinObject(module.Sin);
				// A submaster without SIN text is skipped together with all of its devices, since
				// the continue comes before the device loop.
				if (SinSub.SinTxt == null)
				{
					continue;
				}

				// Fixed part numbers for the listed submaster type codes; any other code gives
				// unknown.
				switch (module.Type)
				{
					case 1:
						moduleName = "SH2MCG24";
						break;
					case 3:
						moduleName = "SH2DUG24";
						break;
					case 4:
						moduleName = "SH2WBU230N";
						break;
					case 5:
						moduleName = "SBP2MCG324";
						break;
					case 6:
						moduleName = "UWPMM1UL1X";
						break;
					case 7:
						moduleName = "UWPMM1UL2X";
						break;
					default:
						moduleName = "unknown";
						break;
				}

				iObj++;
				// The index runs across submasters and devices: a first submaster with two devices
				// takes 1, 2 and 3, and the next submaster takes 4.
				objRow.index = iObj;
				objRow.partNumber = moduleName.ToString();
				objRow.address = SinSub.SinTxt;
				// The revision text is the localized short title, a space and the submaster's
				// firmware value.
				objRow.fwRevision = reportTitle + " " + module.Fw;

				objRow.fwRevision = reportTitle + " " + module.Fw;

				lObject.Add(objRow);

				foreach (var device in module.Devices.ToList())
				{
					SinDevice = new SinObject(device.Sin);

					if (SinDevice.SinTxt == null)
					{
						continue;
					}

					// The device part number is looked up from family, subfamily and firmware. The
					// revision shows these dotted, e.g. family 2, subfamily 5 and firmware 13 give
					// 2.5.13. In debug mode, the maximum known revision for that part number is
					// added in brackets.
					moduleName = FactoryModule.GetModulePartNumber(device.Family, device.SubFamily, device.Fw);
					var fwStr = $"{device.Family}.{device.SubFamily}.{device.Fw}";
					if (Model.WorkSpace.WorkSpace.Instance.CmdDebugMode)
					{
						var fwMax = FactoryModule.GetModuleMaxFwRevision(moduleName);
						fwStr = $"{device.Family}.{device.SubFamily}.{device.Fw} ({fwMax})";
					}

					iObj++;
					objRow.index = iObj;
					objRow.partNumber = moduleName.ToString();
					objRow.address = SinDevice.SinTxt;
					objRow.fwRevision = reportTitle + " " + fwStr;
					lObject.Add(objRow);
				}
			}

			using (RichEditDocumentServer server = new RichEditDocumentServer())
			{
				var infoSettings = ws.GetInfoSettings();
				string[] pdfSetting = new string[]
				{
					companyName,
					infoSettings.Title,
					DateTime.Now.ToString(),
					revision,
					null,
					null
				};
				var doc = server.Document;

				pdfRep.PdfSetupPageFirstPage(doc, PdfReportType.FwRevision, pdfSetting);
				pdfRep.GeneratePdfHeader(doc);
				pdfRep.GeneratePdfFooter(doc, infoSettings.Title);

				// sub-block "Interne" 
				Paragraph ph = doc.Paragraphs.Append();

				// One row for each collected entry plus the header row; with no entries, the table
				// has only the header.
				int iCountObj = lObject.Count + 1;

				int iRow = 0;
				Paragraph pnext = doc.Paragraphs.Append();

				Table tbl = doc.Tables.Create(ph.Range.End, iCountObj, 4, AutoFitBehaviorType.AutoFitToWindow);

				tbl.TableLayout = TableLayoutType.Fixed;
				tbl.Rows[0].RepeatAsHeaderRow = true;

				// set common format
				CharacterProperties cp = doc.BeginUpdateCharacters(tbl.Range);
				cp.ForeColor = Color.Black;
				cp.FontSize = 8.0f;
				cp.Bold = true;
				doc.EndUpdateCharacters(cp);

				// header
				int iCol = 0;
				doc.InsertText(tbl[0, iCol].Range.Start, "#");
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				// The number column has a fixed width of 10 and the other three columns 42, all
				// with grey header cells.
				tbl[0, iCol].PreferredWidth = 10;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);
				iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.ModulesWithFw.PartNumber.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 42;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230); iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.ModulesWithFw.Address.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 42;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230); iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.ModulesWithFw.FirmwareRevision.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 42;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);

				foreach (var obj in lObject)
				{
					var objItem = obj;
					// add data
					iRow++;
					doc.InsertText(tbl[iRow, 0].Range.Start, objItem.index.ToString());
					doc.InsertText(tbl[iRow, 1].Range.Start, objItem.partNumber.ToString());
					doc.InsertText(tbl[iRow, 2].Range.Start, objItem.address.ToString());
					doc.InsertText(tbl[iRow, 3].Range.Start, objItem.fwRevision.ToString());
				}

				// The PDF is produced from this saved OpenXml file rather than from the live
				// document.
				server.SaveDocument(fileNameRich, DocumentFormat.OpenXml);
				iCount++;
			}

			var doc2Pdf = new RichEditDocumentServer();
			doc2Pdf.LoadDocument(fileNameRich, DocumentFormat.OpenXml);
			PdfExportOptions pdfExport = new PdfExportOptions();
			pdfExport.DocumentOptions.Author = "FENTATIA";
			pdfExport.Compressed = false;
			pdfExport.ImageQuality = PdfJpegImageQuality.Highest;

			// pdf file
			using (FileStream fs = new FileStream(fileToSave.FullName, FileMode.Create))
			{
				doc2Pdf.ExportToPdf(fs, pdfExport);
				iCount++;
			}

			// Both the save and the export increment iCount, so a run that reaches this point
			// returns 1.
			if (iCount > 0)
			{
				result = 1;
			}
			else
			{
				result = -1;
			}

			if (File.Exists(fileNameRich))
			{
				File.Delete(fileNameRich);
			}

			return result;
		}

	}
}
