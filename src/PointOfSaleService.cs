/*
 * Records the money, stock, commission and package effects of point-of-sale actions through the
 * shared web API client, stamping each record with the signed-in user's company, staff and
 * location. New records go out by POST with Operation 0, and changed records are read, edited and
 * sent back by PUT with Operation 1. Voiding a sale chains three steps: a status update, a stock
 * return and the deactivation of the sale's cash movement. Every async method catches its own
 * exceptions and returns false, so callers see success or failure but never the cause.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.DTOs;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui;

public class PointOfSaleService
{
    /// <summary>
    /// Static, so one sale value is shared by every caller in the process.
    /// </summary>
    public static Sale Sale { get; set; }

    /// <summary>
    /// A null value is stored as 0, and a user without a location gives Guid.Empty. The date is
    /// local time while RecordedOn is UTC. Any exception from the user lookup, the cash flow type
    /// lookup or the POST returns false.
    /// </summary>
    public static async Task<bool> CashFlow(Guid? oid, int code, double? value)
    {
        try
        {
            var item = new CashFlow
            {
                Oid = Guid.NewGuid(),
                Date = DateTimeOffset.Now.DateTime,
                Value = value.GetValueOrDefault(),
                Company = AuthenticationService.AuthenticatedUser.Company,
                Staff = AuthenticationService.AuthenticatedUser.Oid,
                Location = AuthenticationService.AuthenticatedUser.Location.GetValueOrDefault(),
                CashFlowType = JsonFileService.GetCashFlowType(code).Oid,
                ObjectOid = oid,
                IsActive = true,
                RecordedOn = DateTime.UtcNow,
                Operation = 0
            };
            await WebApiService.Client.PostCashFlowAsync(item);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Finds the cash movement whose object Oid matches oid and overwrites its value, type, staff
    /// and location, keeping its original date and company. A null oid, or no match (FirstOrDefault
    /// gives null and the next line throws), returns false.
    /// </summary>
    public static async Task<bool> UpdateCashFlow(Guid? oid, int code, double? value)
    {
        try
        {
            var item = (await WebApiService.Client.GetCashFlowsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, oid.Value, false, false)).FirstOrDefault();

            item.Value = value.GetValueOrDefault();
            item.Staff = AuthenticationService.AuthenticatedUser.Oid;
            item.Location = AuthenticationService.AuthenticatedUser.Location.GetValueOrDefault();
            item.CashFlowType = JsonFileService.GetCashFlowType(code).Oid;
            item.IsActive = true;
            item.RecordedOn = DateTime.UtcNow;
            item.Operation = 1;

            // The record already exists, so it is updated in place.
            await WebApiService.Client.PutCashFlowAsync(item.Oid, item);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Moves exactly one session from scheduled to performed on each call, so calling twice for one
    /// visit counts it twice. A failed read or write returns false with nothing saved.
    /// </summary>
    public static async Task<bool> UpdatePackageSold(Guid oid)
    {
        try
        {
            var item = await WebApiService.Client.GetPackageCustomerAsync(oid);

            item.Scheduled = item.Scheduled - 1;
            item.Performed = item.Performed + 1;

            item.Operation = 1;
            item.RecordedOn = DateTime.UtcNow;

            await WebApiService.Client.PutPackageCustomerAsync(item.Oid, item);
            return true;
        }
        catch 
        {
            return false;
        }
    }

    /// <summary>
    /// Does nothing and returns true unless a product is given and hasStock is exactly true, so
    /// services and untracked products pass through. Type 1 takes stock out and any other type puts
    /// it back; only the first stock row found for the product and location is changed.
    /// </summary>
    public static async Task<bool> ProductStock(Guid? location, Guid? product, int type, double? quantity, bool? hasStock)
    {
        try
        {
            if (product != null && hasStock == true)
            {
                var productStock = await WebApiService.Client.GetProductStocksAsync(AuthenticationService.AuthenticatedUser.Company, product.Value, location.Value, false, false, false);

                if (productStock != null && productStock.Count > 0)
                {
                    var stock = productStock.First();

                    // For example, OnHand 5 with quantity 2 becomes 3 for type 1 and 7 for any
                    // other type.
                    if (type == 1)
                        stock.OnHand -= quantity.GetValueOrDefault();
                    else
                        stock.OnHand += quantity.GetValueOrDefault();

                    stock.Operation = 1;
                    stock.RecordedOn = DateTime.UtcNow;
                    await WebApiService.Client.PutProductStockAsync(stock.Oid, stock);
                }
                else
                {
                    // No row exists yet, so a new one is created for this product and location.
                    var stock = new ProductStock
                    {
                        Oid = Guid.NewGuid(),
                        Company = AuthenticationService.AuthenticatedUser.Company,
                        Product = product.GetValueOrDefault(),
                        Location = location.GetValueOrDefault(),
                        IsActive = true,
                        RecordedOn = DateTime.UtcNow,
                        Operation = 0
                    };

                    // A removal against a missing row starts the count at 0 instead of going
                    // negative; an addition starts it at the quantity.
                    if (type == 1)
                        stock.OnHand = 0;
                    else
                        stock.OnHand = quantity.GetValueOrDefault();

                    await WebApiService.Client.PostProductStockAsync(stock);
                }
            }
            return true;
        }
        catch 
        {
            return false;
        }
    }

    /// <summary>
    /// Creates a commission record that links only the sale item and company; it sets no staff or
    /// amount here.
    /// </summary>
    public static async Task<bool> Commission(Guid saleItem)
    {
        try
        {
            var c = new CommissionStaff
            {
                Oid = Guid.NewGuid(),
                IsActive = true,
                Date = DateTimeOffset.Now.DateTime,
                Company = AuthenticationService.AuthenticatedUser.Company,
                SaleItem = saleItem,
                RecordedOn = DateTime.UtcNow,
                Operation = 0
            };

            await WebApiService.Client.PostCommissionStaffAsync(c);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Changes the caller's sale object before the PUT, so after a failure that object still holds
    /// the new status and Operation.
    /// </summary>
    public static async Task<bool> SaleVoid(Sale sale)
    {
        try
        {
            sale.SaleStatus = JsonFileService.GetSaleStatus(0).Oid;
            // The navigation is cleared so the PUT carries the status only through its Oid.
            sale.SaleStatusNavigation = null;
            sale.Operation = 1;
            sale.RecordedOn = DateTime.UtcNow;

            await WebApiService.Client.PutSaleAsync(sale.Oid, sale);
            await AuthenticationService.Audit(AppResources.Sale, (int)Auditing.Void, sale.Oid, "");

            // Both follow-up calls catch their own errors and their results are ignored, so the
            // void still returns true if stock or cash reversal fails.
            await ProductStockCancel(sale);
            // The cash movement is looked up by the sale's Oid, which it records as the Oid of the
            // object it belongs to.
            await CashFlowCancel(sale.Oid);

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the refund to the full total and saves it with the status from code 3. Stock and cash
    /// movements are left as they are.
    /// </summary>
    public static async Task<bool> SaleRefund(Sale sale)
    {
        try
        {
            sale.SaleStatus = JsonFileService.GetSaleStatus(3).Oid;
            sale.Refund = sale.Total;
            sale.SaleStatusNavigation = null;
            sale.Operation = 1;
            sale.RecordedOn = DateTime.UtcNow;

            await WebApiService.Client.PutSaleAsync(sale.Oid, sale);
            await AuthenticationService.Audit(AppResources.Sale, (int)Auditing.Void, sale.Oid, "");

            return true;
        }
        catch 
        {
            return false;
        }
    }

    /// <summary>
    /// TaxCalculation code 0 adds tax on top of the value; any other code treats the value as
    /// already including tax. A null value makes amount.Value throw, and nothing here catches that.
    /// </summary>
    public static double? TaxRate(Tax tax, double? value)
    {
        double? amount, subAmount;
        double total;

        if (AuthenticationService.TaxCalculation.Code == 0)
        {
            // Tax Additional 
            subAmount = value * (tax.Rate / 100);
            // With r = Rate/100, a value of 100 at r = 0.1 gives 10.
            amount = subAmount;
        }
        else
        {
            // Tax Included 
            subAmount = (tax.Rate / 100) * value;
            total = 1 + (tax.Rate / 100);
            // This works out to value × r / (1 + r), so 110 at r = 0.1 gives 11 / 1.1 = 10, the
            // tax inside the gross amount.
            amount= subAmount / total;
        }
        // Math.Round with two digits uses banker's rounding, so exact midpoints go to the even
        // cent.
        return Math.Round(amount.Value, 2);
    }

    /// <summary>
    /// Puts stock back (type 2) for everything the sale used: a product directly, a service through
    /// its linked products, and a package through each service's products. Each of these uses the
    /// sale item's quantity. An exception partway through ends the loop, and stock already returned
    /// stays returned. A null sale returns true and does nothing.
    /// </summary>
    private static async Task<bool> ProductStockCancel(Sale sale)
    {
        try
        {
            if (sale != null)
            {
                var items = await WebApiService.Client.GetSaleItemsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, sale.Oid, true, false, true);

                foreach (var item in items)
                {
                    if (item.Product != null)
                        await ProductStock(sale.Location.Value, item.Product.Value, 2, item.Quantity, item.ProductNavigation.HasStock);

                    else if (item.Service != null)
                    {
                        var prod = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, item.Service.Value, null, false, true);

                        foreach (var ps in prod)
                            await ProductStock(sale.Location.Value, ps.Product, 2, item.Quantity, ps.ProductNavigation.HasStock);
                    }

                    else if (item.Package != null)
                    {
                        var packageService = await WebApiService.Client.GetPackageServicesAsync(AuthenticationService.AuthenticatedUser.Company, item.Package.Value, null, false, true);

                        foreach (var ps in packageService)
                        {
                            var ss = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, ps.Service, null, false, true);

                            foreach (var s in ss)
                                await ProductStock(sale.Location.Value, s.Product, 2, item.Quantity, s.ProductNavigation.HasStock);
                        }
                    }
                } 
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Cancels by setting IsActive to false and updating the record, rather than deleting it. A
    /// null oid or no matching movement returns false.
    /// </summary>
    public static async Task<bool> CashFlowCancel(Guid? oid)
    {
        try
        {
            var item = (await WebApiService.Client.GetCashFlowsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, oid.Value, false, false)).FirstOrDefault();

            item.IsActive = false;
            item.Operation = 1;
            item.RecordedOn = DateTime.UtcNow;

            await WebApiService.Client.PutCashFlowAsync(item.Oid, item);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns an empty DTO when there is no special or when today is not one of its enabled days.
    /// It returns null only if an exception occurs, for example a missing discount type navigation,
    /// so callers must handle both results.
    /// </summary>
    public static SpecialDTO GetSpecial(Special? special)
    {
        try
        {
            var dto = new SpecialDTO();

            if (special != null)
            {
                if (special.SpecificDays)
                {
                    // Uses the local day of the week. Day flags are compared with true, so a null
                    // flag counts as not enabled.
                    switch (DateTimeOffset.Now.DayOfWeek)
                    {
                        case DayOfWeek.Friday:

                            if (special.Friday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Monday:

                            if (special.Monday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Saturday:

                            if (special.Saturday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Sunday:

                            if (special.Sunday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Thursday:

                            if (special.Thursday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Tuesday:

                            if (special.Tuesday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;

                        case DayOfWeek.Wednesday:

                            if (special.Wednesday == true)
                            {
                                dto.Value = special.Discount;
                                dto.Type = special.DiscountTypeNavigation.Code;
                            }

                            break;
                    }
                }
                else
                {
                    // Without specific days, the discount applies on every day.
                    dto.Value = special.Discount;
                    dto.Type = special.DiscountTypeNavigation.Code;
                }
            }

            return dto;
        }
        catch
        {
            return null;
        }
    }
}
