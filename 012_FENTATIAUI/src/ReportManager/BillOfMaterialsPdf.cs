/*
 * Builds a bill-of-materials PDF for the current project by grouping its modules by part number
 * and writing one row per group into a three-column rich-edit table (family, name, quantity). When
 * a modem type is given, two fixed modem rows follow the part rows. PdfReport supplies the
 * first-page setup, header and footer, and these run before the table is appended. The document is
 * saved to a temporary file beside the target, reloaded in a second document server, exported to
 * PDF at the target path, and the temporary file is then deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using static FENTATIA.Localization.Keys.PdfReport;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings.Data;
using ObjectTypes = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
using DX = DevExpress.XtraRichEdit;

namespace FENTATIA.UI.ReportManager
{
    public class BillOfMaterialsPdf
    {
        protected static Project CurrInstallation { get { return Project.GetInstance();} }
        private List<String> listPartNumber { get; set; }
        /// <summary>
        /// A non-empty value adds two rows after the part rows. The empty default means no modem
        /// rows are written.
        /// </summary>
        private string _modemType { get; set; } = "";

        public BillOfMaterialsPdf(string modemType)
        {
            _modemType = modemType;
        }


        /// <summary>
        /// Returns 0 without writing anything when fileToSave is null. Otherwise it returns 1 once
        /// the save and export have run; exceptions from either step are not caught here.
        /// </summary>
        public int CreateReportPdf(FileInfo fileToSave)
        {
            int nResult = 0;

            if (fileToSave == null)
                return nResult;

            HashSet<IModule> hsM = CurrInstallation.GetAllModules();

            // Each group's size becomes the quantity column. For example, three modules sharing
            // one part number give a single row with quantity 3.
            List<IGrouping<string, IModule>> listMods = hsM.GroupBy(m => m.GetPartNumber()).ToList();

            WorkSpace hs = WorkSpace.Instance;

            int nStatus = 0;

            // Save the document in temporary doc format
            string strFileNameResult = Path.ChangeExtension(fileToSave.FullName, ".doc");

            // Retrieve field values
            string strInstallationName = hs.GetGlobalSettings().GlobalName;
            string strVersion = hs.Release.FullTxt;

            PdfReport pdfReport = new PdfReport();

            // Perform the initial server-document setup
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                DataInfo dataln = hs.GetInfoSettings();
                // Only slots 0 to 3 are filled here; slots 4 and 5 stay null when passed to the
                // first-page setup.
                string[] variablesToReplace = new string[6];
                variablesToReplace[0] = strInstallationName;
                variablesToReplace[1] = dataln.Title;
                variablesToReplace[2] = DateTime.Now.ToString();
                variablesToReplace[3] = strVersion;

                DevExpress.XtraRichEdit.API.Native.Document documentT = server.Document;

                pdfReport.PdfSetupPageFirstPage(documentT, PdfReportType.BillOfMaterials, variablesToReplace, null);

                // Document header section
                pdfReport.GeneratePdfHeader(documentT);

                // Document footer section
                pdfReport.GeneratePdfFooter(documentT, dataln.Title);

                // Generate table

                Paragraph billParagraph = documentT.Paragraphs.Append();

                // Row count is one header row plus one row per part-number group that is written
                // below, that is each group whose last module is not a PMP_700 interface.
                int nLines = (listMods.Count(g => !(g.Last().NetFamily == NetworkFamilies.PMP_700 &&
                                                    g.Last().Family == ElementFamilies.Interface)) + 1);
                // Reserves the modem-interface row and the modem row written after the part rows.
                if (_modemType != "")
                    nLines += 2;

                int nItem = 0;

                documentT.Paragraphs.Append();

                // The table is inserted at the end of billParagraph with nLines rows, so the row
                // count must match exactly the rows written below.
                Table tblT = documentT.Tables.Create(billParagraph.Range.End, nLines, 3, AutoFitBehaviorType.FixedColumnWidth);
                tblT.TableLayout = TableLayoutType.Fixed;

                tblT.Rows[0].RepeatAsHeaderRow = true;

                // Change text color.
                CharacterProperties cp = documentT.BeginUpdateCharacters(tblT.Range);
                // These character settings apply to the whole table range, not only the header
                // row.
                cp.ForeColor = Color.Black;
                cp.FontSize = 8;
                cp.Bold = true;
                documentT.EndUpdateCharacters(cp);

                int nCol = 0;
                // Only the header row gets fixed preferred widths (46, 46 and 10) and the grey
                // background.
                documentT.InsertText(tblT[0, nCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.BillOfMaterials.TypeFamily.Localize());
                tblT[0, nCol].PreferredWidthType = WidthType.Fixed;
                tblT[0, nCol].PreferredWidth = 46f;
                tblT[0, nCol].BackgroundColor = Color.FromArgb(230, 230, 230);
                nCol++;

                documentT.InsertText(tblT[0, nCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.BillOfMaterials.PartNumber.Localize());
                tblT[0, nCol].PreferredWidthType = WidthType.Fixed;
                tblT[0, nCol].PreferredWidth = 46f;
                tblT[0, nCol].BackgroundColor = Color.FromArgb(230, 230, 230);
                nCol++;

                documentT.InsertText(tblT[0, nCol].Range.Start, FENTATIA.Localization.Keys.PdfReport.BillOfMaterials.Quantity.Localize());
                tblT[0, nCol].PreferredWidthType = WidthType.Fixed;
                tblT[0, nCol].PreferredWidth = 10f;
                tblT[0, nCol].BackgroundColor = Color.FromArgb(230, 230, 230);

                foreach (var items in listMods)
                {
                    string family = "";
                    string defName = "";
                    string itemm  = "";
                    // family and defName end up holding the values of the group's last module. If
                    // that last module is a PMP_700 interface, defName is cleared and the group is
                    // skipped, which matches the g.Last() test used for nLines. A PMP_700
                    // interface earlier in the group is overwritten by any later module.
                    foreach (IModule module in items)
                    {
                        if (module.NetFamily == NetworkFamilies.PMP_700 &&
                            module.Family == ElementFamilies.Interface)
                        {
                            defName = "";
                            continue;
                        }

                        family = module.NetFamily.ToString();
                        defName = module.DefName.ToString();

                    }
                    // nItem only advances for written groups, so part rows stay contiguous from
                    // row 1.
                    if (defName != "")
                    {
                        nItem++;
                        // The quantity counts every module in the group, including any PMP_700
                        // interfaces that come before the last module.
                        itemm = items.Count().ToString();
                        documentT.InsertText(tblT[nItem, 0].Range.Start, family);
                        documentT.InsertText(tblT[nItem, 1].Range.Start, defName);
                        documentT.InsertText(tblT[nItem, 2].Range.Start, itemm);

                    }
                }
                // The modem rows continue from the last part row and fill the two rows reserved in
                // nLines.
                if (_modemType != "")
                {
                    nItem++;
                    documentT.InsertText(tblT[nItem, 0].Range.Start, FENTATIA.Localization.Keys.PdfReport.BillOfMaterials.ModemInterface.Localize());
                    documentT.InsertText(tblT[nItem, 1].Range.Start, "SH2DSP24");
                    documentT.InsertText(tblT[nItem, 2].Range.Start, "1");


                    nItem++;
                    documentT.InsertText(tblT[nItem, 0].Range.Start, _modemType);
                    documentT.InsertText(tblT[nItem, 1].Range.Start, "Modem");
                    documentT.InsertText(tblT[nItem, 2].Range.Start, "1");

                }

                // The file is saved in OpenXml format even though its extension is .doc.
                server.SaveDocument(strFileNameResult, DocumentFormat.OpenXml);
                nStatus++;
            }

            // We now need to load the doc file we just created in order to export to pdf format.
            RichEditDocumentServer server2 = new RichEditDocumentServer();
            // The saved file is loaded from disk into a fresh server, and the PDF export is taken
            // from that server.
            server2.LoadDocument(strFileNameResult, DocumentFormat.OpenXml);

            PdfExportOptions pdfOpt = new PdfExportOptions();
            pdfOpt.DocumentOptions.Author = "FENTATIA";
            // The PDF is written uncompressed, and images use the highest JPEG quality.
            pdfOpt.Compressed = false;
            pdfOpt.ImageQuality = PdfJpegImageQuality.Highest;

            // FileMode.Create overwrites any existing file at the target path.
            using (FileStream pdfFileStream = new FileStream(fileToSave.FullName, FileMode.Create))
            {
                server2.ExportToPdf(pdfFileStream, pdfOpt);
                nStatus++;
            }

            // if output files has been created then 0k
            if (nStatus > 0)
            {
                nResult = 1;
            }
            else
                nResult = -1;

            // Clean up our doc files.
            if (File.Exists(strFileNameResult))
            {
                // The temporary file is deleted only when both the save and the export have
                // completed without throwing.
                File.Delete(strFileNameResult);
            }

            return nResult;
        }

        /// <summary>
        /// Inserts sValue at the start of the given cell. It then sets that cell's background
        /// colour, a fixed preferred width, vertically centred alignment and left paragraph
        /// alignment.
        /// </summary>
        private void SetCellStyle(Table tblT, 
                                  DevExpress.XtraRichEdit.API.Native.Document doc, int iRow, int iCol, float cellWidth,
                                    string sValue, bool isBold, Color bgColor)
        {

            doc.BeginUpdateCharacters(tblT[0, 1].Range);
            doc.InsertText(tblT[iRow,iCol].Range.Start, sValue);

            // Change text color.
            CharacterProperties cp = doc.BeginUpdateCharacters(tblT[iRow, iCol].Range);
            cp.ForeColor = Color.Black;
            cp.FontSize = 8;
            cp.Bold = isBold;

            tblT[iRow,iCol].BackgroundColor = bgColor;
            tblT[iRow, iCol].PreferredWidthType = WidthType.Fixed;
            tblT[iRow, iCol].PreferredWidth = cellWidth;

            tblT[iRow, iCol].VerticalAlignment = TableCellVerticalAlignment.Center;

            ParagraphProperties pp = doc.BeginUpdateParagraphs(tblT[iRow, iCol].ContentRange);
            pp.Alignment = ParagraphAlignment.Left;
            doc.EndUpdateParagraphs(pp);

        }


    }
}
