/*
 * Backs the page that shows, creates, edits or deactivates one supplier received through Shell
 * navigation, and supplies its city choices. ApplyQueryAttributes sets Supplier and the title.
 * Update and New write through the web API and add an audit entry, while Delete only deactivates.
 * GetCities loads the company's cities from the API and must run before GetCity can find a match.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels
{
    public class SupplierDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<City> Cities { get; set; }
        public Supplier Supplier { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query without a "Supplier" key throws; a value of another type
                // becomes null and is replaced by a new Supplier below.
                Supplier = query["Supplier"] as Supplier;
            }

            Supplier ??= new Supplier();

            // An empty Oid marks an unsaved record, which gets the new-supplier title instead of a
            // name.
            if (Supplier?.Oid != Guid.Empty)
            {
                Title = Supplier?.Name;
            }
            else
            {
                Title = Resources.Strings.AppResources.NewSupplier;
            }
            OnPropertyChanged(nameof(Supplier));
        }
        public static async Task<bool> Update(Supplier supplier)
        {
            try
            {
                // Errors from the PUT or the audit call propagate unchanged, so true is the only
                // value returned.
                supplier.RecordedOn = DateTime.UtcNow;
                supplier.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutSupplierAsync(supplier.Oid, supplier);
                await AuthenticationService.Audit(Resources.Strings.AppResources.Supplier, (int)DorleVo.Data.Enums.AuditTypeEnum.Update, supplier.Oid);
                return true;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Supplier supplier)
        {
            try
            {
                // Soft delete sent back as an inactive update; no audit entry is written for it.
                supplier.IsActive = false;
                supplier.RecordedOn = DateTime.UtcNow;
                supplier.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutSupplierAsync(supplier.Oid, supplier);
                return true;
            }
            catch
            {
                throw;
            }
        }
        public async Task<bool> New(Supplier supplier)
        {
            try
            {
                supplier.RecordedOn = DateTime.UtcNow;
                // Inserts use the Document operation code and start active; the audit records the
                // Oid already on the object, as the Post result is not read.
                supplier.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Document;
                supplier.IsActive = true;
                await WebApiService.Client.PostSupplierAsync(supplier);
                await AuthenticationService.Audit(Resources.Strings.AppResources.Supplier, (int)DorleVo.Data.Enums.AuditTypeEnum.Insert, supplier.Oid);
                return true;
            }
            catch
            {
                // On failure the bound Supplier's Oid is reset to empty so it counts as new again;
                // the exception still propagates.
                if (Supplier != null)
                    Supplier.Oid = Guid.Empty;
                throw;
            }
        }
        public async Task<bool> GetCities()
        {
            try
            {
                ICollection<City> query = await WebApiService.Client.GetCitiesAsync(AuthenticationService.AuthenticatedUser.Company, null, false, true);
                var list = new List<City>();
                // Cities are sorted by name and replace any earlier list.
                list.AddRange(query.OrderBy(x => x.Name));
                Cities = list;
                OnPropertyChanged(nameof(Cities));
                return true;
            }
            catch
            {
                throw;
            }
        }
        public City GetCity()
        {
            try
            {
                // Returns null when Cities was never loaded or is empty, or when no city's Oid
                // equals Supplier.City.
                if (Cities?.Count() > 0)
                {
                    return Cities.Where(p => p.Oid == Supplier.City).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                throw;
            }
        }
    }
}
