// Stands in for Syncfusion.XlsIO (ExcelEngine, IWorkbook, IWorksheet.ImportData); ClosedXML writes the .xlsx.
using System.Collections;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2013, Excel2016, Xlsx }

    public sealed class ExcelEngine : IDisposable
    {
        public ExcelApplication Excel { get; } = new();

        public void Dispose()
        {
            foreach (IWorkbook workbook in Excel.Workbooks.Created) workbook.Close();
        }
    }

    public sealed class ExcelApplication
    {
        /// <summary>
        /// The version is never read here: SaveAs always writes .xlsx through ClosedXML. In
        /// Syncfusion, the version chooses the file format that is written.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Xlsx;
        public ExcelWorkbooks Workbooks { get; } = new();
    }

    public sealed class ExcelWorkbooks
    {
        internal List<IWorkbook> Created { get; } = new();

        public IWorkbook Create(int sheets)
        {
            var workbook = new Workbook(sheets);
            Created.Add(workbook);
            return workbook;
        }
    }

    public interface IWorkbook
    {
        IReadOnlyList<IWorksheet> Worksheets { get; }
        void SaveAs(Stream stream);
        void Close();
    }

    public interface IWorksheet
    {
        /// <summary>Writes one row per item and one column per public property, from (row, column); a header row of property names first when asked.</summary>
        int ImportData(IEnumerable data, int firstRow, int firstColumn, bool includeHeader);
    }

    sealed class Workbook : IWorkbook
    {
        readonly XLWorkbook book = new();

        public Workbook(int sheets)
        {
            Worksheets = Enumerable.Range(1, sheets).Select(i => (IWorksheet)new Worksheet(book.Worksheets.Add("Sheet" + i))).ToList();
        }

        public IReadOnlyList<IWorksheet> Worksheets { get; }
        public void SaveAs(Stream stream) => book.SaveAs(stream);
        public void Close() => book.Dispose();
    }

    sealed class Worksheet(IXLWorksheet sheet) : IWorksheet
    {
        public int ImportData(IEnumerable data, int firstRow, int firstColumn, bool includeHeader)
        {
            var items = data.Cast<object>().ToList();
            Type? type = data.GetType().GetInterfaces().Append(data.GetType())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
            if (type == null || type == typeof(object)) type = items.FirstOrDefault()?.GetType();
            if (type == null) return 0;
            var properties = type.GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            int row = firstRow;
            if (includeHeader)
            {
                for (int c = 0; c < properties.Length; c++) sheet.Cell(row, firstColumn + c).Value = properties[c].Name;
                row++;
            }
            foreach (object item in items)
            {
                for (int c = 0; c < properties.Length; c++) sheet.Cell(row, firstColumn + c).Value = ToCell(properties[c].GetValue(item));
                row++;
            }
            return items.Count;
        }

        static XLCellValue ToCell(object? value) => value switch
        {
            null => Blank.Value,
            string s => s,
            bool b => b,
            DateTime d => d,
            TimeSpan t => t,
            Enum e => e.ToString(),
            IConvertible n when n.GetTypeCode() is >= TypeCode.SByte and <= TypeCode.Decimal => n.ToDouble(null),
            _ => value.ToString(),
        };
    }
}

namespace Syncfusion.XlsIO.Implementation
{
    // Imported by some pages; nothing of it is used.
    internal static class Anchor { }
}
