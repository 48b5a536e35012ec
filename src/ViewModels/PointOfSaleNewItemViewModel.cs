/*
 * Backs the screen that adds one item to a sale. Navigation supplies a Sale and an ItemDTO. The
 * page then loads staff, discount, pet and special lists for its selectors, and finally posts or
 * puts a SaleItem. Staff and discounts are cached in InMemoryDataService after the first load, and
 * this view model holds the same list objects. Pets are fetched again on each call for the sale's
 * customer, and specials are rebuilt from the item's own SpecialItems. GetStaff, GetDiscount and
 * GetSpecial only read those lists, so GetStaffs, GetDiscounts and GetSpecials have to run first.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System.Linq;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleNewItemViewModel : BaseViewModel, IQueryAttributable
    {
        public List<Staff> Staffs { get; set; }
        public List<Discount> Discounts { get; set; }
        public List<Special> Specials { get; set; }
        public List<Pet> Pets { get; set; }
        public Sale Sale { get; set; }
        public VoucherItem VoucherItem { get; set; }
        public SaleItem SaleItem { get; set; }
        public ItemDTO Item { get; set; }
        public double? Subtotal { get; set; }

        public double? Total { get; set; }

        public PointOfSaleNewItemViewModel()
        {
            // SaleItem is created up front so GetStaff can read SaleItem.Staff before any sale
            // line exists.
            SaleItem = new();
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // A non-empty query must carry both "Sale" and "Item" keys, or the indexer throws
            // KeyNotFoundException. A value of the wrong type becomes null through "as" and is
            // then replaced by the defaults below.
            if (query != null && query.Any())
            {
                Sale = query["Sale"] as Sale;
                Item = query["Item"] as ItemDTO;
            }

            if (Sale == null)
            {
                Sale = new();
            }

            if (Item == null)
            {
                Item = new();
            }

            // The item's name becomes the title only when both Item and Sale have a non-empty Oid.
            // Otherwise the generic item label is shown.
            if (Item?.Oid != Guid.Empty && Sale?.Oid != Guid.Empty)
            {
                Title = Item?.Name;
            }
            else
            {
                Title = AppResources.Item;
            }

            OnPropertyChanged(nameof(Sale));
            OnPropertyChanged(nameof(Item));
        }

        public async Task<bool> GetStaffs()
        {
            try
            {
                // The server is queried only while the cache is null, so staff added later are not
                // listed until that cache is cleared. The list is sorted by name once, when it is
                // loaded.
                if (InMemoryDataService.Staffs == null)
                {
                    var items = await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, null, false, false);
                    InMemoryDataService.Staffs = new List<Staff>();
                    InMemoryDataService.Staffs.AddRange(items.OrderBy(p => p.Name));
                }

                Staffs = InMemoryDataService.Staffs;
                OnPropertyChanged(nameof(Staffs));
                return true;
            }
            catch
            {
                // Any failure, including a missing authenticated user, is reported as false rather
                // than thrown.
                return false;
            }
        }

        public Staff GetStaff()
        {
            try
            {
                // Lookup order is the SaleItem's assigned staff Oid, else the logged-in user's
                // Oid. If a staff Oid is set but not in the list, the result is null and there is
                // no fallback to the user. An unloaded or empty list also gives null.
                if (Staffs?.Count > 0)
                {
                    if (SaleItem.Staff != null)
                    {
                        return Staffs.Where(p => p.Oid == SaleItem.Staff).FirstOrDefault();
                    }
                    else
                    {
                        if (AuthenticationService.AuthenticatedUser != null)
                        {
                            return Staffs.Where(p => p.Oid == AuthenticationService.AuthenticatedUser.Oid).FirstOrDefault();
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public async Task<bool> GetDiscounts()
        {
            try
            {
                if (InMemoryDataService.Discounts == null)
                {
                    // The "None" entry goes in first, so it stays ahead of the name-sorted server
                    // discounts. It uses AppHelper.DefaultGuid as its Oid, which GetDiscount looks
                    // for, and has every applicability flag set to true.
                    InMemoryDataService.Discounts = new List<Discount>();

                    var discount = new Discount()
                    {
                        Oid = AppHelper.DefaultGuid,
                        Name = AppResources.None,
                        Display = AppResources.None,
                        Voucher = true,
                        Product = true,
                        Service = true,
                        Package = true,
                        ClassCustomer = true
                    };
                    InMemoryDataService.Discounts.Add(discount);

                    var items = (await WebApiService.Client.GetDiscountsAsync(AuthenticationService.AuthenticatedUser.Company, false, true, false, null)).OrderBy(p => p.Name).ToList();
                    InMemoryDataService.Discounts.AddRange(items);
                }

                Discounts = InMemoryDataService.Discounts;
                OnPropertyChanged(nameof(Discounts));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public Discount GetDiscount()
        {
            try
            {
                // Returns the "None" entry as the default selection. If GetDiscounts has not set
                // Discounts, the exception is rethrown.
                return Discounts.Where(p => p.Oid == AppHelper.DefaultGuid).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> GetPets()
        {
            try
            {
                // Pets is reset here, and no service call is made without a Sale.Customer.
                if (Sale?.Customer == null)
                {
                    Pets = new();
                    OnPropertyChanged(nameof(Pets));
                    return true;
                }

                var items = await WebApiService.Client.GetPetsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, Sale.Customer, false, true);
                // A fresh list is built on every call, so pets from a previously selected customer
                // are not kept.
                Pets = new();
                Pets.AddRange(items.OrderBy(p => p.Name));
                OnPropertyChanged(nameof(Pets));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool GetSpecials()
        {
            try
            {
                // The list is rebuilt on each call from the current Item, with the zero-discount
                // "None" entry first so GetSpecial can return it as the default.
                Specials = new();
                var special = new Special()
                {
                    Oid = AppHelper.DefaultGuid,
                    Discount = 0,
                    Name = AppResources.None
                };
                Specials.Add(special);

                if (Item.SpecialItems?.Count > 0)
                {
                    Specials.AddRange(Item.SpecialItems.Select(p => p.SpecialNavigation));
                }
                OnPropertyChanged(nameof(Specials));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public Special GetSpecial()
        {
            try
            {
                return Specials.Where(p => p.Oid == AppHelper.DefaultGuid).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Update(SaleItem saleItem)
        {
            try
            {
                // The record is stamped with the current UTC time and Operation 1 before the PUT.
                // New uses Operation 0 for a POST.
                saleItem.RecordedOn = DateTime.UtcNow;
                saleItem.Operation = 1;

                await WebApiService.Client.PutSaleItemAsync(saleItem.Oid, saleItem);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(SaleItem saleItem)
        {
            try
            {
                saleItem.RecordedOn = DateTime.UtcNow;
                saleItem.Operation = 0;
                saleItem.IsActive = true;

                await WebApiService.Client.PostSaleItemAsync(saleItem);

                return true;
            }
            catch
            {
                // On failure, the Oid of this view model's SaleItem property is set to Guid.Empty.
                // The saleItem argument changes only when it is that same object. The exception
                // then propagates.
                if (SaleItem != null)
                {
                    SaleItem.Oid = Guid.Empty;
                }
                throw;
            }
        }
    }
}
