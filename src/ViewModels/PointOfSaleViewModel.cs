/*
 * Backs the main point-of-sale screen. It holds the current Sale from navigation, the item
 * catalogue with a prefix search, the customer list, the sale's lines and the search-type options.
 * The catalogue and customers come from InMemoryDataService caches and are loaded from the web API
 * only when the cache is missing. AllItems keeps the full sorted catalogue, while Items is the
 * view that DoQuery filters. GetItems must run before DoQuery, and GetCustomers before
 * GetCustomer. Update and New persist the Sale and write audit entries with codes 2 and 1.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System.Linq;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleViewModel : BaseViewModel, IQueryAttributable
    {
        public List<SearchType> SearchTypes { get; set; }
        public List<Customer> Customers { get; set; }
        public ICollection<SaleItem> SaleItems { get; set; }
        public List<ItemDTO> Items { get; set; }
        public List<ItemDTO> AllItems { get; set; }
        public Sale Sale { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public PointOfSaleViewModel()
        {
            Title = AppResources.Sale;
            SaleItems = new List<SaleItem>();

            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                Sale = query["Sale"] as Sale;
            }

            if (Sale == null)
            {
                Sale = new();
            }

            OnPropertyChanged(nameof(Sale));
        }

        public async Task<bool> GetSaleItems()
        {
            try
            {
                ColorHelper.ResetColor();

                if (Sale != null)
                {
                    // Lines are loaded only for a saved sale, so a new Sale keeps the empty
                    // collection created in the constructor.
                    if (Sale?.Oid != null && Sale?.Oid != Guid.Empty)
                    {
                        var items = await WebApiService.Client.GetSaleItemsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, Sale.Oid, false, false, true);
                        this.SaleItems = items;
                    }
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> GetItems()
        {
            try
            {
                // The catalogue is refetched when the cache is null or empty. An empty server
                // result therefore triggers a new request on every call, whereas customers are
                // cached even when empty.
                if (InMemoryDataService.Items == null || InMemoryDataService.Items.Count == 0)
                {
                    var tempItems = await WebApiService.Client.GetItemsAsync(AuthenticationService.AuthenticatedUser.Company);
                    var items = new List<ItemDTO>(tempItems.Count);
                    items.AddRange(tempItems);
                    
                    InMemoryDataService.Items = items;
                }
                // Each call copies the cache into a new name-sorted list. AllItems is therefore
                // never the cache object, and Items starts as that same list.
                var newitems = new List<ItemDTO>();
                newitems.AddRange(InMemoryDataService.Items.OrderBy(p => p.Name));

                AllItems = newitems;
                Items = AllItems;
                OnPropertyChanged(nameof(Items));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool DoQuery(string value)
        {
            try
            {
                // Matching is a case-insensitive prefix test, under the current culture, on
                // Barcode or Name. For example, "ab" matches barcode "AB12" or name "Abbey", but
                // "bey" does not match "Abbey". A null field counts as no match. A null or empty
                // value restores the full list.
                if (!string.IsNullOrEmpty(value))
                {
                    Items = AllItems.Where(p => (p.Barcode?.StartsWith(value, StringComparison.CurrentCultureIgnoreCase) ?? false) ||
                    (p.Name?.StartsWith(value, StringComparison.CurrentCultureIgnoreCase) ?? false)).ToList();
                }
                else
                {
                    Items = AllItems;
                }

                OnPropertyChanged(nameof(Items));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task ExecuteRefreshItemsCommand()
        {
            try
            {
                // Refreshing reloads only the catalogue, not the sale's lines.
                await GetItems();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public async Task<bool> GetCustomers()
        {
            try
            {
                // The cache is filled only while it is null, so an empty result is cached and not
                // refetched.
                if (InMemoryDataService.Customers == null)
                {
                    var items = await WebApiService.Client.GetCustomersAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, false, false, false);

                    InMemoryDataService.Customers = new();
                    InMemoryDataService.Customers.AddRange(items.OrderBy(p => p.Name));
                }

                Customers = InMemoryDataService.Customers;
                OnPropertyChanged(nameof(Customers));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public Customer GetCustomer(Guid? oid = null)
        {
            try
            {
                // The guard checks the shared cache, while the lookup runs over Customers, which
                // GetCustomers points at that same list.
                if (InMemoryDataService.Customers?.Count > 0)
                {
                    // An explicit oid takes precedence. Without one, the current Sale's Customer
                    // is used, and no match gives null.
                    if (oid != null)
                    {
                        return Customers.Where(p => p.Oid == oid).FirstOrDefault();
                    }
                    else
                    {
                        return Customers.Where(p => p.Oid == Sale?.Customer).FirstOrDefault();
                    }

                }

                return null;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Update(Sale sale)
        {
            try
            {
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = 1;

                await WebApiService.Client.PutSaleAsync(sale.Oid, sale);

                await AuthenticationService.Audit(AppResources.Sale, 2, sale.Oid);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(Sale sale)
        {
            try
            {
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = 0;
                sale.IsActive = true;

                await WebApiService.Client.PostSaleAsync(sale);

                await AuthenticationService.Audit(AppResources.Sale, 1, sale.Oid);

                return true;
            }
            catch
            {
                // On failure, the Oid of the Sale property is set to Guid.Empty before rethrowing.
                // The sale argument changes only when it is that same object.
                if (Sale != null)
                {
                    Sale.Oid = Guid.Empty;
                }
                throw;
            }
        }

        public List<SearchType> GetSearchTypes()
        {
            try
            {
                var items = new List<SearchType>();
                // Search types come from a local JSON file, filtered to the app's culture and
                // ordered by Oid.
                items.AddRange(JsonFileService.LoadSearchType().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Oid));
                
                SearchTypes = items;
                OnPropertyChanged(nameof(SearchTypes));

                return SearchTypes;
            }
            catch
            {
                // Any failure returns null and leaves SearchTypes unchanged.
                return null;
            }
        }

        public SearchType GetSearchType()
        {
            try
            {
                // The default is the entry with Code 0, and if several match, the alphabetically
                // first. The result is null when there is none or when SearchTypes has not been
                // loaded.
                return SearchTypes.Where(p => p.Code == 0).OrderBy(p => p.Name).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
