/*
 * Builds a one-page receipt PDF for a sale with Syncfusion. A header block of company name, title,
 * sale id, date and optional customer details is drawn at fixed offsets. A five-column grid of
 * sale items follows, and then the total, paid, change, optional tip and an optional custom line,
 * all placed relative to where the grid ended. The document is written to an in-memory stream.
 * That stream is either returned to the caller or, when file is true, handed to SaveService, in
 * which case null is returned. AuthenticationService supplies the company name and the receipt
 * settings.
 */
using NorroLor;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;

namespace Dorrimex.Maui.Helpers
{
    public static class PdfExport
    {
        /// <summary>
        /// When file is false, the caller gets the stream; when it is true, the caller gets null.
        /// sale.Date and each item's Price, Discount and Total are read with .Value, so each of
        /// them must hold a value.
        /// </summary>
        public static MemoryStream CreatePdf(List<SaleItem> saleItems, Sale sale, bool file)
        {
            try
            {
                PdfDocument document = new();
                PdfPage page = document.Pages.Add();

                Syncfusion.Pdf.Graphics.PdfGraphics graphics = page.Graphics;
                Syncfusion.Pdf.Graphics.PdfFont font20 = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 20);
                Syncfusion.Pdf.Graphics.PdfFont font18 = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 18);
                // Despite its name, this font is 12 point, the same size as the grid fonts.
                Syncfusion.Pdf.Graphics.PdfFont font14 = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 12);

                // Sets the look for the whole grid: white fill, padding inside each cell and 5
                // points of spacing between cells.
                PdfGridStyle gridStyle = new()
                {
                    CellPadding = new PdfPaddings(0, 5, 5, 5),
                    CellSpacing = 5,
                    BackgroundBrush = Syncfusion.Pdf.Graphics.PdfBrushes.White,
                };

