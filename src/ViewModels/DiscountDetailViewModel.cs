/*
 * Backs a single-discount page that either edits a discount passed in through navigation or
 * creates a new one. ApplyQueryAttributes sets Discount and the page title. Update and Delete send
 * the record with PUT, while New sends it with POST and then writes an audit entry. Calculation
 * types come from a local JSON file, and GetCalculationTypes must run before GetCalculationType
 * can find the discount's type.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class DiscountDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<CalculationType> CalculationTypes { get; set; }
        public Discount Discount { get; set; }
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // If the dictionary is non-empty but has no "Discount" key, the indexer throws; a
                // value of another type becomes null through as and is replaced on the next line.
                Discount = query["Discount"] as Discount;
            }
            Discount ??= new Discount();
            // After the ??= above Discount is never null here, and an Oid of Guid.Empty marks a
            // discount that has not been saved yet.
            if (Discount?.Oid != Guid.Empty)
            {
                Title = Discount?.Name;
            }
            else
            {
                Title = AppResources.NewDiscount;
            }
            OnPropertyChanged(nameof(Discount));
        }
        public static async Task<bool> Update(Discount discount)
        {
            try
            {
                // Update stamps the UTC time and Operation 1 but leaves IsActive unchanged, unlike
                // Delete below.
                discount.RecordedOn = DateTime.UtcNow;
                discount.Operation = 1;
                await WebApiService.Client.PutDiscountAsync(discount.Oid, discount);
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Discount discount)
        {
            try
            {
                // Soft delete: the discount is kept and sent through PUT with IsActive false.
                discount.IsActive = false;
                discount.RecordedOn = DateTime.UtcNow;
                discount.Operation = 1;
                await WebApiService.Client.PutDiscountAsync(discount.Oid, discount);
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<bool> New(Discount discount)
        {
            try
            {
                discount.RecordedOn = DateTime.UtcNow;
                // New sends Operation 0 and IsActive true, while Update and Delete send Operation
                // 1.
                discount.Operation = 0;
                discount.IsActive = true;
                await WebApiService.Client.PostDiscountAsync(discount);
                // The audit entry is written only after the POST has returned without an
                // exception.
                await AuthenticationService.Audit(AppResources.Discount, 1, discount.Oid, "");
                return true;
            }
            catch (Exception ex)
            {
                // Resets the Oid of the bound Discount property, not of the argument unless both
                // are the same object, so the page goes back to treating it as unsaved before the
                // exception is rethrown.
                if (Discount != null)
                {
                    Discount.Oid = Guid.Empty;
                }
                throw;
            }
        }
        public bool GetCalculationTypes()
        {
            try
            {
                List<CalculationType> calculationTypes = [];
                // Keeps only entries for the app's current culture and drops Code 0, so that entry
                // is never offered as a choice.
                calculationTypes.AddRange(JsonFileService.LoadCalculationType(false).Where(p => p.Culture == AppResources.CultureApp && p.Code != 0).OrderBy(p => p.Name));
                CalculationTypes = calculationTypes;
                OnPropertyChanged(nameof(CalculationTypes));
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public CalculationType GetCalculationType()
        {
            try
            {
                // Returns null both when the list was never loaded and when it is empty.
                if (CalculationTypes?.Count > 0)
                {
                    // Matches the discount's DiscountType against the calculation type's Oid;
                    // FirstOrDefault yields null when no type matches.
                    return CalculationTypes.Where(p => p.Oid == Discount.DiscountType).FirstOrDefault();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
