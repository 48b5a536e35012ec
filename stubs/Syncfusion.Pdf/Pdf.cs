// Stands in for Syncfusion.Pdf, .Graphics and .Grid as Helpers/PdfExport.cs calls them; PDFsharp draws the page.
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Syncfusion.Pdf.Graphics;
using Sharp = PdfSharp.Pdf;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        static PdfDocument() => GlobalFontSettings.FontResolver ??= new SystemFontResolver();

        readonly Sharp.PdfDocument document = new();

        public PdfDocument() => Pages = new PdfPageCollection(document);

        public PdfPageCollection Pages { get; }

        public void Save(Stream stream)
        {
            foreach (PdfPage page in Pages.All) page.Graphics.Flush();
            document.Save(stream, false);
        }

        /// <summary>
        /// The argument is ignored and the PDFsharp document is always disposed. In Syncfusion, the
        /// flag chooses whether the document is closed completely.
        /// </summary>
        public void Close(bool completely) => document.Dispose();
    }

    public class PdfPageCollection(Sharp.PdfDocument document)
    {
        internal List<PdfPage> All { get; } = new();

        public PdfPage Add()
        {
            var page = new PdfPage(document.AddPage());
            All.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal PdfPage(Sharp.PdfPage page) => Graphics = new PdfGraphics(page);

        public PdfGraphics Graphics { get; }
    }

    // Stands in for the fonts Syncfusion carries: PDFsharp needs a font file, so every family maps to a sans font of the system.
    sealed class SystemFontResolver : IFontResolver
    {
        static readonly string[] Known =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
            @"C:\Windows\Fonts\arial.ttf",
            "/System/Library/Fonts/Supplemental/Arial.ttf",
        };

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new("Sans");

        public byte[] GetFont(string faceName)
        {
            string? path = Known.FirstOrDefault(File.Exists)
                ?? (Directory.Exists("/usr/share/fonts") ? Directory.EnumerateFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).Order().FirstOrDefault() : null);
            return path == null ? throw new FileNotFoundException("No TrueType font found for the PDF.") : File.ReadAllBytes(path);
        }
    }
}

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        // Syncfusion draws inside the page's default 40 pt margins.
        internal const float Margin = 40;
        readonly Sharp.PdfPage page;
        XGraphics? graphics;

        internal PdfGraphics(Sharp.PdfPage page) => this.page = page;

        internal XGraphics X => graphics ??= XGraphics.FromPdfPage(page);
        internal float ClientWidth => (float)page.Width.Point - 2 * Margin;

        internal void Flush()
        {
            graphics?.Dispose();
            graphics = null;
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y) =>
            X.DrawString(s ?? "", font.X, brush.X, Margin + x, Margin + y, XStringFormats.TopLeft);
    }

    public enum PdfFontFamily { Helvetica }

    public abstract class PdfFont
    {
        internal abstract XFont X { get; }
    }

    public class PdfStandardFont(PdfFontFamily family, float size) : PdfFont
    {
        internal override XFont X { get; } = new(family.ToString(), size);
    }

    public class PdfBrush(XColor color)
    {
        internal XSolidBrush X { get; } = new(color);
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black { get; } = new(XColors.Black);
        public static PdfBrush White { get; } = new(XColors.White);
    }

    public class PdfPen(XColor color)
    {
        internal XPen X { get; } = new(color);
    }

    public static class PdfPens
    {
        public static PdfPen White { get; } = new(XColors.White);
    }

    public class PdfLayoutResult(RectangleF bounds)
    {
        public RectangleF Bounds { get; } = bounds;
    }
}

namespace Syncfusion.Pdf.Grid
{
    public class PdfPaddings(float left, float right, float top, float bottom)
    {
        internal float Left = left, Right = right, Top = top, Bottom = bottom;
    }

    public class PdfBorders
    {
        public PdfPen? All { get; set; }
    }

    public class PdfGridStyle
    {
        public PdfPaddings CellPadding { get; set; } = new(0, 0, 0, 0);
        public float CellSpacing { get; set; }
        public PdfBrush? BackgroundBrush { get; set; }
    }

    public class PdfGridRowStyle
    {
        public PdfBrush? BackgroundBrush { get; set; }
        public PdfFont? Font { get; set; }
    }

    public class PdfGridCellStyle : PdfGridRowStyle
    {
        public PdfBorders Borders { get; } = new();
    }

    public class PdfGridCell
    {
        public object? Value { get; set; }
        public PdfGridCellStyle? Style { get; set; }
    }

    public class PdfGridRow
    {
        internal PdfGridRow(int columns) => Cells = Enumerable.Range(0, columns).Select(_ => new PdfGridCell()).ToList();

        public IReadOnlyList<PdfGridCell> Cells { get; }
        public PdfGridRowStyle? Style { get; set; }
    }

    public class PdfGridColumnCollection
    {
        public int Count { get; private set; }
        public void Add(int count) => Count += count;
    }

    public class PdfGridRowCollection(PdfGridColumnCollection columns)
    {
        internal List<PdfGridRow> All { get; } = new();

        public PdfGridRow this[int index] => All[index];

        public PdfGridRow Add()
        {
            var row = new PdfGridRow(columns.Count);
            All.Add(row);
            return row;
        }

        public void Add(int count)
        {
            for (int i = 0; i < count; i++) Add();
        }
    }

    public class PdfGrid
    {
        static readonly PdfFont DefaultFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);

        public PdfGrid()
        {
            Headers = new(Columns);
            Rows = new(Columns);
        }

        public PdfGridStyle Style { get; set; } = new();
        public PdfGridColumnCollection Columns { get; } = new();
        public PdfGridRowCollection Headers { get; }
        public PdfGridRowCollection Rows { get; }

        /// <summary>Draws the header rows and then the rows in equal columns across the page width from (x, y); returns the area drawn.</summary>
        public PdfLayoutResult Draw(PdfPage page, float x, float y)
        {
            PdfGraphics graphics = page.Graphics;
            PdfPaddings padding = Style.CellPadding;
            float spacing = Style.CellSpacing, width = (graphics.ClientWidth - x) / Math.Max(Columns.Count, 1), top = y;
            foreach (PdfGridRow row in Headers.All.Concat(Rows.All))
            {
                var fonts = row.Cells.Select(c => (c.Style?.Font ?? row.Style?.Font ?? DefaultFont).X).ToList();
                float height = (float)fonts.Max(f => f.GetHeight()) + padding.Top + padding.Bottom;
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    PdfGridCell cell = row.Cells[i];
                    var rect = new XRect(PdfGraphics.Margin + x + i * width, PdfGraphics.Margin + top, width, height);
                    PdfBrush? back = cell.Style?.BackgroundBrush ?? row.Style?.BackgroundBrush ?? Style.BackgroundBrush;
                    if (back != null) graphics.X.DrawRectangle(back.X, rect);
                    if (cell.Style?.Borders.All is PdfPen pen) graphics.X.DrawRectangle(pen.X, rect);
                    graphics.X.DrawString(cell.Value?.ToString() ?? "", fonts[i], PdfBrushes.Black.X,
                        new XRect(rect.X + padding.Left, rect.Y + padding.Top, width - padding.Left - padding.Right, height), XStringFormats.TopLeft);
                }
                top += height + spacing;
            }
            return new PdfLayoutResult(new RectangleF(x, y, graphics.ClientWidth - x, top - y));
        }
    }
}