                // White borders on a white background leave the cell borders invisible. This style
                // is also reused for every data cell, not only for the header.
                PdfGridCellStyle headerStyle = new()
                {
                    Borders =
                    {
                        All = Syncfusion.Pdf.Graphics.PdfPens.White,
                    },
                    BackgroundBrush = Syncfusion.Pdf.Graphics.PdfBrushes.White,
                    Font = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 12)
                };

                PdfGridRowStyle rowStyle = new()
                {
                    BackgroundBrush = Syncfusion.Pdf.Graphics.PdfBrushes.White,
                    Font = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 12)
                };

                // AuthenticatedUser is dereferenced here without a check, so a user must be signed
                // in. Header text sits at fixed y offsets of 0, 35, 70, 85, 125 and 150, below
                // which the grid starts at 185.
                graphics.DrawString(AuthenticationService.AuthenticatedUser.CompanyName, font20, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 0);
                graphics.DrawString(Dorrimex.Maui.Resources.Strings.AppResources.Receipt, font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 35);
                graphics.DrawString(Dorrimex.Maui.Resources.Strings.AppResources.ID + " " + sale.Oid.ToString().ToUpper(), font14, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 70);
                // The date is turned into text with the default DateTime formatting of the current
                // culture.
                graphics.DrawString(Dorrimex.Maui.Resources.Strings.AppResources.Date + " " + sale.Date.Value, font14, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 85);

                // The customer name is drawn only when the sale has its customer navigation
                // loaded.
                if (sale.CustomerNavigation != null)
                {
                    graphics.DrawString(sale.CustomerNavigation.Name, font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 125);
                }

                // The email line needs the ReceiptCustomerData setting to be true and the customer
                // to have a non-empty email. A missing user, settings object or customer skips it.
                if (AuthenticationService.AuthenticatedUser?.Settings?.ReceiptCustomerData == true)
                {
                    if (!string.IsNullOrEmpty(sale.CustomerNavigation?.Email))
                    {
                        graphics.DrawString(sale.CustomerNavigation.Email, font14, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, 150);
                    }
                }

                PdfGrid pdfGrid = new()
                {
                    Style = gridStyle
                };

                // The five columns have a fixed order, and each data row below fills cells 0 to 4
                // in the same order as these headers.
                pdfGrid.Columns.Add(5);
                pdfGrid.Headers.Add(1);
                PdfGridRow pdfGridHeader = pdfGrid.Headers[0];
                pdfGridHeader.Cells[0].Value = Dorrimex.Maui.Resources.Strings.AppResources.Item;
                pdfGridHeader.Cells[0].Style = headerStyle;
                pdfGridHeader.Cells[1].Value = Dorrimex.Maui.Resources.Strings.AppResources.SellPrice;
                pdfGridHeader.Cells[1].Style = headerStyle;
                pdfGridHeader.Cells[2].Value = Dorrimex.Maui.Resources.Strings.AppResources.Quantity;
                pdfGridHeader.Cells[2].Style = headerStyle;
                pdfGridHeader.Cells[3].Value = Dorrimex.Maui.Resources.Strings.AppResources.Discount;
                pdfGridHeader.Cells[3].Style = headerStyle;
                pdfGridHeader.Cells[4].Value = Dorrimex.Maui.Resources.Strings.AppResources.Total;
                pdfGridHeader.Cells[4].Style = headerStyle;
                pdfGridHeader.Style = rowStyle;

                // Each sale item becomes one row. An empty list leaves a grid that holds only the
                // header row.
                foreach (SaleItem saleItem in saleItems)
                {
                    PdfGridRow pdfGridRow = pdfGrid.Rows.Add();
                    pdfGridRow.Cells[0].Value = saleItem.Item;
                    pdfGridRow.Cells[0].Style = headerStyle;
                    // The {0:C} format gives currency under the current culture; for example, 12.5
                    // becomes "$12.50" under en-US.
                    pdfGridRow.Cells[1].Value = string.Format("{0:C}", saleItem.Price.Value);
                    pdfGridRow.Cells[1].Style = headerStyle;
                    pdfGridRow.Cells[2].Value = saleItem.Quantity.ToString();
                    pdfGridRow.Cells[2].Style = headerStyle;
                    pdfGridRow.Cells[3].Value = string.Format("{0:C}", saleItem.Discount.Value);
                    pdfGridRow.Cells[3].Style = headerStyle;
                    pdfGridRow.Cells[4].Value = string.Format("{0:C}", saleItem.Total.Value);
                    pdfGridRow.Cells[4].Style = headerStyle;

                    pdfGridRow.Style = rowStyle;
                }

                // Draw returns the laid-out bounds, and every later line is placed from
                // result.Bounds.Bottom, so the totals follow the grid however many rows it has. If
                // the grid ends at 300, Total sits at 340, Paid at 365, Change at 390, Tip at 415
                // and the custom line at 460.
                Syncfusion.Pdf.Graphics.PdfLayoutResult result = pdfGrid.Draw(page, 0, 185);
                double change = 0;
                // A null Change is set to 0 on the passed-in sale itself, so the caller's object
                // is changed and the receipt shows a zero amount.
                sale.Change ??= change;
                graphics.DrawString(String.Format("{0} {1:C}", Dorrimex.Maui.Resources.Strings.AppResources.Total, sale.Total), font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, result.Bounds.Bottom + 40);
                graphics.DrawString(String.Format("{0} {1:C}", Dorrimex.Maui.Resources.Strings.AppResources.Paid, sale.Paid), font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, result.Bounds.Bottom + 65);
                graphics.DrawString(String.Format("{0} {1:C}", Dorrimex.Maui.Resources.Strings.AppResources.Change, sale.Change), font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, result.Bounds.Bottom + 90);
                // The tip line appears only for a non-zero tip. Its slot stays blank otherwise,
                // because the custom line keeps its fixed offset.
                if (sale.Tip != null && sale.Tip != 0)
                {
                    graphics.DrawString(String.Format("{0} {1:C}", Dorrimex.Maui.Resources.Strings.AppResources.Tip, sale.Tip), font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, result.Bounds.Bottom + 115);
                }
                // Settings may be null here, as with the customer-data setting.
                if (AuthenticationService.AuthenticatedUser != null && !string.IsNullOrEmpty(AuthenticationService.AuthenticatedUser.Settings?.ReceiptCustomLine1))
                {
                    graphics.DrawString(AuthenticationService.AuthenticatedUser.Settings.ReceiptCustomLine1, font18, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 0, result.Bounds.Bottom + 160);
                }

                // The document is saved into the stream before Close(true) releases the document.
                MemoryStream stream = new();
                document.Save(stream);
                document.Close(true);

                if (file)
                {
                    // The file name embeds the local time to the minute, so two receipts saved
                    // within the same minute get the same name.
                    SaveService.SaveAndView($"Receipt{DateTime.Now:yyyyMMddHHmm}.pdf", "application/pdf", stream);
                    return null;
                }
                else
                {
                    return stream;
                }
            }
            catch
            {
                // Rethrows unchanged, so any failure reaches the caller with its original stack
                // trace.
                throw;
            }
        }
    }
}
