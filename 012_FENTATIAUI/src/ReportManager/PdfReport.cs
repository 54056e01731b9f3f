/*
 * Builds report content in a DevExpress rich-edit Document. PdfSetupPageFirstPage lays out a
 * portrait A4 cover page with a logo, a horizontal rule, a localized title and one or two
 * label/value tables. It also stores that title in projectTitle, which GeneratePdfHeader later
 * writes into section 0's primary header, so the cover-page call must run first. GeneratePdfFooter
 * adds a three-cell footer with the project, the date and page X of Y fields. The section methods
 * and AddSubTitle extend the body, and the Get* methods return streams for embedded resources read
 * from assemblies beside the executing one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using FENTATIA.Localization.Keys;
using PdfReportKeys = FENTATIA.Localization.Keys.PdfReport;
using DevExpress.XtraRichEdit.API.Native;

namespace FENTATIA.UI.ReportManager;

public class PdfReport
{
    public PdfReport()
    {
    }

    /// <summary>
    /// Written only by PdfSetupPageFirstPage and read by GeneratePdfHeader; it stays null until the
    /// cover page has been set up.
    /// </summary>
    public string? projectTitle { get; set; }

    /// <summary>
    /// Needs valTable1 to have at least 4 entries, or 6 for Modbus and Bacnet. When valTable2 is
    /// given, it needs 10 entries: 8 for column 1 and the last two for City and Phone.
    /// </summary>
    public void PdfSetupPageFirstPage(Document doc, PdfReportType pageType, string[] valTable1, string[]? valTable2 = null)
    {

        // Report types with no matching branch below leave the title empty, which also leaves
        // projectTitle empty.
        var pdfProjectTitle = "";

        if (pageType == PdfReportType.Modbus)
        {
            pdfProjectTitle = PdfReportKeys.Modbus.PdfPrintTitle.Localize();

        }

        if (pageType == PdfReportType.Bacnet)
        {
            pdfProjectTitle = PdfReportKeys.Bacnet.PdfPrintTitle.Localize();
        }

        if (pageType == PdfReportType.Modules)
        {
            pdfProjectTitle = PdfReportKeys.Plant.PdfPrintTitle.Localize();
        }

        if (pageType == PdfReportType.BillOfMaterials)
        {
            pdfProjectTitle = PdfReportKeys.BillOfMaterials.PdfPrintTitle.Localize();
        }

        if (pageType == PdfReportType.DataLogging)
        {
            pdfProjectTitle = PdfReportKeys.DataLogging.PdfPrintTitle.Localize();
        }

        if (pageType == PdfReportType.FwRevision)
        {
            pdfProjectTitle = PdfReportKeys.ModulesWithFw.PdfPrintTitle.Localize();
        }

        if (pageType == PdfReportType.WebApi)
        {
            pdfProjectTitle = PdfReportKeys.WebApi.PdfPrintTitle.Localize();
        }

        projectTitle = pdfProjectTitle;

        // The margins, the logo size and offsets and the line points below are read in millimetres
        // because of this unit.
        doc.Unit = DevExpress.Office.DocumentUnit.Millimeter;

        doc.Sections[0].Page.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
        doc.Sections[0].Page.Landscape = false;

        doc.Sections[0].Margins.Left = 20f;
        doc.Sections[0].Margins.Right = 20f;

        // With a separate first page, the cover page shows the first-page header and footer, not
        // the primary ones filled in by GeneratePdfHeader and GeneratePdfFooter.
        doc.Sections[0].DifferentFirstPage = true;

        // A missing resource yields null, and the cover page is then built without a logo.
        var logo = GetPdfLogo("CalmetoLogoRed.png");
        if (logo != null)
        {
            var Shape = doc.Shapes.InsertPicture(doc.Range.Start, DocumentImageSource.FromStream(logo));
            Shape.RelativeHorizontalPosition = ShapeRelativeHorizontalPosition.Page;
            Shape.RelativeVerticalPosition = ShapeRelativeVerticalPosition.Page;
            Shape.Height = 20;
            Shape.Width = 20;
            // The offsets are measured from the page edge. On a 210 mm wide A4 page, 170 + 20
            // places the logo's right edge at 190 mm, which lines up with the 20 mm right margin.
            Shape.OffsetX = 170;
            Shape.OffsetY = 10;
        }

        // Draws a rule 40 mm from the top, spanning from 10 mm to 200 mm across the page, below
        // the logo.
        var p1 = new PointF(10, 40);
        var p2 = new PointF(200, 40);
        doc.Shapes.InsertLine(doc.Range.Start, p1, p2);

        DocumentRange r = doc.CreateRange(20, 10);

        // The localized title goes through string.Format, so any braces in it are treated as
        // format items and filled from the range's start and end positions.
        var text = string.Format(pdfProjectTitle, r.Start, r.End);
        var paragraph = doc.Paragraphs.Append();

        // The character formatting is applied to the empty paragraph before AppendText, so the
        // appended title picks up this 24 pt bold style.
        CharacterProperties cp = doc.BeginUpdateCharacters(paragraph.Range);
        cp.ForeColor = Color.Black;
        cp.FontSize = 24;
        cp.Bold = true;
        doc.EndUpdateCharacters(cp);
        doc.AppendText(text);

        SpaceBetweenParagraph(doc, 40);

        paragraph = doc.Paragraphs.Append();
        cp = doc.BeginUpdateCharacters(paragraph.Range);
        cp.ForeColor = Color.Black;
        cp.FontSize = 12;
        cp.Bold = false;
        doc.EndUpdateCharacters(cp);

        // Modbus and Bacnet reports carry two extra rows for port and network settings. Every
        // other type gets only the four common rows: configuration, project, date and tool
        // version.
        var rowCount = (pageType == PdfReportType.Modbus || pageType == PdfReportType.Bacnet) ? 6 : 4;
        Table table = doc.Tables.Create(doc.Range.End, rowCount, 2);

        table.Borders.InsideVerticalBorder.LineStyle = BorderLineStyle.None;
        table.Borders.InsideHorizontalBorder.LineStyle = BorderLineStyle.None;

        doc.InsertText(table[0, 0].Range.Start, PdfReportKeys.ConfigurationName.Localize());
        table[0, 0].PreferredWidthType = WidthType.Auto;

        doc.InsertText(table[1, 0].Range.Start, PdfReportKeys.ProjectName.Localize());
        table[1, 0].PreferredWidthType = WidthType.Auto;

        doc.InsertText(table[2, 0].Range.Start, PdfReportKeys.CurrentDate.Localize());
        table[2, 0].PreferredWidthType = WidthType.Auto;

        doc.InsertText(table[3, 0].Range.Start, PdfReportKeys.ToolVersion.Localize());
        table[3, 0].PreferredWidthType = WidthType.Auto;

        if (pageType == PdfReportType.Modbus)
        {
            doc.InsertText(table[4, 0].Range.Start, PdfReportKeys.ModbusTpcIpPort.Localize());
            table[4, 0].PreferredWidthType = WidthType.Auto;
            doc.InsertText(table[5, 0].Range.Start, PdfReportKeys.ModbusRtuSettings.Localize());
            table[5, 0].PreferredWidthType = WidthType.Auto;
        }
        if (pageType == PdfReportType.Bacnet)
        {
            doc.InsertText(table[4, 0].Range.Start, PdfReportKeys.UwpInstanceNumber.Localize());
            table[4, 0].PreferredWidthType = WidthType.Auto;
            doc.InsertText(table[5, 0].Range.Start, PdfReportKeys.BacnetPort.Localize());
            table[5, 0].PreferredWidthType = WidthType.Auto;
        }

        // Only cell [1,1] gets a fixed width of 100, which sets the value column's width for the
        // project name row.
        table[1, 1].PreferredWidthType = WidthType.Fixed;
        table[1, 1].PreferredWidth = 100;

        doc.InsertText(table[0, 1].Range.Start, valTable1[0]);
        doc.InsertText(table[1, 1].Range.Start, valTable1[1]);
        doc.InsertText(table[2, 1].Range.Start, valTable1[2]);
        doc.InsertText(table[3, 1].Range.Start, valTable1[3]);

        if (pageType == PdfReportType.Modbus)
        {
            // "0" means the port is off and shows the Disable text; any other value is printed as
            // is.
            if (valTable1[4] == "0")
            {
                doc.InsertText(table[4, 1].Range.Start, PdfReportKeys.Modbus.Disable);
            }
            else
            {
                doc.InsertText(table[4, 1].Range.Start, valTable1[4]);
            }

            if (valTable1[5] == "0")
            {
                doc.InsertText(table[5, 1].Range.Start, PdfReportKeys.Modbus.Disable);
            }
            else
            {
                // The RTU value is treated as a COM port number, so "3" appears as "COM3".
                doc.InsertText(table[5, 1].Range.Start, "COM" + valTable1[5]);
            }
        }

        if (pageType == PdfReportType.Bacnet)
        {
            doc.InsertText(table[4, 1].Range.Start, valTable1[4]);
            doc.InsertText(table[5, 1].Range.Start, valTable1[5]);
        }

        SpaceBetweenParagraph(doc, 40);

        paragraph = doc.Paragraphs.Append();
        cp = doc.BeginUpdateCharacters(paragraph.Range);
        cp.ForeColor = Color.Black;
        cp.FontSize = 12;
        cp.Bold = false;
        doc.EndUpdateCharacters(cp);

        if (valTable2 != null)
        {
            // Laid out as 8 rows by 4 columns. Labels sit in column 0 with their values in column
            // 1, and City and Phone share rows 2 and 3 in columns 2 and 3.
            Table table2 = doc.Tables.Create(doc.Range.End, 8, 4);
            doc.InsertText(table2[0, 0].Range.Start, PdfReportKeys.Name.Localize());
            table2[0, 0].PreferredWidthType = WidthType.Auto;
            // The light grey background marks label cells apart from value cells.
            table2[0, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[1, 0].Range.Start, PdfReportKeys.Address.Localize());
            table2[1, 0].PreferredWidthType = WidthType.Auto;
            table2[1, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[2, 0].Range.Start, PdfReportKeys.ZipCode.Localize());
            table2[2, 0].PreferredWidthType = WidthType.Auto;
            table2[2, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[3, 0].Range.Start, PdfReportKeys.Country.Localize());
            table2[3, 0].PreferredWidthType = WidthType.Auto;
            table2[3, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[4, 0].Range.Start, PdfReportKeys.Email.Localize());
            table2[4, 0].PreferredWidthType = WidthType.Auto;
            table2[4, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[5, 0].Range.Start, PdfReportKeys.WebPage.Localize());
            table2[5, 0].PreferredWidthType = WidthType.Auto;
            table2[5, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[6, 0].Range.Start, PdfReportKeys.ContactPerson.Localize());
            table2[6, 0].PreferredWidthType = WidthType.Auto;
            table2[6, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[7, 0].Range.Start, PdfReportKeys.OrderInformation.Localize());
            table2[7, 0].PreferredWidthType = WidthType.Auto;
            table2[7, 0].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[2, 2].Range.Start, PdfReportKeys.City.Localize());
            table2[2, 2].PreferredWidthType = WidthType.Auto;
            table2[2, 2].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[3, 2].Range.Start, PdfReportKeys.Phone.Localize());
            table2[3, 2].PreferredWidthType = WidthType.Auto;
            table2[3, 2].BackgroundColor = Color.FromArgb(230, 230, 230);

            doc.InsertText(table2[0, 1].Range.Start, valTable2[0]);
            doc.InsertText(table2[1, 1].Range.Start, valTable2[1]);
            doc.InsertText(table2[2, 1].Range.Start, valTable2[2]);
            doc.InsertText(table2[3, 1].Range.Start, valTable2[3]);
            doc.InsertText(table2[4, 1].Range.Start, valTable2[4]);
            doc.InsertText(table2[5, 1].Range.Start, valTable2[5]);
            doc.InsertText(table2[6, 1].Range.Start, valTable2[6]);
            doc.InsertText(table2[7, 1].Range.Start, valTable2[7]);

            doc.InsertText(table2[2, 3].Range.Start, valTable2[8]);
            doc.InsertText(table2[3, 3].Range.Start, valTable2[9]);

            // Widths are set on the first row only: columns 1 and 3 get a fixed 60, and the label
            // columns size themselves automatically.
            table2[0, 0].PreferredWidthType = WidthType.Auto;
            table2[0, 1].PreferredWidthType = WidthType.Fixed;
            table2[0, 1].PreferredWidth = 60;
            table2[0, 2].PreferredWidthType = WidthType.Auto;
            table2[0, 3].PreferredWidthType = WidthType.Fixed;
            table2[0, 3].PreferredWidth = 60;
        }

    }

    /// <summary>
    /// Appends a new landscape A4 section with the same 20 mm side margins. Content added to the
    /// document afterwards lands in this section.
    /// </summary>
    public void PdfSetupPageLandscape(Document doc)
    {
        Section sec = doc.AppendSection();
        sec.Page.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
        sec.Page.Landscape = true;

        sec.Margins.Left = 20f;
        sec.Margins.Right = 20f;

        // Because the section has no separate first page, its opening page uses the primary header
        // and footer.
        sec.DifferentFirstPage = false;
    }

    /// <summary>
    /// Same as PdfSetupPageLandscape, except the new section is in portrait orientation.
    /// </summary>
    public void PdfSetupPageVertical(Document doc)
    {
        Section sec = doc.AppendSection();
        sec.Page.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
        sec.Page.Landscape = false;

        sec.Margins.Left = 20f;
        sec.Margins.Right = 20f;

        sec.DifferentFirstPage = false;
    }


    /// <summary>
    /// Writes projectTitle centered, in 14 pt bold, into section 0's primary header. Because
    /// DifferentFirstPage is set, it shows from the second page of that section onward.
    /// </summary>
    public void GeneratePdfHeader(Document doc)
    {
        SubDocument sdoc = doc.Sections[0].BeginUpdateHeader();
        doc.Sections[0].EndUpdateHeader(sdoc);

        if (doc.Sections[0].HasHeader(HeaderFooterType.Primary))
        {
            SubDocument sdocFirstPage = doc.Sections[0].BeginUpdateHeader();
            doc.ChangeActiveDocument(sdocFirstPage);
            doc.CaretPosition = sdocFirstPage.CreatePosition(0);
            doc.Sections[0].EndUpdateHeader(sdocFirstPage);
        }

        //Modify text in the Primary header.
        SubDocument sdocPrimary = doc.Sections[0].BeginUpdateHeader(HeaderFooterType.Primary);
        // Paragraph formatting stays open across the character update and the insert, and is only
        // closed after the title has been inserted.
        ParagraphProperties pp2 = sdocPrimary.BeginUpdateParagraphs(sdocPrimary.Range);
        pp2.Alignment = ParagraphAlignment.Center;
        pp2.LineSpacingType = ParagraphLineSpacing.Multiple;

        // 2. Run Content header
        CharacterProperties cp2 = sdocPrimary.BeginUpdateCharacters(sdocPrimary.Paragraphs[0].Range);
        cp2.ForeColor = System.Drawing.Color.Black;
        cp2.FontSize = 14;
        cp2.Bold = true;
        sdocPrimary.EndUpdateCharacters(cp2);
        // Inserted at position 0 of the header, so it sits before any text the header already
        // holds.
        sdocPrimary.InsertText(sdocPrimary.CreatePosition(0), projectTitle);

        sdocPrimary.EndUpdateParagraphs(pp2);

        doc.Sections[0].EndUpdateHeader(sdocPrimary);
    }

    public void GeneratePdfFooter(Document doc, string footerTitle)
    {
        // 2. Run Content Footer
        SubDocument secondaryFooter = doc.Sections[0].BeginUpdateFooter();
        doc.Sections[0].EndUpdateFooter(secondaryFooter);

        // Ensures the primary footer has a paragraph before a table is created at its end.
        if (!doc.Sections[0].HasFooter(HeaderFooterType.Primary))
        {
            SubDocument footer = doc.Sections[0].BeginUpdateFooter();
            footer.Paragraphs.Append();
            doc.Sections[0].EndUpdateFooter(footer);
        }

        var sdocumentFooter = doc.Sections[0].BeginUpdateFooter(HeaderFooterType.Primary);

        // A one-row, three-column table with a fixed layout keeps the project, date and page cells
        // in equal, stable columns.
        var table = sdocumentFooter.Tables.Create(sdocumentFooter.Range.End, 1, 3);
        table.TableLayout = TableLayoutType.Fixed;

        // Sets the whole table to small, dark grey, bold text before the cells are filled, so text
        // inserted later inherits this style.
        CharacterProperties cp = sdocumentFooter.BeginUpdateCharacters(table.Range);
        cp.ForeColor = Color.DarkGray;
        cp.FontSize = 8;
        cp.Bold = true;
        sdocumentFooter.EndUpdateCharacters(cp);

        table.Borders.Top.LineStyle = BorderLineStyle.None;
        table.Borders.Bottom.LineStyle = BorderLineStyle.None;
        table.Borders.Left.LineStyle = BorderLineStyle.None;
        table.Borders.Right.LineStyle = BorderLineStyle.None;
        table.Borders.InsideVerticalBorder.LineStyle = BorderLineStyle.None;

        TableCell cell1 = table.FirstRow.Cells[0];
        TableCell cell2 = table.FirstRow.Cells[1];
        TableCell cell3 = table.FirstRow.Cells[2];

        var projTitle = PdfReportKeys.FooterProject.Localize() + " " + footerTitle;
        sdocumentFooter.InsertText(cell1.ContentRange.Start, projTitle);

        // The date is taken at generation time in the current culture's short date format.
        sdocumentFooter.InsertText(cell2.ContentRange.Start, PdfReportKeys.FooterDate.Localize() + " " + DateTime.Now.ToShortDateString());
        sdocumentFooter.InsertText(cell3.ContentRange.Start, PdfReportKeys.FooterPage.Localize() + " ");
        // Inserts the field code text "Page" and turns it into a field, giving the current page
        // number. The NumPages field below does the same for the total page count.
        sdocumentFooter.Fields.Create(sdocumentFooter.InsertText(cell3.ContentRange.End, "Page"));
        sdocumentFooter.InsertText(cell3.ContentRange.End, " " + PdfReportKeys.PageXofY + " ");
        sdocumentFooter.Fields.Create(sdocumentFooter.InsertText(cell3.ContentRange.End, "NumPages"));

        // Without this update, the new fields would show their codes rather than their results.
        sdocumentFooter.Fields.Update();

        // Each cell holds its own paragraph, so the three cells are aligned left, center and right
        // respectively.
        sdocumentFooter.Paragraphs.Get(cell1.ContentRange.Start).Alignment = ParagraphAlignment.Left;
        sdocumentFooter.Paragraphs.Get(cell2.ContentRange.Start).Alignment = ParagraphAlignment.Center;
        sdocumentFooter.Paragraphs.Get(cell3.ContentRange.Start).Alignment = ParagraphAlignment.Right;

        doc.Sections[0].EndUpdateFooter(sdocumentFooter);

    }

    /// <summary>
    /// Appends a paragraph holding three spaces at the given font size. The blank line's height
    /// therefore follows sizeSpace, so 40 gives a tall gap.
    /// </summary>
    public void SpaceBetweenParagraph(Document doc, int sizeSpace)
    {
        var paragraph = doc.Paragraphs.Append();
        var cp = doc.BeginUpdateCharacters(paragraph.Range);
        cp.FontSize = sizeSpace;
        cp.Bold = false;
        doc.EndUpdateCharacters(cp);

        doc.AppendText("   ");
    }

    /// <summary>
    /// Returns the embedded note document named from pathNote and codeNote, or null if there is no
    /// such resource. For example, pathNote "Bacnet" and codeNote 3 give
    /// "UWP.Localization.ReportNotes.Bacnet.Note3.docx". Assembly.LoadFrom throws if the assembly
    /// file is not found in the executing assembly's folder.
    /// </summary>
    public Stream? GetPersonalNote(string langCode, string pathNote, int codeNote)
    {
        Stream? stream = null;

        var assemblyName = "UWP.Localization.dll";
        var file = "UWP.Localization.ReportNotes." + pathNote + ".Note" + codeNote.ToString() + ".docx";

        var resourceName = file;
        var fullFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);
        Assembly localizationAssembly = Assembly.LoadFrom(fullFilePath);

        stream = localizationAssembly.GetManifestResourceStream(resourceName);

        if (stream == null)
        {
            stream = localizationAssembly.GetManifestResourceStream(file);
        }

        return stream;
    }

    /// <summary>
    /// Falls back to "GeneralNote.docx" when fileName is empty. The resource name is then
    /// "UWP.Localization.ReportNotes." + pathNote + "." + the file name, and the result is null
    /// when no resource has that name.
    /// </summary>
    public Stream? GetGeneralNote(string langCode, string pathNote, string fileName = "")
    {
        var file = "GeneralNote.docx";
        if (fileName != "")
        {
            file = fileName;
        }

        Stream? stream = null;

        var assemblyName = "UWP.Localization.dll";
        var file2 = "UWP.Localization.ReportNotes." + pathNote + "." + file;

        var resourceName = file2;
        var fullFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);


        Assembly localizationAssembly = Assembly.LoadFrom(fullFilePath);

        stream = localizationAssembly.GetManifestResourceStream(resourceName);

        if (stream == null)
        {
            stream = localizationAssembly.GetManifestResourceStream(file2);
        }


        return stream;
    }

    /// <summary>
    /// Loads UWP.UI.dll from the executing assembly's folder and returns the named image from its
    /// ReportManager.Images resources. The result is null when no such resource exists, which
    /// PdfSetupPageFirstPage treats as having no logo.
    /// </summary>
    public System.IO.Stream? GetPdfLogo(string logoFile)
    {
        var file2 = "UWP.UI.ReportManager.Images." + logoFile;

        var assemblyName = "UWP.UI.dll";
        var resourceName = file2;
        var fullFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);

        Assembly localizationAssembly = Assembly.LoadFrom(fullFilePath);
        return localizationAssembly.GetManifestResourceStream(resourceName);
    }

    /// <summary>
    /// Adds a full-width, single-cell table after a new paragraph. It holds the subtitle text, left
    /// aligned on a light grey background, as a banner for the following content.
    /// </summary>
    public void AddSubTitle(Document doc, string sSubTitle)
    {
        var paragraph3 = doc.Paragraphs.Append();

        DevExpress.XtraRichEdit.API.Native.Table tableDetails = doc.Tables.Create(paragraph3.Range.End, 1, 1);
        tableDetails.TableLayout = TableLayoutType.Autofit;
        (tableDetails).Rows[0].RepeatAsHeaderRow = false;
        tableDetails.Borders.InsideVerticalBorder.LineStyle = BorderLineStyle.None;

        int nRowIndex = 0;

        doc.InsertText(tableDetails[0, nRowIndex].Range.Start, sSubTitle);
        tableDetails[0, nRowIndex].BackgroundColor = Color.FromArgb(230, 230, 230);
        ParagraphProperties pp2 = doc.BeginUpdateParagraphs(tableDetails[0, nRowIndex].ContentRange);
        pp2.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(pp2);
    }

}
