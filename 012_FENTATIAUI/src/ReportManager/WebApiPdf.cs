/*
 * Writes the web API report as a PDF. It first builds a rich text document: a first page, a header
 * and a footer, then one titled table per function whose option list is not empty, in name order.
 * After the tables comes a legend of every note the tables refer to. The document is saved next to
 * the target file, loaded again into a second server and exported to PDF, and then the temporary
 * file is deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Project;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.Model.WorkSpace;
using WebApiKeys = FENTATIA.Localization.Keys.PdfReport.WebApi;

namespace FENTATIA.UI.ReportManager;

/// <summary>
/// Builds the web API report: one table per function that offers values to the web API (name,
/// read or write, note), then the legend of the notes the tables refer to.
/// </summary>
public class WebApiPdf
{
    /// <summary>
    /// Returns 0 when no file is given, otherwise 1 once the temporary document and the PDF have
    /// been written, the same as the other report builders.
    /// </summary>
    public int CreateReportPdf(FileInfo fileToSave)
    {
        // A missing target returns 0 and writes nothing at all.
        if (fileToSave == null)
        {
            return 0;
        }

        var ws = WorkSpace.Instance;
        var info = ws.GetInfoSettings();
        // The temporary document has the target's full path with its extension changed. For
        // "C:\r\api.pdf" that is "C:\r\api.doc", and it is deleted at the end.
        var fileNameRich = Path.ChangeExtension(fileToSave.FullName, ".doc");
        var pdfRep = new PdfReport();
        // A sorted set lists each note once in the legend, in enum order, however many rows refer
        // to it.
        var notes = new SortedSet<Note.NoteEnum>();

        using (var server = new RichEditDocumentServer())
        {
            var doc = server.Document;
            pdfRep.PdfSetupPageFirstPage(doc, PdfReportType.WebApi, new[] { ws.GetGlobalSettings().GlobalName, info.Title, DateTime.Now.ToString(), ws.Release.FullTxt });
            pdfRep.GeneratePdfHeader(doc);
            pdfRep.GeneratePdfFooter(doc, info.Title);

            foreach (var fun in Project.GetInstance().GetAllFunctions().OrderBy(f => f.Name))
            {
                // A function with no predefined function or an empty option list gets no subtitle
                // and no table.
                var elements = fun.GetAsPredefinedFunction()?.GetOptionList();
                if (elements == null || elements.Count == 0)
                {
                    continue;
                }

                pdfRep.AddSubTitle(doc, fun.Path + " " + fun.Name);
                AddElementTable(doc, elements, notes);
                pdfRep.SpaceBetweenParagraph(doc, 15);
            }

            // The legend and its vertical page are added only when at least one row names a note.
            if (notes.Count > 0)
            {
                pdfRep.PdfSetupPageVertical(doc);
                pdfRep.AddSubTitle(doc, WebApiKeys.NoteReferenceLegend.Localize());
                foreach (var key in notes)
                {
                    var note = Note.GetNote(key);
                    if (note == null)
                    {
                        continue;
                    }

                    // The note number is written as an integer, matching the numbers printed in
                    // the tables' note column.
                    doc.AppendText(((int)key) + " " + note.Title);
                    // A note with null Rows prints only its title line.
                    foreach (var row in note.Rows ?? new List<string>())
                    {
                        doc.Paragraphs.Append();
                        doc.AppendText(row);
                    }
                    pdfRep.SpaceBetweenParagraph(doc, 10);
                }
            }

            // The document is saved before the server is disposed, so the file is complete before
            // the second server loads it.
            server.SaveDocument(fileNameRich, DocumentFormat.OpenXml);
        }

        var doc2Pdf = new RichEditDocumentServer();
        doc2Pdf.LoadDocument(fileNameRich, DocumentFormat.OpenXml);
        var pdfExport = new PdfExportOptions();
        pdfExport.DocumentOptions.Author = "FENTATIA";
        pdfExport.Compressed = false;
        pdfExport.ImageQuality = PdfJpegImageQuality.Highest;
        // FileMode.Create replaces any existing file at the target path.
        using (var fs = new FileStream(fileToSave.FullName, FileMode.Create))
        {
            doc2Pdf.ExportToPdf(fs, pdfExport);
        }

        if (File.Exists(fileNameRich))
        {
            File.Delete(fileNameRich);
        }

        return 1;
    }

    /// <summary>
    /// A header row and one row per element; the notes an element names are gathered for the
    /// legend.
    /// </summary>
    private static void AddElementTable(Document doc, IList<ApiElements> elements, ISet<Note.NoteEnum> notes)
    {
        var ph = doc.Paragraphs.Append();
        // Rows are the elements plus one header row, with three columns: name, access and notes.
        var tbl = doc.Tables.Create(ph.Range.End, elements.Count + 1, 3, AutoFitBehaviorType.AutoFitToWindow);
        // The header row is repeated at the top of each page when the table breaks across pages.
        tbl.Rows[0].RepeatAsHeaderRow = true;

        doc.InsertText(tbl[0, 0].Range.Start, WebApiKeys.Name.Localize());
        doc.InsertText(tbl[0, 1].Range.Start, WebApiKeys.Read.Localize() + " / " + WebApiKeys.Write.Localize());
        doc.InsertText(tbl[0, 2].Range.Start, WebApiKeys.Note.Localize());
        for (int c = 0; c < 3; c++)
        {
            tbl[0, c].BackgroundColor = Color.FromArgb(230, 230, 230);
        }

        int row = 1;
        foreach (var el in elements)
        {
            // The custom description is added after the system name, so "Temp" with "Room" gives
            // "Temp Room". When Opt is null and there is no description, the name becomes null and
            // is printed as an empty cell.
            var name = string.IsNullOrEmpty(el.CustomDesc) ? el.Opt?.Identifier.SystemName : el.Opt?.Identifier.SystemName + " " + el.CustomDesc;
            doc.InsertText(tbl[row, 0].Range.Start, name ?? "");
            doc.InsertText(tbl[row, 1].Range.Start, GetAccess(el.ApiType));

            var keys = new List<Note.NoteEnum>();
            // None is never listed. NoteNumber 3 with NoteList [None, 5] prints "3, 5", and 3 and
            // 5 are added to the legend.
            if (el.NoteNumber != Note.NoteEnum.None) keys.Add(el.NoteNumber);
            if (el.NoteList != null) keys.AddRange(el.NoteList.Where(k => k != Note.NoteEnum.None));
            doc.InsertText(tbl[row, 2].Range.Start, string.Join(", ", keys.Select(k => ((int)k).ToString())));
            foreach (var k in keys) notes.Add(k);
            row++;
        }
    }

    /// <summary>
    /// Write shows the same "Read / Write" text as the header. Every type not listed here,
    /// including Read, shows as read only.
    /// </summary>
    private static string GetAccess(ApiElements.ApiTypeEnum type)
    {
        switch (type)
        {
            case ApiElements.ApiTypeEnum.Write: return WebApiKeys.Read.Localize() + " / " + WebApiKeys.Write.Localize();
            case ApiElements.ApiTypeEnum.Action: return WebApiKeys.ActionValue.Localize();
            case ApiElements.ApiTypeEnum.Calendar: return WebApiKeys.CalendarNote.Localize();
            default: return WebApiKeys.Read.Localize();
        }
    }
}
