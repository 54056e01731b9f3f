/*
 * Builds a Modbus gateway register report as a Word document and then exports it to PDF.
 * CreateReportPdf fills a RichEditDocumentServer in order: a first page from the workspace
 * settings, one table per published provider, a legend of the notes those tables refer to, and an
 * optional general note. AddProviderTable writes the rows through AddGroupRow and AddRegRow.
 * AddRegRow fills the shared _notesModbus list, which CreateReportPdf then prints and clears. The
 * document is saved as an intermediate OpenXml file, reloaded, exported to the requested PDF path
 * and then deleted, with a retry dialog when a file is locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.GatewayModbus;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using LocKeys = FENTATIA.Localization.Keys;


namespace FENTATIA.UI.ReportManager.Modbus;

/// <summary>
/// Holds per-report state in fields, so one CreateReportPdf call must finish before another starts
/// on the same instance.
/// </summary>
public class GatewayModbusPdf
{
    #region MEMBER VARIABLES
    /// <summary>
    /// Collects each distinct note referenced by any register row while the tables are built; the
    /// legend section prints these after all provider tables.
    /// </summary>
    private IList<NoteItem> _notesModbus;
    /// <summary>
    /// Set at the start of CreateReportPdf and read by AddProviderTable for provider objects and
    /// group names, so it must be assigned before any table is built.
    /// </summary>
    private Model.GatewayModbus.GatewayModbus _gatewayModbus;
    #endregion
    #region METHODS

    /// <summary>
    /// Writes the PDF to fileToSave and reports the outcome to the user through workspace dialogs;
    /// nothing is written when fileToSave is null.
    /// </summary>
    public void CreateReportPdf(FileInfo fileToSave, Model.GatewayModbus.GatewayModbus gatewayModbus)
    {
        if (fileToSave == null)
        {
            return;
        }

        // Stored before any table is built because AddProviderTable reads the field rather than a
        // parameter.
        _gatewayModbus = gatewayModbus;

        // Code file saved result (0: never saved ;1 : error like "file already opened" ; 2: file saved !)
        int fileSavedResult = 0;

        #region Pdf settings
        // The intermediate document sits beside the target with a .doc extension, although it is
        // saved in OpenXml format; e.g. C:\out\report.pdf gives C:\out\report.doc.
        string localOutputFileName = Path.ChangeExtension(fileToSave.FullName, ".doc");
        string nameIndustrialNetwork = WorkSpace.Instance.GetGlobalSettings().GlobalName;
        string version = WorkSpace.Instance.Release.FullTxt;
        #endregion

        #region General settings
        //pdf general settings:
        PdfReport myPdf = new();
        #endregion
        #region Document
        using RichEditDocumentServer server = new();
        // These settings feed the two first-page arrays. The TCP entry is "0" when TCP is
        // disabled, otherwise the port number. The RTU entry is "0" when RtuPort is 0; otherwise
        // it is the port, a colon, the baud number, the first character of the upper-cased parity
        // string, then data bits and stop bits, joined by commas.
        DataModbus modbusSettings = WorkSpace.Instance.GetModbusSettings();
        DataInfo informationSettings = WorkSpace.Instance.GetInfoSettings();

        // Network and Port section
        string[] dataNetwork = [
            nameIndustrialNetwork,
            informationSettings.Title,
            DateTime.Now.ToString(),
            version,

            (!modbusSettings.EnableTcp) ? "0" : modbusSettings.TcpPort.ToString(),
            (modbusSettings.RtuPort != 0) ? modbusSettings.RtuPort + ": " + DataEnum.GetBaudRateNumber(modbusSettings.RtuBaudRate) + "," + DataEnum.GetParityString(modbusSettings.RtuParity).ToUpper()[0] + "," + modbusSettings.RtuDataBits + "," + modbusSettings.RtuStopBit : modbusSettings.RtuPort.ToString()
        ];

        // First Page With Quotation Client  Information
        string[] dataQuotation = [
            informationSettings.Customer,
            informationSettings.Address,
            informationSettings.Postal,
            informationSettings.Country,
            informationSettings.Email,
            informationSettings.WebPage,
            informationSettings.Contact,
            informationSettings.OrderInfo,
            informationSettings.City,
            informationSettings.Phone,
            null,];
        // with Port
        //PDF FIRST PAGE :
        myPdf.PdfSetupPageFirstPage(server.Document, PdfReportType.Modbus, dataNetwork, dataQuotation);

        // Next Page-> in landscape mode
        myPdf.PdfSetupPageLandscape(server.Document);

        // Header
        myPdf.GeneratePdfHeader(server.Document);

        //Footer
        myPdf.GeneratePdfFooter(server.Document, WorkSpace.Instance.GetInfoSettings().Title);

        // CREATE Html RICH TEXT content
        if (_notesModbus == null)
        {
            // Created lazily on first use; the Clear below also drops anything left from an
            // earlier report.
            _notesModbus = [];
        }
        _notesModbus.Clear();
        //Add table for each provider
        foreach (KeyValuePair<int, ModbusInfoProvider> kvp in _gatewayModbus.GetModbusProviders())
        {
            // Published is cast to a flags enum, so a provider with Publish set alongside other
            // flags still gets a table.
            RegEnum.PublishMode pubMode = (RegEnum.PublishMode)kvp.Value.Published;
            if (pubMode.HasFlag(RegEnum.PublishMode.Publish)) //only Provider in publish mode
            {
                // Each published provider adds its own banner and register table, and may add
                // notes to _notesModbus through AddRegRow.
                AddProviderTable(kvp.Value, server.Document);
                myPdf.SpaceBetweenParagraph(server.Document, 15);
            }
        }

        //Add each annotation generate
        if (_notesModbus.Count > 0)
        {
            // Runs only when at least one register row referenced a note, so a report with no note
            // references has no legend section.
            myPdf.PdfSetupPageVertical(server.Document);
            myPdf.AddSubTitle(server.Document, LocKeys.PdfReport.Modbus.NoteReferenceLegend.Localize());
            // Notes print in ascending key order, not in the order they were first met in the
            // tables.
            foreach (NoteItem note in _notesModbus.OrderBy(o => o.Key))
            {
                AddNote(note, server.Document, myPdf);
                myPdf.SpaceBetweenParagraph(server.Document, 10);
            }
            // Emptied after printing so the list holds no notes from this report once the legend
            // is written.
            _notesModbus.Clear();
        }

        // Specific note
        string shortCulture = ResourceLoader.Culture.Instance.CurrentCulture.ToString();
        // Cuts the culture name to its first two characters, e.g. "fr-FR" gives "fr". The name
        // must have at least two characters or the slice throws.
        shortCulture = shortCulture[..2];
        // A null stream means no general note exists for this language and the step is skipped.
        Stream specificNote = myPdf.GetGeneralNote(shortCulture, "Modbus", "");
        if (specificNote != null)
        {
            // The appended empty paragraph carries the page break, so the general note always
            // starts on a new page.
            server.Document.Paragraphs.Append().PageBreakBefore = true; //Page break before the special note!
            server.Document.AppendDocumentContent(specificNote);
        }

        // TRY TO SAVE FILE SAFELY IN xml format
        bool? reSaveFile = true;
        // The dialog returns a nullable bool; GetValueOrDefault treats null like No and ends the
        // loop.
        while (reSaveFile.GetValueOrDefault())
        {
            try
            {
                // On success the result goes from 0 to 1; that value lets the PDF stage below run.
                server.SaveDocument(localOutputFileName, DocumentFormat.OpenXml);
                reSaveFile = false;
                fileSavedResult++;// code = 1
            }
            catch (IOException)
            {
                // An IOException, such as the file being open elsewhere, asks the user whether to
                // retry. Yes repeats the save and No leaves the result at 0.
                reSaveFile = WorkSpace.Instance.Dialog.ShowDialogInfo(LocKeys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo);
            }
        }

        // Reached only when the user declined every retry, so no PDF is attempted.
        if (fileSavedResult == 0)
        {
            WorkSpace.Instance.Dialog.ShowDialogInfo(LocKeys.PdfReport.FileSaveKo.Localize(), DialogChoices.Yes);
            return;
        }
        #endregion

        #region Save report
        // The PDF is exported from a fresh server that reloads the saved OpenXml file, not from
        // the server that built the document.
        RichEditDocumentServer documentPdf = new();
        // Load a Word document with the pre-defined format 
        documentPdf.LoadDocument(localOutputFileName, DocumentFormat.OpenXml);

        // Uncompressed output with highest JPEG quality; the author field is written into the PDF
        // metadata.
        PdfExportOptions exportOptions = new();
        exportOptions.DocumentOptions.Author = "FENTATIA";
        exportOptions.Compressed = false;
        exportOptions.ImageQuality = PdfJpegImageQuality.Highest; //low quality without this line

        // TRY TO SAVE PDF FILE SAFELY 
        bool? reSave = true;
        // Same retry pattern as the document save. FileMode.Create overwrites an existing PDF, and
        // the stream is disposed on each pass through the loop.
        while (reSave.GetValueOrDefault())
        {
            try
            {
                using FileStream pdfFile = new(fileToSave.FullName, FileMode.Create);
                // On success the result goes from 1 to 2.
                documentPdf.ExportToPdf(pdfFile, exportOptions);
                reSave = false;
                fileSavedResult++;// code = 2
            }
            catch (IOException)
            {
                // If the user declines, -100 marks the export as abandoned, which suppresses the
                // final message below.
                reSave = WorkSpace.Instance.Dialog.ShowDialogInfo(LocKeys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo);
                if (reSave == false)
                {
                    // -100 lies outside the 0 to 2 range used by the other outcomes, so the
                    // message check can tell it apart.
                    fileSavedResult = -100;
                }
            }
        }
        #endregion

        #region Report message
        //Report message
        if (fileSavedResult != -100)
        {
            // Outside the -100 case this point is reached only after a successful export, so the
            // value here is 2.
            if (fileSavedResult > 0)
            {
                WorkSpace.Instance.Dialog.ShowDialogInfo(LocKeys.PdfReport.FileSavedOk.Localize(), DialogChoices.Yes);
            }
            else
            {
                WorkSpace.Instance.Dialog.ShowDialogInfo(LocKeys.PdfReport.FileSaveKo.Localize(), DialogChoices.Yes);
            }
        }

        //File doc js no more useful
        if (File.Exists(localOutputFileName))
        {
            // The intermediate .doc file is removed after the export, whether or not the export
            // succeeded.
            File.Delete(localOutputFileName);
        }
        #endregion
    }

    /// <summary>
    /// Appends, for one provider, a one-row banner table and then a ten-column register table whose
    /// rows come from _gatewayModbus in provider order, grouped by group name.
    /// </summary>
    private void AddProviderTable(ModbusInfoProvider prov, Document doc)
    {
        //new paragraph at the end of the document
        Paragraph par = doc.Paragraphs.Append();
        /************************************/
        //Start update font
        CharacterProperties provTextFormat = doc.BeginUpdateCharacters(par.Range);
        provTextFormat.ForeColor = Color.Black;
        provTextFormat.FontSize = 12;
        provTextFormat.Bold = true;
        //end update font
        doc.EndUpdateCharacters(provTextFormat);
        /************************************/
        //insert text : Address [Familly] - Name
        string provTxt = $"[{prov.Element.GetFamilyIndex()}] {prov.Name} (-> {prov.Path})";

        //Add table with two cell:

        /*******************************************/
        //Create provider header table containing 2 cells : header and note
        Table provTable = doc.Tables.Create(par.Range.End, 1, 2, AutoFitBehaviorType.AutoFitToWindow);
        // The banner is one row of two cells: the provider title on the left and its note on the
        // right.
        provTable.TableLayout = TableLayoutType.Autofit;
        provTable.Rows[0].RepeatAsHeaderRow = false;
        // With the inner vertical border removed, the two gray cells read as one banner strip.
        provTable.Borders.InsideVerticalBorder.LineStyle = BorderLineStyle.None;

        //Cell Provider Header title (Address [Familly] - Name)
        int rowIdx = 0;
        // The title has the form "[family index] name (-> path)", e.g. "[3] Meter (->
        // Site/Meter)".
        doc.InsertText(provTable[0, rowIdx].Range.Start, provTxt);
        provTable[0, rowIdx].PreferredWidthType = WidthType.Fixed;
        // The fixed widths 123 and 122 split the banner roughly in half.
        provTable[0, rowIdx].PreferredWidth = 123;

        provTable[0, rowIdx].BackgroundColor = Color.FromArgb(230, 230, 230);
        provTable[0, rowIdx].VerticalAlignment = TableCellVerticalAlignment.Center;

        ParagraphProperties textProvFormat = doc.BeginUpdateParagraphs(provTable[0, rowIdx].ContentRange);
        textProvFormat.Alignment = ParagraphAlignment.Left;
        /************************************/
        doc.EndUpdateParagraphs(textProvFormat);
        // rowIdx is used here as a column index: 0 for the title cell, 1 for the note cell.
        rowIdx++;
        //Cell Provider Header Note
        if (prov.Element.Note != null)
        {
            // An empty string is inserted when there is no note, so the cell still gets the
            // formatting below.
            doc.InsertText(provTable[0, rowIdx].Range.Start, prov.Element.Note.ToString());
        }
        else
        {
            //or empty cell
            doc.InsertText(provTable[0, rowIdx].Range.Start, "");
        }

        provTable[0, rowIdx].PreferredWidthType = WidthType.Fixed;
        provTable[0, rowIdx].PreferredWidth = 122;

        provTable[0, rowIdx].BackgroundColor = Color.FromArgb(230, 230, 230);
        provTable[0, rowIdx].VerticalAlignment = TableCellVerticalAlignment.Center;

        //Start edit font
        CharacterProperties provTextFormatFont = doc.BeginUpdateCharacters(provTable[0, rowIdx].Range);
        provTextFormatFont.ForeColor = Color.Black;
        // The note cell uses 8 pt plain text, unlike the 12 pt bold title, and is right-aligned.
        provTextFormatFont.FontSize = 8;
        provTextFormatFont.Bold = false;
        //End edit font
        doc.EndUpdateCharacters(provTextFormatFont);
        /************************************/
        //text paragraph alignment
        textProvFormat = doc.BeginUpdateParagraphs(provTable[0, rowIdx].ContentRange);
        textProvFormat.Alignment = ParagraphAlignment.Right;
        /************************************/
        doc.EndUpdateParagraphs(textProvFormat);
        /*******************************************/

        #region Create provider table
        //add empty paragraph
        doc.Paragraphs.Append();
        //Create provider table
        Table table = doc.Tables.Create(par.Range.End, 1, 10, AutoFitBehaviorType.AutoFitToWindow);
        // The table starts with only the header row; AddGroupRow and AddRegRow append every data
        // row.
        table.TableLayout = TableLayoutType.Autofit;
        //Header row repeats on each page
        table.Rows[0].RepeatAsHeaderRow = true;
        // column title (Decimal type normal by default !)
        //Start update font
        CharacterProperties formatTable = doc.BeginUpdateCharacters(table.Range);
        formatTable.ForeColor = Color.Black;
        formatTable.FontSize = 8;
        formatTable.Bold = true;
        //end update font
        doc.EndUpdateCharacters(formatTable);

        // headerRow walks the ten columns of row 0 in order. The cell order must match the cell
        // order written by AddRegRow.
        int headerRow = 0;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderName.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 70;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderFunction.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderAddress.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 25;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderFormat.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderLabel.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 15;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderMultiplier.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderMin.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderMax.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderInvalidValue.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        headerRow++;
        doc.InsertText(table[0, headerRow].Range.Start, LocKeys.PdfReport.Modbus.HeaderNoteReference.Localize());
        table[0, headerRow].PreferredWidthType = WidthType.Fixed;
        table[0, headerRow].PreferredWidth = 20;
        /****************************/
        int rowRegister = 1;
        // Do not update table a lot of time
        table.BeginUpdate();
        // Create rows
        string groupNamePrec = "-";
        // rowRegister starts at 1 because row 0 is the header. Each append uses and then
        // increments it, so the index passed always equals the row just appended.
        foreach (ModbusInfoObject regModbus in _gatewayModbus.GetProviderObjectsOrdered(prov))
        {
            // Rows appear only for registers that are published and not hidden; others are skipped
            // without affecting grouping.
            if (regModbus.Published.HasFlag(RegEnum.PublishMode.Publish) && !regModbus.IsNotVisible)
            {
                // A group row is written each time the group name changes between consecutive
                // visible registers. Starting from "-" means the first register always gets one,
                // unless its group is named "-".
                string groupName = _gatewayModbus.FindGroupNameByObjId(prov, regModbus.Id);
                if (groupNamePrec != groupName)
                {
                    AddGroupRow(groupName, table, rowRegister++, doc);
                    groupNamePrec = groupName;
                }
                AddRegRow(regModbus, table, rowRegister++, doc);
            }
        }
        // Align all the table
        foreach (Paragraph paragraph in doc.Paragraphs.Get(table.FirstRow.Range))
        {
            // Only paragraphs in the first row, the column titles, are centered here; data cells
            // get their alignment in AddRegRow.
            paragraph.Alignment = ParagraphAlignment.Center;
        }

        //End update font
        table.EndUpdate();

        #endregion
    }

    /// <summary>
    /// Appends one row with the group name in the first cell only, on a light gray background,
    /// left-aligned at 8 pt plain.
    /// </summary>
    private void AddGroupRow(string groupName, Table tab, int row, Document doc)
    {
        TableRow header = tab.Rows.Append();
        CharacterProperties groupTextFormat = doc.BeginUpdateCharacters(header.Range);
        groupTextFormat.ForeColor = Color.Black;
        groupTextFormat.FontSize = 8;
        groupTextFormat.Bold = false;
        doc.EndUpdateCharacters(groupTextFormat);
        
        ParagraphProperties groupParaprahFormat;
        int cell = 0;
        // row must be the index of the row just appended, or the text lands in a different row.
        doc.InsertSingleLineText(tab[row, cell].Range.Start, groupName);
        tab[row, cell].BackgroundColor = Color.FromArgb(240, 240, 240);
        groupParaprahFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        groupParaprahFormat.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(groupParaprahFormat);
    }

    /// <summary>
    /// Appends one register row and fills the columns in the same order as the header built in
    /// AddProviderTable. It also records the register's note in _notesModbus the first time that
    /// note key is seen.
    /// </summary>
    private void AddRegRow(ModbusInfoObject obj, Table tab, int row, Document doc)
    {
        // The whole row is set to 8 pt plain black before any text goes in.
        TableRow header = tab.Rows.Append();
        CharacterProperties headerTextFormat = doc.BeginUpdateCharacters(header.Range);
        headerTextFormat.ForeColor = Color.Black;
        headerTextFormat.FontSize = 8;
        headerTextFormat.Bold = false;
        doc.EndUpdateCharacters(headerTextFormat);
        ParagraphProperties regularRowPropFormat;
        // First Cell
        int cell = 0;
        // The first column shows the register label, or nothing when the label is empty.
        doc.InsertSingleLineText(tab[row, cell].Range.Start, GetRegLabel(obj));
        tab[row, cell].BackgroundColor = Color.White;
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Second Cell
        cell++;
        // The function text depends only on whether obj.Function differs from its default value;
        // see GetRegFunction.
        doc.InsertSingleLineText(tab[row, cell].Range.Start, GetRegFunction(obj));
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Third Cell
        cell++;
        doc.InsertSingleLineText(tab[row, cell].Range.Start, GetRegAddress(obj));
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Center;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Forth Cell
        cell++;
        doc.InsertSingleLineText(tab[row, cell].Range.Start, GetRegFormat(obj));
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Fifth Cell
        cell++;
        doc.InsertSingleLineText(tab[row, cell].Range.Start, obj.SizeInfo.Label);
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Left;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Six Cell
        cell++;
        doc.InsertSingleLineText(tab[row, cell].Range.Start, obj.SizeInfo.Multiplier.ToString());
        regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
        regularRowPropFormat.Alignment = ParagraphAlignment.Right;
        doc.EndUpdateParagraphs(regularRowPropFormat);
        // Seven Cell
        cell++;
        // When min/max is not managed, the cell stays empty but the index still advances, so later
        // values stay in their own columns.
        if (obj.SizeInfo.ManageMinMax)
        {
            doc.InsertSingleLineText(tab[row, cell].Range.Start, obj.SizeInfo.MinScaled.ToString());
            regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
            regularRowPropFormat.Alignment = ParagraphAlignment.Right;
            doc.EndUpdateParagraphs(regularRowPropFormat);
        }
        // Height Cell
        cell++;
        if (obj.SizeInfo.ManageMinMax)
        {
            doc.InsertSingleLineText(tab[row, cell].Range.Start, obj.SizeInfo.MaxScaled.ToString());
            regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
            regularRowPropFormat.Alignment = ParagraphAlignment.Right;
            doc.EndUpdateParagraphs(regularRowPropFormat);
        }
        // Nine Cell
        cell++;
        // The invalid value is written only when ManageInvalid is set, otherwise the cell is left
        // blank.
        if (obj.SizeInfo.ManageInvalid)
        {
            doc.InsertSingleLineText(tab[row, cell].Range.Start, obj.SizeInfo.Invalid.ToString());
            regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
            regularRowPropFormat.Alignment = ParagraphAlignment.Right;
            doc.EndUpdateParagraphs(regularRowPropFormat);
        }
        // Ten Cell
        if (obj.NoteReference != Model.GatewayModbus.Note.Note.NoteEnum.None)    // Note can be in 2 OPC servers -> verify if note is not added to the list with its number
        {
            // Looks up the note by key first, so a note used by many registers, even across
            // providers, appears once in the legend.
            NoteItem note = _notesModbus.FirstOrDefault(o => o.Key == obj.NoteReference);
            if (note == null)
            {
                // A note is fetched and added only on its first use; later rows reuse the stored
                // item.
                note = Model.GatewayModbus.Note.Note.GetNote(obj.NoteReference);
                if (note != null)
                {
                    _notesModbus.Add(note);
                }
            }

            // When GetNote returns null, nothing is added to _notesModbus and the tenth cell
            // stays empty for this row.
            if (note != null)
            {
                // The note column index is reached only here. The cell shows the note key as an
                // integer, matching the "Note n" titles in the legend.
                cell++;
                doc.InsertSingleLineText(tab[row, cell].Range.Start, ((int)note.Key).ToString());
                regularRowPropFormat = doc.BeginUpdateParagraphs(tab[row, cell].ContentRange);
                regularRowPropFormat.Alignment = ParagraphAlignment.Right;
                doc.EndUpdateParagraphs(regularRowPropFormat);
            }
        }
    }

    /// <summary>
    /// Appends one legend entry: a bold title paragraph, the note's text rows as plain lines, then
    /// an optional per-note document for the current language. Null doc or note adds nothing.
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

        // Create new empty paragraph at the end of the document for the title
        Paragraph par = doc.Paragraphs.Append();
        CharacterProperties titleNoteCharProp = doc.BeginUpdateCharacters(par.Range);
        titleNoteCharProp.ForeColor = Color.Black;
        titleNoteCharProp.FontSize = 12;
        titleNoteCharProp.Bold = true;
        doc.EndUpdateCharacters(titleNoteCharProp);
        ParagraphProperties titleNotePropFormat = doc.BeginUpdateParagraphs(par.Range);
        titleNotePropFormat.Alignment = ParagraphAlignment.Left;
        titleNotePropFormat.LineSpacingType = ParagraphLineSpacing.Single;
        doc.EndUpdateParagraphs(titleNotePropFormat);

        // The title joins the numeric key and the title, e.g. key 4 and title "Scaling" give "Note
        // 4: Scaling" followed by a newline.
        string titleNote = $"Note {(int)note.Key}: {note.Title}{Environment.NewLine}";
        doc.InsertText(par.Range.End, titleNote);
        // UPDATE FONT TO PLAIN TEXT !!!
        CharacterProperties noteCharProp = doc.BeginUpdateCharacters(par.Range);
        noteCharProp.ForeColor = Color.Black;
        noteCharProp.FontSize = 10;
        noteCharProp.Bold = false;
        doc.EndUpdateCharacters(noteCharProp);
        // Null Rows writes the title only; each row becomes its own line.
        if (note.Rows != null)
        {
            foreach (string rowNote in note.Rows)
            {
                doc.InsertText(par.Range.End, rowNote + Environment.NewLine);
            }
        }

        // Specific note
        string shortCulture = ResourceLoader.Culture.Instance.CurrentCulture.ToString();
        shortCulture = shortCulture[..2];
        // Looks up an extra document for this note key in the two-letter culture; a null stream
        // adds nothing.
        Stream specificNote = myPdf.GetPersonalNote(shortCulture, "Modbus", (int)note.Key);
        if (specificNote != null)
        {
            doc.AppendDocumentContent(specificNote);
        }
    }

    /// <summary>
    /// Returns FullName, or an empty string when FullName is null or empty.
    /// </summary>
    private string GetRegName(ModbusInfoObject obj)
    {
        if (!string.IsNullOrEmpty(obj.FullName))
        {
            return obj.FullName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns a fixed description of Modbus function codes: holding register read and write codes
    /// when Function is not its default value, otherwise the input register read code.
    /// </summary>
    private string GetRegFunction(ModbusInfoObject obj)
    {
        if (obj.Function != default)
        {
            return "0x03 HR (Read) 0x06 HR (Write) 0x10 HR (Write)";
        }
        else
        {
            return "0x04 IR (Read)";
        }
    }

    /// <summary>
    /// Shows the address in hex padded to four digits and in decimal padded to five, e.g. 300 gives
    /// "0x012C / 00300".
    /// </summary>
    private string GetRegAddress(ModbusInfoObject obj)
    {
        return $"0x{obj.Address.ToString("X").PadLeft(4, '0')} / {obj.Address.ToString().PadLeft(5, '0')}";
    }
    private string GetRegFormat(ModbusInfoObject obj)
    {
        // The user-chosen data type wins when DataTypeManual is set; otherwise the type comes from
        // SizeInfo. The enum member name is what appears in the table.
        RegEnum.DType dataTypeStr = obj.DataTypeManual ? (RegEnum.DType)obj.DataTypeUser : obj.SizeInfo.DataType;
        return dataTypeStr.ToString();
    }

    /// <summary>
    /// Returns the label, or an empty string when the label is null or empty, so the first column
    /// never gets a null.
    /// </summary>
    private string GetRegLabel(ModbusInfoObject obj)
    {
        if (!string.IsNullOrEmpty(obj.Label))
        {
            return obj.Label;
        }
        return string.Empty;
    }

    #endregion
}
