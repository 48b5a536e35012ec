/*
 * Backs the sale summary shown after payment. Navigation hands in the sale and its items through
 * ApplyQueryAttributes, GetSalesToExport reloads the full sale from the web API into SaleExport,
 * and SendReceipt mails a PDF receipt. SendReceipt sends nothing until GetSalesToExport has filled
 * SaleExport.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleFinishSummaryViewModel : BaseViewModel, IQueryAttributable
    {
        public IList<SaleItem> SaleItems { get; set; }
        public Sale Sale { get; set; }
        public Sale SaleExport { get; set; }

        public PointOfSaleFinishSummaryViewModel()
        {
            Title = AppResources.Sale;
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // A non-empty query must hold both "Sale" and "SaleItems", because the indexer throws
            // on a missing key. A value of the wrong type becomes null through "as" and is then
            // replaced by an empty object.
            if (query != null && query.Any())
            {
                Sale = query["Sale"] as Sale;
                SaleItems = query["SaleItems"] as IList<SaleItem>;
            }
            if (this.Sale == null) this.Sale = new Sale();
            if (this.SaleItems == null) this.SaleItems = new List<SaleItem>();
            OnPropertyChanged(nameof(Sale));
            OnPropertyChanged(nameof(SaleItems));
        }

        public async Task<Sale> GetSalesToExport()
        {
            try
            {
                // The sale is reloaded by its Oid. With no sale or an empty Oid, SaleExport keeps
                // its previous value, which is null at first. FirstOrDefault leaves it null when
                // the API returns nothing.
                if (Sale != null)
                if (Sale?.Oid != Guid.Empty)
                {
                    var sales = await WebApiService.Client.GetSalesAsync(AuthenticationService.AuthenticatedUser.Company,
                        null, null, this.Sale.Oid, false, false, true);
                    SaleExport = sales.FirstOrDefault();
                }
                return this.SaleExport;
            }
            catch
            {
                throw;
            }
        }        

        public async Task<bool> SendReceipt(Sale sale, string email, System.IO.MemoryStream file)
        {
            try
            {
                // Returns false without sending when SaleExport was never loaded or the email is
                // empty. The attachment name is built from the sale date's default text with
                // slashes, colons and spaces removed, which keeps date and time separators out of
                // the file name.
                if (this.SaleExport != null && !string.IsNullOrEmpty(email))
                    return await NotificationService.Send(NotificationTypeEnum.SalesReceipt, email, null, null, null, null, null, file.ToArray(), $"Receipt{sale.Date.Value.ToString().Replace("/", "").Replace(":", "").Replace(" ", "")}.pdf", false);
                return false;
            }
            catch
            {
                throw;
            }
        }
    }
}
