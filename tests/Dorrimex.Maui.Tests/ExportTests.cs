/*
 * Checks two export paths by reading each file back with a different library from the one that
 * wrote it. A supplier list is turned into rows, written to an .xlsx workbook with Syncfusion
 * XlsIO and read back with ClosedXML. A receipt PDF built from a sale and its lines is read back
 * word by word with PdfPig.
 */
using ClosedXML.Excel;
using Dorrimex.Maui.Helpers;
using NorroLor;
using Syncfusion.XlsIO;
using Xunit;

namespace Dorrimex.Maui.Tests;

// The receipt reads the signed-in user, an app-wide static.
[Collection("AppState")]
public class ExportTests
{
    /// <summary>
    /// Header names and column order come from ConvertSupplierData. A field a supplier lacks reads
    /// back as an empty cell, so the first supplier has no phone and the second has only a phone.
    /// </summary>
    [Fact]
    public void SupplierExportWritesHeaderAndOneRowPerSupplier()
    {
        var suppliers = new List<Supplier>
        {
            new() { Name = "Pet Food Co", Email = "sales@petfood.test", Mobile = "555-0101" },
            new() { Name = "Vet Supply", Phone = "555-0202" },
        };

        // The steps SupplierPage's export takes.
        var data = ReportService.ConvertSupplierData(suppliers);
        // The workbook is saved into memory so that ClosedXML can reopen the same stream below.
        var stream = new MemoryStream();
        using (ExcelEngine excelEngine = new ExcelEngine())
        {
            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
            IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
            // The final true asks ImportData to write the column names as row 1, so the suppliers
            // start at row 2 and the header assertion depends on it.
            workbook.Worksheets[0].ImportData(data, 1, 1, true);
            workbook.SaveAs(stream);
            workbook.Close();
        }

        // SaveAs leaves the position at the end of what it wrote; without rewinding, ClosedXML
        // would start reading at the end.
        stream.Position = 0;
        using var book = new XLWorkbook(stream);
        IXLWorksheet sheet = book.Worksheet(1);
        Assert.Equal(["Name", "Email", "Mobile", "Phone"], sheet.Row(1).Cells(1, 4).Select(c => c.GetString()));
        Assert.Equal(["Pet Food Co", "sales@petfood.test", "555-0101", ""], sheet.Row(2).Cells(1, 4).Select(c => c.GetString()));
        Assert.Equal(["Vet Supply", "", "", "555-0202"], sheet.Row(3).Cells(1, 4).Select(c => c.GetString()));
        // One header row plus two supplier rows gives 3, so nothing was written past the
        // suppliers.
        Assert.Equal(3, sheet.LastRowUsed()!.RowNumber());
    }

    [Fact]
    public void ReceiptPdfHoldsCompanyCustomerAndSaleLines()
    {
        // CreatePdf takes the company name and receipt options from the static user, so that user
        // must be set first. With ReceiptCustomerData set, the customer's name and email are
        // expected on the page.
        AuthenticationService.AuthenticatedUser = new AuthenticationResponseDTO
        {
            CompanyName = "Happy Paws",
            Settings = new Setting { ReceiptCustomerData = true, ReceiptCustomLine1 = "Thanks for visiting" }
        };
        var sale = new Sale
        {
            Oid = Guid.NewGuid(), Date = DateTimeOffset.Now, Total = 57.5, Paid = 60,
            CustomerNavigation = new Customer { Name = "Ana Lima", Email = "ana@mail.test" }
        };
        // Line totals are given rather than computed: 40 + 2 × 8.75 = 57.5, matching the sale
        // total.
        var items = new List<SaleItem>
        {
            new() { Item = "Grooming", Price = 40, Quantity = 1, Discount = 0, Total = 40 },
            new() { Item = "Shampoo", Price = 8.75, Quantity = 2, Discount = 0, Total = 17.5 },
        };

        MemoryStream stream = PdfExport.CreatePdf(items, sale, false);

        using var pdf = UglyToad.PdfPig.PdfDocument.Open(stream.ToArray());
        // Words are joined with single spaces so that multi-word values such as the company name
        // and the custom line match as one substring when PdfPig returns them in reading order.
        string text = string.Join(" ", pdf.GetPage(1).GetWords().Select(w => w.Text));
        // The sale id is expected in upper case and the line amount in the current culture's
        // currency format, so the check holds in whatever culture the runner uses.
        foreach (string expected in new[] { "Happy Paws", "Ana Lima", "ana@mail.test", "Grooming", "Shampoo", sale.Oid.ToString().ToUpper(), $"{17.5:C}", "Thanks for visiting" })
            Assert.Contains(expected, text);
        // Paid exceeds Total by 2.5, yet Change stays 0, so building the PDF does not write Change
        // back to the sale.
        Assert.Equal(0, sale.Change);
    }
}
