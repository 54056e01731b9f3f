// Stand-in for DevExpress.XtraRichEdit (the document server and its document API; not served by any
// package registry): a word processor and its renderer are not rebuilt. A document keeps its text as
// paragraphs and tables (cell by cell), in order; formatting, shapes, headers and footers are held but
// not laid out. SaveDocument writes the text (table cells separated by tabs) whatever the format asked,
// LoadDocument and AppendDocumentContent read that text back, and ExportToPdf writes it as a plain
// one-font PDF, one line per paragraph or table row. Only the members the project uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Doc }

    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; private set; } = new Document();

        public void SaveDocument(string fileName, DocumentFormat format) => File.WriteAllLines(fileName, Document.Lines());

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            Document = new Document();
            using (var stream = File.OpenRead(fileName)) Document.AppendDocumentContent(stream);
        }

        /// <summary>
        /// Only the Author of the export options reaches the PDF in this stub. The other
        /// PdfExportOptions settings are not read, unlike DevExpress, which applies them to the
        /// export.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options) => PlainPdf.Write(stream, Document.Lines().ToList(), options.DocumentOptions.Author);

        public void Dispose() { }
    }

    /// <summary>Writes text lines as an A4 PDF in Helvetica 10 pt, 60 lines a page.</summary>
    internal static class PlainPdf
    {
        public static void Write(Stream stream, IList<string> lines, string author)
        {
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(lines.Count, 1); i += 60) pages.Add(lines.Skip(i).Take(60).ToList());
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => $"{4 + 2 * i} 0 R")) + $"] /Count {pages.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td\n");
                foreach (var line in page) content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count + 2} 0 R >>");
                objects.Add($"<< /Length {Latin1.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream");
            }
            objects.Add($"<< /Author ({Escape(author ?? "")}) >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append($"{o:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R /Info {objects.Count} 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var bytes = Latin1.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static readonly Encoding Latin1 = Encoding.Latin1;

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum HeaderFooterType { First, Odd, Primary, Even }
    public enum WidthType { None, Auto, FiftiethsOfPercent, Fixed }
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum ParagraphLineSpacing { Single, Sesquialteral, Double, Multiple, Exactly, AtLeast }
    public enum TableLayoutType { Fixed, Autofit }
    public enum TableCellVerticalAlignment { Top, Center, Bottom }
    public enum AutoFitBehaviorType { AutoFitToContents, AutoFitToWindow, FixedColumnWidth }
    public enum BorderLineStyle { None, Single, Dotted, Dashed, Double }
    public enum ShapeRelativeHorizontalPosition { Page, Margin, Column, Character }
    public enum ShapeRelativeVerticalPosition { Page, Margin, Paragraph, Line }

    /// <summary>A place in a paragraph: the paragraph and the offset in its text.</summary>
    public class DocumentPosition
    {
        /// <summary>
        /// Offset counts characters within this position's own paragraph, unlike DevExpress, where
        /// a position is an offset into the whole document. So the Length of a range across
        /// paragraphs, and the number given to CreatePosition, mean something else here.
        /// </summary>
        internal DocumentPosition(Paragraph paragraph, int offset) { Paragraph = paragraph; Offset = offset; }
        internal Paragraph Paragraph { get; }
        internal int Offset { get; }
        public override string ToString() => Offset.ToString();
    }

    public class DocumentRange
    {
        internal DocumentRange(DocumentPosition start, DocumentPosition end, IEnumerable<Paragraph> paragraphs = null)
        {
            Start = start; End = end;
            Paragraphs = (paragraphs ?? new[] { start.Paragraph, end.Paragraph }).Distinct().ToList();
        }
        internal IList<Paragraph> Paragraphs { get; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length => End.Offset - Start.Offset;
    }

    public class CharacterProperties
    {
        public Color? ForeColor { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
    }

    public class ParagraphStyle
    {
        public bool? Bold { get; set; }
    }

    public class ParagraphProperties
    {
        public ParagraphAlignment? Alignment { get; set; }
        public ParagraphLineSpacing? LineSpacingType { get; set; }
        public ParagraphStyle Style { get; } = new ParagraphStyle();
    }

    public class Paragraph
    {
        internal StringBuilder Text { get; } = new StringBuilder();
        public DocumentRange Range => new DocumentRange(new DocumentPosition(this, 0), new DocumentPosition(this, Text.Length));
        public ParagraphAlignment Alignment { get; set; }
        public bool PageBreakBefore { get; set; }
    }

    public class ParagraphCollection
    {
        private readonly SubDocument _owner;
        internal ParagraphCollection(SubDocument owner) { _owner = owner; }
        public Paragraph this[int index] => _owner.Blocks.OfType<Paragraph>().ElementAt(index);
        /// <summary>
        /// A new Document here counts zero paragraphs until one is appended or a member that reads
        /// Last creates one, unlike DevExpress, where even an empty document holds one paragraph.
        /// </summary>
        public int Count => _owner.Blocks.OfType<Paragraph>().Count();
        public Paragraph Append() { var p = new Paragraph(); _owner.Blocks.Add(p); return p; }
        public Paragraph Get(DocumentPosition position) => position.Paragraph;
        public IEnumerable<Paragraph> Get(DocumentRange range) => range.Paragraphs;
    }

    public class Field
    {
    }

    /// <summary>Fields are kept; with no page layout there is no page number to put in them.</summary>
    public class FieldCollection : List<Field>
    {
        public Field Create(DocumentRange range) { var f = new Field(); Add(f); return f; }
        public void Update() { }
    }

    public class TableBorder
    {
        public BorderLineStyle LineStyle { get; set; } = BorderLineStyle.Single;
    }

    public class TableBorders
    {
        public TableBorder Top { get; } = new TableBorder();
        public TableBorder Bottom { get; } = new TableBorder();
        public TableBorder Left { get; } = new TableBorder();
        public TableBorder Right { get; } = new TableBorder();
        public TableBorder InsideVerticalBorder { get; } = new TableBorder();
        public TableBorder InsideHorizontalBorder { get; } = new TableBorder();
    }

    public class TableCell
    {
        internal Paragraph Content { get; } = new Paragraph();
        public DocumentRange Range => Content.Range;
        public DocumentRange ContentRange => Content.Range;
        public WidthType PreferredWidthType { get; set; }
        public float PreferredWidth { get; set; }
        public Color BackgroundColor { get; set; }
        public TableCellVerticalAlignment VerticalAlignment { get; set; }
    }

    public class TableRow
    {
        internal TableRow(int columns) { for (int i = 0; i < columns; i++) Cells.Add(new TableCell()); }
        public List<TableCell> Cells { get; } = new List<TableCell>();
        public DocumentRange Range => new DocumentRange(Cells[0].Range.Start, Cells[Cells.Count - 1].Range.End, Cells.Select(c => c.Content));
        public bool RepeatAsHeaderRow { get; set; }
    }

    public class TableRowCollection : List<TableRow>
    {
        private readonly int _columns;
        internal TableRowCollection(int columns) { _columns = columns; }
        public TableRow Append() { var r = new TableRow(_columns); Add(r); return r; }
    }

    public class Table
    {
        internal Table(int rows, int columns) { Rows = new TableRowCollection(columns); for (int i = 0; i < rows; i++) Rows.Append(); }
        public TableRowCollection Rows { get; }
        public TableRow FirstRow => Rows[0];
        public TableCell this[int row, int column] => Rows[row].Cells[column];
        public DocumentRange Range => new DocumentRange(FirstRow.Range.Start, Rows[Rows.Count - 1].Range.End, Rows.SelectMany(r => r.Cells).Select(c => c.Content));
        public TableLayoutType TableLayout { get; set; }
        public TableBorders Borders { get; } = new TableBorders();
        public void BeginUpdate() { }
        public void EndUpdate() { }

        /// <summary>The text of the cells from first to last of a row moves into the first.</summary>
        public void MergeCells(TableCell first, TableCell last)
        {
            var row = Rows.First(r => r.Cells.Contains(first));
            int a = row.Cells.IndexOf(first), b = row.Cells.IndexOf(last);
            for (int i = b; i > a; i--)
            {
                first.Content.Text.Append(row.Cells[i].Content.Text);
                row.Cells.RemoveAt(i);
            }
        }
    }

    public class TableCollection : List<Table>
    {
        private readonly SubDocument _owner;
        internal TableCollection(SubDocument owner) { _owner = owner; }

        /// <summary>The table goes after the block that holds the position (or at the end).</summary>
        public Table Create(DocumentPosition position, int rows, int columns, AutoFitBehaviorType autoFit = AutoFitBehaviorType.AutoFitToContents)
        {
            var table = new Table(rows, columns);
            int at = _owner.Blocks.IndexOf(position.Paragraph);
            _owner.Blocks.Insert(at < 0 ? _owner.Blocks.Count : at + 1, table);
            Add(table);
            return table;
        }
    }

    public class DocumentImageSource
    {
        private DocumentImageSource(byte[] data) { Data = data; }
        public byte[] Data { get; }
        public static DocumentImageSource FromStream(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); return new DocumentImageSource(ms.ToArray()); }
    }

    public class Shape
    {
        public ShapeRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        public ShapeRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }

    public class ShapeCollection : List<Shape>
    {
        /// <summary>
        /// The image and position are not used. The shape gets no picture data and keeps zero width
        /// and height, unlike DevExpress, which inserts the picture at its own size.
        /// </summary>
        public Shape InsertPicture(DocumentPosition position, DocumentImageSource image) { var s = new Shape(); Add(s); return s; }
        public Shape InsertLine(DocumentPosition position, PointF start, PointF end) { var s = new Shape { OffsetX = start.X, OffsetY = start.Y, Width = end.X - start.X, Height = end.Y - start.Y }; Add(s); return s; }
    }

    /// <summary>A body, header or footer: its paragraphs and tables in order.</summary>
    public class SubDocument
    {
        public SubDocument() { Paragraphs = new ParagraphCollection(this); Tables = new TableCollection(this); }
        internal List<object> Blocks { get; } = new List<object>();
        public ParagraphCollection Paragraphs { get; }
        public TableCollection Tables { get; }
        public FieldCollection Fields { get; } = new FieldCollection();

        private Paragraph Last => Blocks.OfType<Paragraph>().LastOrDefault() ?? Paragraphs.Append();

        public DocumentRange Range => new DocumentRange(new DocumentPosition(Blocks.OfType<Paragraph>().FirstOrDefault() ?? Last, 0), Last.Range.End);

        /// <summary>
        /// The start is clamped into the last paragraph and never reaches an earlier one. On a
        /// three-paragraph document, CreatePosition(0) points at the start of the third paragraph,
        /// not at the start of the document as in DevExpress.
        /// </summary>
        public DocumentPosition CreatePosition(int start) => new DocumentPosition(Last, Math.Min(start, Last.Text.Length));

        public DocumentRange CreateRange(int start, int length) => new DocumentRange(CreatePosition(start), CreatePosition(start + length));

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            text ??= "";
            int at = Math.Min(position.Offset, position.Paragraph.Text.Length);
            position.Paragraph.Text.Insert(at, text);
            return new DocumentRange(new DocumentPosition(position.Paragraph, at), new DocumentPosition(position.Paragraph, at + text.Length));
        }

        public DocumentRange InsertSingleLineText(DocumentPosition position, string text) => InsertText(position, text?.Replace("\r", " ").Replace("\n", " "));

        public DocumentRange AppendText(string text) => InsertText(Last.Range.End, text);

        /// <summary>
        /// The returned properties are bound to nothing and EndUpdateCharacters ignores them, so
        /// colour, size and bold set through them are lost in this stub, whereas DevExpress applies
        /// them to the range.
        /// </summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties();
        public void EndUpdateCharacters(CharacterProperties properties) { }
        /// <summary>
        /// As with characters, alignment, spacing and style set on these properties are dropped,
        /// because EndUpdateParagraphs does nothing with them, unlike DevExpress.
        /// </summary>
        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) => new ParagraphProperties();

        public void EndUpdateParagraphs(ParagraphProperties properties) { }

        /// <summary>Reads text lines (as SaveDocument writes them) into new paragraphs.</summary>
        public void AppendDocumentContent(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                for (var line = reader.ReadLine(); line != null; line = reader.ReadLine()) Paragraphs.Append().Text.Append(line);
        }

        internal IEnumerable<string> Lines()
        {
            foreach (var block in Blocks)
            {
                if (block is Paragraph p) yield return p.Text.ToString();
                else foreach (var row in ((Table)block).Rows) yield return string.Join("\t", row.Cells.Select(c => c.Content.Text.ToString()));
            }
        }
    }

    public class SectionPage
    {
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
    }

    public class SectionMargins
    {
        public float Left { get; set; }
        public float Right { get; set; }
    }

    public class Section
    {
        private readonly Dictionary<HeaderFooterType, SubDocument> _headers = new Dictionary<HeaderFooterType, SubDocument>();
        private readonly Dictionary<HeaderFooterType, SubDocument> _footers = new Dictionary<HeaderFooterType, SubDocument>();
        public SectionPage Page { get; } = new SectionPage();
        public SectionMargins Margins { get; } = new SectionMargins();
        public bool DifferentFirstPage { get; set; }

        private static SubDocument Get(Dictionary<HeaderFooterType, SubDocument> d, HeaderFooterType t) => d.TryGetValue(t, out var s) ? s : d[t] = new SubDocument();
        public SubDocument BeginUpdateHeader(HeaderFooterType type = HeaderFooterType.Primary) => Get(_headers, type);
        public void EndUpdateHeader(SubDocument header) { }
        public bool HasHeader(HeaderFooterType type) => _headers.TryGetValue(type, out var s) && s.Blocks.Count > 0;
        public SubDocument BeginUpdateFooter(HeaderFooterType type = HeaderFooterType.Primary) => Get(_footers, type);
        public void EndUpdateFooter(SubDocument footer) { }
        public bool HasFooter(HeaderFooterType type) => _footers.TryGetValue(type, out var s) && s.Blocks.Count > 0;
    }

    public class Document : SubDocument
    {
        public Document() { Sections.Add(new Section()); }
        public DevExpress.Office.DocumentUnit Unit { get; set; }
        public List<Section> Sections { get; } = new List<Section>();
        public ShapeCollection Shapes { get; } = new ShapeCollection();
        public DocumentPosition CaretPosition { get; set; }
        public Section AppendSection() { var s = new Section(); Sections.Add(s); return s; }
        public void ChangeActiveDocument(SubDocument document) { }
    }
}
