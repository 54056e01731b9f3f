/*
 * Builds a BACnet gateway report with DevExpress RichEditDocumentServer and writes it out as a
 * PDF. The document gets a first page filled from the workspace settings, then one block for each
 * published provider: a small header table and a table of its published, visible objects grouped
 * by group name. A legend follows for every note those rows reference. AddRegRow collects the
 * notes into the shared _notesBacnet list, and CreateReportPdf sorts that list and renders it
 * through AddNote. The document is saved as an intermediate Word file, loaded back and exported to
 * PDF, and the intermediate file is deleted afterwards. Each save is retried for as long as the
 * user answers Yes to the "file already opened" dialog.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.WorkSpace.Dialog;
using Dev = DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System.Drawing;
using System;
using System.IO;
using System.Data;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.GatewayBacnet;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.Model.WorkSpace;
using System.Linq;

namespace FENTATIA.UI.ReportManager.Bacnet
{

	/// <summary>
	/// Gateway Bacnet module report class To Create Pdf
	/// </summary>
	public class GatewayBanetPdf
	{


		/// <summary>
		/// Notes referenced by object rows of the report being built, at most one per Key because
		/// AddRegRow checks the list before adding. The list is cleared before the providers are
		/// processed and again after the legend is written.
		/// </summary>
		private IList<NoteItem> _notesBacnet;
		/// <summary>
		/// Set by CreateReportPdf before any table is built. AddProviderTable reads it to get
		/// ordered provider objects and their group names.
		/// </summary>
		private Model.GatewayBacnet.GatewayBacnet _gatewayBacnet;
		/// <summary>
		/// Create Gateway Bacnet Report on Pdf 
		/// </summary>
		public void CreateReportPdf(FileInfo fileToSave, Model.GatewayBacnet.GatewayBacnet gatewayBacnet)
		{
			// Without a target file nothing is generated and no dialog is shown.
			if (fileToSave == null)
			{
				return;
			}

			_gatewayBacnet = gatewayBacnet;

			// Counts completed saves: 1 after the Word save and 2 after the PDF export. The value
			// -100 marks a PDF export the user gave up on, which suppresses the final dialog.
			int iRet = 0;
			// The intermediate file sits beside the target with the extension replaced, e.g.
			// "C:\r\gw.pdf" becomes "C:\r\gw.doc".
			var strFileDoc = Path.ChangeExtension(fileToSave.FullName, ".doc");
			var projectName = WorkSpace.Instance.GetGlobalSettings().GlobalName;
			var version = WorkSpace.Instance.Release.FullTxt;
			PdfReport PDFreport = new PdfReport();

			using (var server = new RichEditDocumentServer())
			{
				RichEditDocumentServer r_srvWork = server;

				DataBacnet setgw = WorkSpace.Instance.GetBacnetSettings();
				DataInfo infoGw = WorkSpace.Instance.GetInfoSettings();

				// Positional first-page parameters in this order: project name, info title,
				// current date and time, release text, BACnet identifier, port. The order must
				// match what PdfSetupPageFirstPage expects.
				string[] paramStr = new string[6] {
					projectName,
					infoGw.Title,
					DateTime.Now.ToString(),
					version,
					setgw.Identifier.ToString(),
					setgw.Port.ToString()

				};
				// Eleven positional site fields. City comes after OrderInfo and the last slot is
				// null.
				string[] siteData = new string[11] {
					infoGw.Customer,
					infoGw.Address,
					infoGw.Postal,
					infoGw.Country,
					infoGw.Email,
					infoGw.WebPage,
					infoGw.Contact,
					infoGw.OrderInfo,
					infoGw.City,
					infoGw.Phone,
					null

				};

				Document PDfdoc = r_srvWork.Document;

				// Create PDF_A4
				PDFreport.PdfSetupPageFirstPage(PDfdoc, PdfReportType.Bacnet, paramStr, siteData);
				// After the first page, the provider tables are laid out on landscape pages, with
				// a header and a footer carrying the info title.
				PDFreport.PdfSetupPageLandscape(PDfdoc);
				PDFreport.GeneratePdfHeader(PDfdoc);
				PDFreport.GeneratePdfFooter(PDfdoc, WorkSpace.Instance.GetInfoSettings().Title);

				// Created on first use and cleared so that notes from an earlier report do not
				// reach this one's legend.
				if (_notesBacnet == null)
				{
					_notesBacnet = new List<NoteItem>();
				}

				_notesBacnet.Clear();

				// Unpublished providers get no table. Each published one gets its tables followed
				// by spacing of 15.
				foreach (var b in gatewayBacnet.GetBacnetProviders())
				{
					if (b.Value.Published)
					{

						// For module written modules (bacnet)
						AddProviderTable(b.Value, PDfdoc);
						PDFreport.SpaceBetweenParagraph(PDfdoc, 15);
					}
				}
				// The legend is added only when at least one object row referenced a note. It goes
				// on portrait pages, and the notes are sorted by Key so numbers ascend, e.g. keys
				// 5, 2 are written as 2 then 5.
				if (_notesBacnet.Count > 0)
				{
					PDFreport.PdfSetupPageVertical(PDfdoc);
					PDFreport.AddSubTitle(PDfdoc, FENTATIA.Localization.Keys.PdfReport.Bacnet.NoteReferenceLegend.Localize());
					foreach (var n in _notesBacnet.OrderBy(O => O.Key))
					{
						AddNote(n, PDfdoc, PDFreport);
						PDFreport.SpaceBetweenParagraph(PDfdoc, 10);
					}
					_notesBacnet.Clear();
				}
				// Nullable because it holds the dialog result. The loop goes on only while it is
				// true, so No or a null result ends it.
				bool? fileSaveTryAgain = true;


				// first save to Word format
				while (fileSaveTryAgain == true)
				{
					try
					{
						// Only an IOException, such as the file being locked, leads to the retry
						// prompt; any other exception leaves the method.
						r_srvWork.SaveDocument(strFileDoc, DocumentFormat.OpenXml);
						fileSaveTryAgain = false;
						iRet++;
					}
					catch (System.IO.IOException)
					{
						fileSaveTryAgain = WorkSpace.Instance.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo);

					}
				}
			}

			// Zero here means the user declined to retry the Word save, so no PDF is attempted.
			if (iRet == 0)
			{
				WorkSpace.Instance.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.FileSaveKo.Localize(), DialogChoices.Yes);
				return;
			}

			// if save first file is correct, save to PDF
			var serverPdf = new RichEditDocumentServer();
			// Reads back the Word file just written. This point is only reached when the first
			// save loop succeeded.
			serverPdf.LoadDocument(strFileDoc, DocumentFormat.OpenXml);

			// Setup Pdf Export options.
			var options = new PdfExportOptions();
			// Setup document options.
			options.DocumentOptions.Author = "FENTATIA";
			// Output is uncompressed and images use the highest JPEG quality.
			options.Compressed = false;

			options.ImageQuality = PdfJpegImageQuality.Highest;

			// Export to PDF format with the predefined options.

			bool? try_again = true;

			// Same retry pattern as the Word save. FileMode.Create overwrites an existing PDF at
			// the target path.
			while (try_again == true)
			{
				try
				{
					using (System.IO.FileStream fs = new FileStream(fileToSave.FullName, FileMode.Create))
					{
						serverPdf.ExportToPdf(fs, options);
						try_again = false;
						iRet++;
					}
				}
				catch (System.IO.IOException)
				{
					try_again = WorkSpace.Instance.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo);
					if (try_again == false)
					{
						// Marks the export as abandoned so that neither the success nor the
						// failure dialog is shown afterwards.
						iRet = -100;
					}
				}

			}

			if (iRet != -100)
			{
				// iRet counts completed saves: 1 after the Word save, 2 after the PDF export. An
				// abandoned Word save returns before the PDF export, so 0 does not reach here.
				if (iRet > 0)
				{
					WorkSpace.Instance.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.FileSavedOk.Localize(), DialogChoices.Yes);
				}
				else
				{
					WorkSpace.Instance.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.PdfReport.FileSaveKo.Localize(), DialogChoices.Yes);
				}
			}
			// The intermediate Word file is removed whether the PDF export succeeded or was
			// abandoned. The early return after a failed Word save does not reach this point.
			if (System.IO.File.Exists(strFileDoc))
			{
				System.IO.File.Delete(strFileDoc);
			}
		}

		/// <summary>
		/// Appends one provider block: a 3x4 header table with the title, note, part number or
		/// function, location, submaster and SIN or Modbus address, then a table with one row per
		/// published, visible object. partNumber and locName are also passed on to AddRegRow.
		/// </summary>
		private void AddProviderTable(BacnetInfoProvider prov, Dev.Document doc)
		{
			bool readData = false;
			string locName = prov.Element.ParentLoc.Name.ToString();
			string partNumber = prov.Element.GetPartNumber();
			var rngStartModuleTitle = doc.Paragraphs.Append();

			// text title module bacnet
			var cp1 = doc.BeginUpdateCharacters(rngStartModuleTitle.Range);
			cp1.ForeColor = Color.Black;
			cp1.FontSize = 10f;
			cp1.Bold = true;
			doc.EndUpdateCharacters(cp1);
			// Example: family index 3, name "AHU" and path "Floor1" give "[3] AHU (-> Floor1)".
			var titleNameModule = "[" + prov.Element.GetFamilyIndex() + "] " + prov.Name + " (-> " + prov.Path + ")";

			Dev.ParagraphProperties par;

			// Table title Bacnet module ==========================================
			var tblBac = doc.Tables.Create(rngStartModuleTitle.Range.End, 3, 4, AutoFitBehaviorType.FixedColumnWidth);
			tblBac.TableLayout = TableLayoutType.Fixed;
			tblBac.Rows[0].RepeatAsHeaderRow = false;
			tblBac.Borders.InsideVerticalBorder.LineStyle = BorderLineStyle.None;

			// Nom model chanel
			doc.InsertText(tblBac[0, 0].Range.Start, titleNameModule);
			tblBac[0, 0].PreferredWidthType = WidthType.Fixed;
			tblBac[0, 0].PreferredWidth = 124f;
			tblBac[0, 0].BackgroundColor = Color.FromArgb(230, 230, 230);
			tblBac[0, 0].VerticalAlignment = TableCellVerticalAlignment.Center;

			tblBac.BeginUpdate();
			// After the first merge the row's cells are renumbered, so the second merge joins the
			// third and fourth original cells. Row 0 then holds two cells: [0,0] for the title and
			// [0,1] for the note.
			tblBac.MergeCells(tblBac[0, 0], tblBac[0, 1]);
			tblBac.MergeCells(tblBac[0, 1], tblBac[0, 2]);
			tblBac.EndUpdate();
			par = doc.BeginUpdateParagraphs(tblBac[0, 0].ContentRange);
			par.Alignment = ParagraphAlignment.Left;
			doc.EndUpdateParagraphs(par);



			// Comments
			if (prov.Element.Note != null)
			{
				// The note cell gets an empty string when the element has no note.
				doc.InsertText(tblBac[0, 1].Range.Start, prov.Element.Note.ToString());
			}
			else
			{
				doc.InsertText(tblBac[0, 1].Range.Start, "");
			}


			tblBac[0, 1].PreferredWidthType = WidthType.Fixed;
			tblBac[0, 1].PreferredWidth = 124f;
			tblBac[0, 1].BackgroundColor = Color.FromArgb(230, 230, 230);
			tblBac[0, 1].VerticalAlignment = TableCellVerticalAlignment.Center;

			var cp = doc.BeginUpdateCharacters(tblBac[0, 1].Range);
			cp.ForeColor = Color.Black;
			cp.FontSize = 8f;
			cp.Bold = false;
			doc.EndUpdateCharacters(cp);

			par = doc.BeginUpdateParagraphs(tblBac[0, 1].ContentRange);
			par.Alignment = ParagraphAlignment.Right;
			doc.EndUpdateParagraphs(par);


			string sinTxt = "";
			string submasterPn = "";
			bool isMeter = false;
			string meterName = "";

			// Only elements that are IModule get submaster and address data. For a meter, the
			// address cell shows the short address instead of the SIN, and the part-number cell
			// shows DefName.
			if (prov.Element as IModule is IModule mod)
			{
				// modul with sin
				sinTxt = mod.GetSinTxt();
				readData = true;

				submasterPn = mod.Provider.Name;

				if (mod.Meter != null)
				{
					isMeter = true;
					meterName = mod.DefName;
					sinTxt = mod.GetShortAddress().ToString();
				}
			}

			string titelabel = "";
			// Rows 1 and 2 pair label and value cells. Columns 0 and 1 hold part number (or
			// function) and location, columns 2 and 3 hold submaster and SIN or Modbus address.
			// Non-modules get blank white cells in columns 2 and 3.
			if (readData)
			{
				titelabel = FENTATIA.Localization.Keys.PdfReport.Bacnet.TitlePartNumber.Localize();
				SetCellStyle(tblBac, doc, 1, 2, 62f, FENTATIA.Localization.Keys.PdfReport.Bacnet.Submaster.Localize(), true, Color.FromArgb(245, 245, 245));
				SetCellStyle(tblBac, doc, 1, 3, 62f, submasterPn, false, Color.FromArgb(255, 255, 255));

				if (isMeter)
				{
					SetCellStyle(tblBac, doc, 2, 2, 62f, FENTATIA.Localization.Keys.PdfReport.Bacnet.ModbusAddress.Localize(), true, Color.FromArgb(245, 245, 245));
					SetCellStyle(tblBac, doc, 2, 3, 62f, sinTxt, false, Color.FromArgb(255, 255, 255));
				}
				else
				{
					SetCellStyle(tblBac, doc, 2, 2, 62f, FENTATIA.Localization.Keys.PdfReport.Bacnet.Sin.Localize(), true, Color.FromArgb(245, 245, 245));
					SetCellStyle(tblBac, doc, 2, 3, 62f, sinTxt, false, Color.FromArgb(255, 255, 255));
				}
			}
			else
			{
				titelabel = FENTATIA.Localization.Keys.PdfReport.Bacnet.TitleFunction.Localize();
				// module not done with sin, desc
				SetCellStyle(tblBac, doc, 1, 2, 62f, "", false, Color.FromArgb(255, 255, 255));
				SetCellStyle(tblBac, doc, 1, 3, 62f, "", false, Color.FromArgb(255, 255, 255));
				SetCellStyle(tblBac, doc, 2, 2, 62f, "", false, Color.FromArgb(255, 255, 255));
				SetCellStyle(tblBac, doc, 2, 3, 62f, "", false, Color.FromArgb(255, 255, 255));

			}

			// The first label reads "part number" for modules and "function" for other elements.
			SetCellStyle(tblBac, doc, 1, 0, 62f, titelabel, true, Color.FromArgb(245, 245, 245));

			if (isMeter)
			{
				SetCellStyle(tblBac, doc, 1, 1, 62f, meterName, false, Color.FromArgb(255, 255, 255));
			}
			else
			{
				SetCellStyle(tblBac, doc, 1, 1, 62f, partNumber, false, Color.FromArgb(255, 255, 255));
			}
			titelabel = FENTATIA.Localization.Keys.PdfReport.Bacnet.Location.Localize();
			SetCellStyle(tblBac, doc, 2, 0, 62f, titelabel, true, Color.FromArgb(245, 245, 245));
			SetCellStyle(tblBac, doc, 2, 1, 62f, locName, false, Color.FromArgb(255, 255, 255));


			// New paragraph
			doc.Paragraphs.Append();

			// Table title Regs ==================================
			var tblT = doc.Tables.Create(rngStartModuleTitle.Range.End, 1, 5, AutoFitBehaviorType.FixedColumnWidth);
			// Setup table fixed layout
			tblT.TableLayout = TableLayoutType.Fixed;

			// First row is header
			tblT.Rows[0].RepeatAsHeaderRow = true;

			// Color - Bold
			var cp2 = doc.BeginUpdateCharacters(tblT.Range);
			cp2.ForeColor = Color.Black;
			cp2.FontSize = 8f;
			cp2.Bold = true;
			doc.EndUpdateCharacters(cp2);

			// Column index walked across the header cells. The widths are 80, 30, 20, 20 and 20
			// for name, object type, instance, COV and note reference.
			int I1 = 0;
			doc.InsertText(tblT[0, I1].Range.Start, FENTATIA.Localization.Keys.PdfReport.Bacnet.HeaderName.Localize());
			tblT[0, I1].PreferredWidthType = WidthType.Fixed;
			tblT[0, I1].PreferredWidth = 80f;
			I1++;


			// Attribute name
			doc.InsertText(tblT[0, I1].Range.Start, FENTATIA.Localization.Keys.PdfReport.Bacnet.HeaderObjType.Localize());
			tblT[0, I1].PreferredWidthType = WidthType.Fixed;
			tblT[0, I1].PreferredWidth = 30f;
			I1++;

			doc.InsertText(tblT[0, I1].Range.Start, FENTATIA.Localization.Keys.PdfReport.Bacnet.HeaderInstance.Localize());
			tblT[0, I1].PreferredWidthType = WidthType.Fixed;
			tblT[0, I1].PreferredWidth = 20f;
			I1++;

			doc.InsertText(tblT[0, I1].Range.Start, FENTATIA.Localization.Keys.PdfReport.Bacnet.HeaderCov.Localize());
			tblT[0, I1].PreferredWidthType = WidthType.Fixed;
			tblT[0, I1].PreferredWidth = 20f;
			I1++;


			doc.InsertText(tblT[0, I1].Range.Start, FENTATIA.Localization.Keys.PdfReport.Bacnet.HeaderNoteReference.Localize());
			tblT[0, I1].PreferredWidthType = WidthType.Fixed;
			tblT[0, I1].PreferredWidth = 20f;





			// Index of the next row to fill, starting after the header. AddGroupRow and AddRegRow
			// each append one row and then address it through this index, so it must be
			// incremented once for every call.
			int I2 = 1;
			tblT.BeginUpdate();
			//=========== FillTable with RegData  ==============================


			// Add reg by reg PV ini


			string OldGrName = "-";

			foreach (var objBac in _gatewayBacnet.GetProviderObjectsOrdered(prov))
			{
				// Unpublished or hidden objects produce no row and do not change the current
				// group.
				if (objBac.Published && !objBac.IsNotVisible)
				{
					string NewGrName = _gatewayBacnet.FindGroupNameByObjId(prov, objBac.Id);
					if (NewGrName != OldGrName)
					{
						AddGroupRow(NewGrName, tblT, I2++, doc);
						OldGrName = NewGrName;
					}

					AddRegRow(objBac, tblT, I2++, doc, partNumber, locName);
				}
			}


			// Centers the header row text. The data rows keep their own alignment.
			foreach (Paragraph parr in doc.Paragraphs.Get(tblT.FirstRow.Range))
			{
				parr.Alignment = ParagraphAlignment.Center;
			}

			//=======================================================
			tblT.EndUpdate();
		}
		/// <summary>
		/// Appends a row in 8 pt black and writes the group name in column 0 only, on a light grey
		/// background. The other cells stay empty. row must be the index of the newly appended row.
		/// </summary>
		private void AddGroupRow(string groupName, Dev.Table tab, int row, Document doc)
		{
			var cp = doc.BeginUpdateCharacters(tab.Rows.Append().Range);
			cp.ForeColor = Color.Black;
			cp.FontSize = 8f;
			cp.Bold = false;
			doc.EndUpdateCharacters(cp);

			int IC = 0;
			// Name
			doc.InsertSingleLineText(tab[row, IC].Range.Start, groupName);
			tab[row, IC].BackgroundColor = Color.FromArgb(240, 240, 240);
			var par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
			par.Alignment = ParagraphAlignment.Left;
			doc.EndUpdateParagraphs(par);
		}

		/// <summary>
		/// Appends one object row: label, object type, instance, COV and, if a note applies, its
		/// number in column 4. It also records each newly referenced note in _notesBacnet for the
		/// legend.
		/// </summary>
		private void AddRegRow(BacnetInfoObject obj, Dev.Table tab, int row, Document doc, string partNumber, string location)
		{
			var cp = doc.BeginUpdateCharacters(tab.Rows.Append().Range);
			cp.ForeColor = Color.Black;
			cp.FontSize = 8f;
			cp.Bold = false;
			doc.EndUpdateCharacters(cp);

			int IC = 0;
			// Name
			doc.InsertSingleLineText(tab[row, IC].Range.Start, GetRegLabel(obj));
			tab[row, IC].BackgroundColor = Color.White;
			var par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
			par.Alignment = ParagraphAlignment.Left;
			doc.EndUpdateParagraphs(par);

			IC++;

			// Object type
			var cat = BacEnum.GetObjectTypeString(obj.BacnetObject);
			// When OverwriteBacnetObject is set, the type shown is always ANALOG_VALUE, whatever
			// BacnetObject holds.
			if (obj.OverwriteBacnetObject)
			{
				cat = BacEnum.GetObjectTypeString(BacEnum.Obj.ANALOG_VALUE);
			}

			doc.InsertSingleLineText(tab[row, IC].Range.Start, cat.ToString());
			par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
			par.Alignment = ParagraphAlignment.Left;
			doc.EndUpdateParagraphs(par);

			IC++;

			// Instance
			if (obj.OverwriteInstance)
			{
				doc.InsertSingleLineText(tab[row, IC].Range.Start, obj.InstanceUser.ToString());
			}
			else
			{
				doc.InsertSingleLineText(tab[row, IC].Range.Start, obj.InstanceAuto.ToString());
			}

			par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
			par.Alignment = ParagraphAlignment.Right;
			doc.EndUpdateParagraphs(par);

			IC++;

			// COV
			if (obj.SizeInfo.CovEnable)
			{
				doc.InsertSingleLineText(tab[row, IC].Range.Start, obj.SizeInfo.Cov.ToString());
			}
			else
			{
				doc.InsertSingleLineText(tab[row, IC].Range.Start, "");
			}

			par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
			par.Alignment = ParagraphAlignment.Right;
			doc.EndUpdateParagraphs(par);

			// The first reference to a note loads it through Note.GetNote and stores it. Later
			// rows with the same key reuse the stored item, so the legend lists each note once.
			if (obj.NoteReference != Note.NoteBac.None)
			{
				NoteItem nt = _notesBacnet.FirstOrDefault(o => o.Key == obj.NoteReference);
				if (nt == null)
				{
					nt = Note.GetNote(obj.NoteReference);
					if (nt != null)
					{
						_notesBacnet.Add(nt);
					}
				}

				// Note.GetNote may yield null. The reference cell is then left empty and nothing
				// is added to the legend.
				if (nt != null)
				{
					// Moves from the COV column to the note-reference column, which is written
					// only here.
					IC++;
					// Note number
					doc.InsertSingleLineText(tab[row, IC].Range.Start, ((int)nt.Key).ToString());
					par = doc.BeginUpdateParagraphs(tab[row, IC].ContentRange);
					par.Alignment = ParagraphAlignment.Right;
					doc.EndUpdateParagraphs(par);
				}
			}
		}
		/// <summary>
		/// Appends one legend entry: a bold 12 pt title "&lt;Note&gt; N: title", the note's text
		/// rows, and, if one exists, a culture-specific document for the note's key. A null
		/// document or note adds nothing.
		/// </summary>
		private void AddNote(NoteItem note, Document doc, PdfReport myPdf)
		{
			if (doc == null)
			{
				return;
			}

			if (note == null)
			{
				return;
			}

			var startingRangeParagraph = doc.Paragraphs.Append();


			var cpTitle = doc.BeginUpdateCharacters(startingRangeParagraph.Range);
			cpTitle.ForeColor = Color.Black;
			cpTitle.FontSize = 12;
			cpTitle.Bold = true;
			doc.EndUpdateCharacters(cpTitle);

			var parTitile = doc.BeginUpdateParagraphs(startingRangeParagraph.Range);
			parTitile.Alignment = ParagraphAlignment.Left;
			parTitile.LineSpacingType = ParagraphLineSpacing.Single;
			doc.EndUpdateParagraphs(parTitile);

			string objName = FENTATIA.Localization.Keys.PdfReport.Bacnet.Note.Localize() + " " + ((int)note.Key).ToString() + ": ";
			string title = objName + note.Title + Environment.NewLine;
			doc.InsertText(startingRangeParagraph.Range.End, title);

			var cpText = doc.BeginUpdateCharacters(startingRangeParagraph.Range);
			cpText.ForeColor = Color.Black;
			cpText.FontSize = 10;
			cpText.Bold = false;
			doc.EndUpdateCharacters(cpText);



			if (note.Rows != null)
			{
				foreach (string s in note.Rows)
				{

					doc.InsertText(startingRangeParagraph.Range.End, s + Environment.NewLine);
				}
			}

			// The first two letters of the current culture name select the language, e.g. "fr-FR"
			// gives "fr".
			string strResources = ResourceLoader.Culture.Instance.CurrentCulture.ToString();
			strResources = strResources.Substring(0, 2);
			Stream personalDocument = myPdf.GetPersonalNote(strResources, "Bacnet", (int)note.Key);
			// A null stream means no extra document exists for this language and key.
			if (personalDocument != null)
			{
				doc.AppendDocumentContent(personalDocument);
			}
		}


		/// <summary>
		/// Return Serie name of name if present
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		string GetRegName(BacnetInfoObject obj)
		{
			// Returns an empty string rather than null when FullName is null or empty.
			if (!string.IsNullOrEmpty(obj.FullName))
			{
				return obj.FullName;
			}

			return string.Empty;
		}

		/// <summary>
		/// Return Serie label, empty if not present
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		string GetRegLabel(BacnetInfoObject obj)
		{
			// Used for the name column, so a missing label gives an empty cell rather than null
			// text.
			if (!string.IsNullOrEmpty(obj.Label))
			{
				return obj.Label;
			}

			return string.Empty;
		}

		/// <summary>
		/// Writes sValue into the cell in 8 pt black text, bold when isBold is set. It then gives
		/// the cell the background color and fixed width, centers it vertically and left-aligns its
		/// paragraph.
		/// </summary>
		void SetCellStyle(Dev.Table tblT, Dev.Document doc, int iRow, int iCol, float cellWidth, string sValue, bool isBold, Color bgColor)
		{
			// assign cell value
			doc.InsertText(tblT[iRow, iCol].Range.Start, sValue);

			// set text char style
			var cp1 = doc.BeginUpdateCharacters(tblT[iRow, iCol].Range);
			cp1.ForeColor = Color.Black;
			cp1.FontSize = 8f;
			cp1.Bold = isBold;
			doc.EndUpdateCharacters(cp1);

			// set cell style
			tblT[iRow, iCol].BackgroundColor = bgColor;
			tblT[iRow, iCol].PreferredWidthType = WidthType.Fixed;
			tblT[iRow, iCol].PreferredWidth = cellWidth;
			tblT[iRow, iCol].VerticalAlignment = TableCellVerticalAlignment.Center;

			var par1 = doc.BeginUpdateParagraphs(tblT[iRow, iCol].ContentRange);
			par1.Alignment = ParagraphAlignment.Left;
			doc.EndUpdateParagraphs(par1);
		}
	}
}
