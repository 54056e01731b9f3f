// Stand-in for ExcelLibrary's workbook (the library is not served by NuGet): the members the
// callers use, reading .xlsx workbooks through MiniExcel.
using System.Collections.Generic;
using System.Linq;
using MiniExcelLibs;

namespace ExcelLibrary
{
    public class WorkbookOptions
    {
        /// <summary>Hidden sheets are listed too (MiniExcel lists every sheet).</summary>
        public bool IncludeHidden { get; set; }

        /// <summary>True reads every sheet's cells on Open; false leaves it to Sheet.Open.</summary>
        public bool LoadSheets { get; set; }
    }

    public class Workbook
    {
        private readonly WorkbookOptions _options;
        private List<Sheet> _sheets = new List<Sheet>();

        public Workbook(WorkbookOptions options)
        {
            _options = options ?? new WorkbookOptions();
        }

        /// <summary>The sheets in workbook order, filled by Open.</summary>
        public IEnumerable<Sheet> Sheets => _sheets;

        public void Open(string fileName)
        {
            _sheets = MiniExcel.GetSheetNames(fileName).Select(name => new Sheet(fileName, name)).ToList();
            if (_options.LoadSheets)
            {
                _sheets.ForEach(s => s.Open());
            }
        }
    }

    public class Sheet
    {
        private readonly string _fileName;
        private List<IDictionary<string, object>> _rows;

        internal Sheet(string fileName, string name)
        {
            _fileName = fileName;
            Name = name;
        }

        public string Name { get; }

        /// <summary>Reads the sheet's cells.</summary>
        public void Open()
        {
            _rows = MiniExcel.Query(_fileName, sheetName: Name, startCell: "A1")
                .Cast<IDictionary<string, object>>().ToList();
        }

        /// <summary>
        /// The cell at <paramref name="row"/> and <paramref name="column"/>, both counted from 1 as
        /// the sheet shows them (column 1 is A); null where the sheet holds nothing.
        /// </summary>
        public Cell Cell(int row, int column)
        {
            if (_rows == null || row < 1 || row > _rows.Count || column < 1)
            {
                return null;
            }
            return _rows[row - 1].TryGetValue(ColumnName(column), out var value) && value != null
                ? new Cell(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture))
                : null;
        }

        private static string ColumnName(int column)
        {
            var name = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }
    }

    public class Cell
    {
        internal Cell(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
