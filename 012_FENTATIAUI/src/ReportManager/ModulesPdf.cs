/*
 * Builds a PDF listing the project's modules. The modules come from the project singleton, are
 * sorted by network family and are written row by row into a five-column table. The table sits in
 * a DevExpress rich-edit document whose first page, header and footer come from PdfReport. The
 * document is saved in OpenXml format to a temporary path beside the target with a .doc extension,
 * loaded into a second document server and exported to the requested PDF file. The temporary file
 * is then deleted. Modules that are both ModbusRTU and Sub are left out of the table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.UI.ReportManager
{
	public class ModulesPdf
	{
		/// <summary>
		/// Read again on each access, so the report uses whatever project Project.GetInstance
		/// returns at that moment.
		/// </summary>
		protected static Project CurrInstallation
		{
			get { return Project.GetInstance(); }
		}

		private IList<IModule> ModuleList { get; set; }

		/// <summary>
		/// Returns 0 when fileToSave is null and 1 once the PDF has been written; exceptions from
		/// the document servers or file access are not caught here and reach the caller.
		/// </summary>
		public int CreateReportPdf(FileInfo fileToSave)
		{
			int result = 0;

			if (fileToSave == null)
			{
				return result;
			}

			// get all module
			var moduleList = CurrInstallation.GetAllModules();
			// Sub modules whose parent is an RS485A or RS485B DCT master; only their count is
			// used, to reduce the table size.
			var subList = moduleList.Where(m => m.Family == ElementFamilies.Sub && (m.ParentMod.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485A || m.ParentMod.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485B)).ToList();

			// OrderBy is stable, so modules with the same NetFamily keep the order GetAllModules
			// returned them in.
			ModuleList = moduleList.OrderBy(m => m.NetFamily).ToList();

			var ws = WorkSpace.Instance;

			int iCount = 0;
			// Temporary path next to the target, e.g. C:\out\List.pdf gives C:\out\List.doc.
			string fileNameRich = Path.ChangeExtension(fileToSave.FullName, ".doc");
			var companyName = ws.GetGlobalSettings().GlobalName;
			var revision = ws.Release.FullTxt;

			var pdfRep = new PdfReport();

			using (RichEditDocumentServer server = new RichEditDocumentServer())
			{
				var infoSettings = ws.GetInfoSettings();
				// Positional settings for the first page: company name, project title, current
				// local time, release text and two empty slots.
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

				pdfRep.PdfSetupPageFirstPage(doc, PdfReportType.Modules, pdfSetting);
				pdfRep.GeneratePdfHeader(doc);
				pdfRep.GeneratePdfFooter(doc, infoSettings.Title);

				// sub-block "Interne" 
				Paragraph ph = doc.Paragraphs.Append();

				int iModCount = ModuleList.Count() - subList.Count() + 1;

				int iRow = 0;
				string addrValue = "";
				Paragraph pnext = doc.Paragraphs.Append();

				// Rows are all modules minus the RS485 Sub modules, plus one header row, e.g. 12
				// modules with 3 such Subs give 10 rows; the table is inserted at the end of ph.
				Table tbl = doc.Tables.Create(ph.Range.End, iModCount, 5, AutoFitBehaviorType.AutoFitToWindow);
				tbl.TableLayout = TableLayoutType.Fixed;
				// The header row is repeated at the top of every page the table spans.
				tbl.Rows[0].RepeatAsHeaderRow = true;

				// set common format
				CharacterProperties cp = doc.BeginUpdateCharacters(tbl.Range);
				cp.ForeColor = Color.Black;
				cp.FontSize = 8.0f;
				cp.Bold = true;
				doc.EndUpdateCharacters(cp);

				int iCol = 0;

				// header
				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.Plant.Path.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				// Each of the five columns gets the same fixed width of 34 and a light grey header
				// background.
				tbl[0, iCol].PreferredWidth = 34;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);
				iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.Plant.Name.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 34;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);
				iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.Plant.PartNumber.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 34;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);
				iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.Plant.Subnet.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 34;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);
				iCol++;

				doc.InsertText(tbl[0, iCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.Plant.Address.Localize());
				tbl[0, iCol].PreferredWidthType = WidthType.Fixed;
				tbl[0, iCol].PreferredWidth = 34;
				tbl[0, iCol].BackgroundColor = Color.FromArgb(230, 230, 230);

				foreach (var mod in ModuleList)
				{
					// Only modules that are both ModbusRTU and Sub are skipped; every other module
					// takes the next row.
					if (mod.NetFamily != NetworkFamilies.ModbusRTU || mod.Family != ElementFamilies.Sub)
					{
						iRow++;
						// add data
						doc.InsertText(tbl[iRow, 0].Range.Start, mod.Path.ToString());
						doc.InsertText(tbl[iRow, 1].Range.Start, mod.Name.ToString());

						// SmartDupline row: part number from DefName, subnet from the parent's
						// name unless the module is itself a Sub, address from its SIN text.
						if (mod.NetFamily == NetworkFamilies.SmartDupline)
						{
							// device
							doc.InsertText(tbl[iRow, 2].Range.Start, mod.DefName.ToString());
							if (mod.Family != ElementFamilies.Sub)
							{
								doc.InsertText(tbl[iRow, 3].Range.Start, mod.ParentMod.Name.ToString());
							}
							else
							{
								doc.InsertText(tbl[iRow, 3].Range.Start, "");
							}

							addrValue = mod.GetSinTxt();
						}

						if (mod.NetFamily == NetworkFamilies.ModbusRTU || mod.NetFamily == NetworkFamilies.ModbusTCP)
						{
							// device
							doc.InsertText(tbl[iRow, 2].Range.Start, mod.DefName);
							doc.InsertText(tbl[iRow, 3].Range.Start, "");
							// The subnet cell starts empty and gets RS485A or RS485B when the
							// parent is the matching DCT master.
							if (mod.ParentMod.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485A)
							{
								doc.InsertText(tbl[iRow, 3].Range.Start, "RS485A");
							}

							if (mod.ParentMod.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485B)
							{
								doc.InsertText(tbl[iRow, 3].Range.Start, "RS485B");
							}

							// The address is the short address, except for ModbusTCP, where it is
							// the AddressTcpIpPort value from ModbusComSettings, or empty when the
							// global property is of another type.
							addrValue = mod.GetShortAddress().ToString();
							if (mod.NetFamily == NetworkFamilies.ModbusTCP)
							{
								addrValue = "";
								var conMb = mod.GetGlobalProperty() as ModbusComSettings;
								if (conMb != null)
								{
									addrValue = conMb.AddressTcpIpPort.Value;
								}
							}
						}

						doc.InsertText(tbl[iRow, 4].Range.Start, addrValue);
					}
				}

				// The PDF is produced from this saved OpenXml file, not from the live document.
				server.SaveDocument(fileNameRich, DocumentFormat.OpenXml);
				iCount++;
			}

			// A second server reloads the saved file and exports it uncompressed, with the highest
			// JPEG image quality and the author set in the PDF metadata.
			var doc2Pdf = new RichEditDocumentServer();
			doc2Pdf.LoadDocument(fileNameRich, DocumentFormat.OpenXml);
			PdfExportOptions pdfExport = new PdfExportOptions();
			pdfExport.DocumentOptions.Author = "FENTATIA";
			pdfExport.Compressed = false;
			pdfExport.ImageQuality = PdfJpegImageQuality.Highest;

			// pdf file
			using (FileStream fs = new FileStream(fileToSave.FullName, FileMode.Create))
			{
				// FileMode.Create replaces any existing file at the target path.
				doc2Pdf.ExportToPdf(fs, pdfExport);
				iCount++;
			}


			// iCount counts the finished save and export steps, so a run that reaches this point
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

		/// <summary>
		/// Writes sValue into cell (iRow, iCol) and gives it black 8 pt text with the given bold
		/// flag and background, a fixed width, vertical centring and left alignment.
		/// </summary>
		private void SetCellStyle(Table tblT, Document doc, int iRow, int iCol, float cellWidth, string sValue, bool isBold, Color bgColor)
		{
			doc.BeginUpdateCharacters(tblT[0, 1].Range);
			doc.InsertText(tblT[iRow, iCol].Range.Start, sValue);

			CharacterProperties cprop = doc.BeginUpdateCharacters(tblT[iRow, iCol].Range);
			cprop.ForeColor = Color.Black;
			cprop.FontSize = 8.0f;
			cprop.Bold = isBold;

			tblT[iRow, iCol].BackgroundColor = bgColor;
			tblT[iRow, iCol].PreferredWidthType = WidthType.Fixed;
			tblT[iRow, iCol].PreferredWidth = cellWidth;
			tblT[iRow, iCol].VerticalAlignment = TableCellVerticalAlignment.Center;
			var cP = doc.BeginUpdateParagraphs(tblT[iRow, iCol].ContentRange);
			cP.Alignment = ParagraphAlignment.Left;

			doc.EndUpdateParagraphs(cP);
		}
	}
}
