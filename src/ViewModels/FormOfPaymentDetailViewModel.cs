/*
 * Backs the view that edits one form of payment. ApplyQueryAttributes takes the object passed
 * under the key FormOfPayment, or creates an empty one, and sets the title from it. New posts the
 * item as active and writes an audit entry, and Update puts it and audits. Delete only marks it
 * inactive and puts it, with no audit. GetFormOfPaymentTypes loads the types for the app's culture
 * from the JSON file service. GetFormOfPaymentType then looks up the current item's type in that
 * list, so the list and FormOfPayment must both be set first.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels;
public class FormOfPaymentDetailViewModel : BaseViewModel, IQueryAttributable
{
    public List<FormOfPaymentType> FormOfPaymentTypes { get; set; }
    public FormOfPayment FormOfPayment { get; set; }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null && query.Any())
        {
            // A non-empty dictionary must contain the key FormOfPayment, or the indexer throws. A
            // value of another type becomes null and is replaced by a new object below.
            FormOfPayment = query["FormOfPayment"] as FormOfPayment;
        }

        if (FormOfPayment == null) FormOfPayment = new FormOfPayment();

        // An Oid of Guid.Empty marks an unsaved item, so it gets the new-item title instead of its
        // name.
        if (FormOfPayment?.Oid != null && FormOfPayment?.Oid != Guid.Empty)
        {
            Title = FormOfPayment?.Name;
        }
        else
        {
            Title = Resources.Strings.AppResources.NewFormOfPayment;
        }

        OnPropertyChanged(nameof(FormOfPayment));
    }

    public static async Task<bool> Update(FormOfPayment formOfPayment)
    {
        try
        {
            formOfPayment.RecordedOn = DateTime.UtcNow;
            formOfPayment.Operation = 1;

            await WebApiService.Client.PutFormOfPaymentAsync(formOfPayment.Oid, formOfPayment);

            await AuthenticationService.Audit(Resources.Strings.AppResources.FormOfPayment, 2, formOfPayment.Oid);

            return true;
        }
        catch
        {
            throw;
        }
    }
    public static async Task<bool> Delete(FormOfPayment formOfPayment)
    {
        try
        {
            formOfPayment.IsActive = false;
            formOfPayment.RecordedOn = DateTime.UtcNow;
            formOfPayment.Operation = 1;

            await WebApiService.Client.PutFormOfPaymentAsync(formOfPayment.Oid, formOfPayment);

            return true;
        }
        catch
        {
            throw;
        }
    }
    public async Task<bool> New(FormOfPayment formOfPayment)
    {
        try
        {
            formOfPayment.RecordedOn = DateTime.UtcNow;
            formOfPayment.Operation = 0;
            formOfPayment.IsActive = true;

            await WebApiService.Client.PostFormOfPaymentAsync(formOfPayment);

            await AuthenticationService.Audit(Resources.Strings.AppResources.FormOfPayment, 1, formOfPayment.Oid);

            return true;
        }
        catch
        {
            // On failure the bound FormOfPayment gets its Oid reset to Guid.Empty before the
            // exception is rethrown. That makes it count as unsaved again under the title rule
            // above.
            if (FormOfPayment != null) FormOfPayment.Oid = Guid.Empty;

            throw;
        }
    }

    public bool GetFormOfPaymentTypes()
    {
        try
        {
            // Passes false to the loader, while the expense and message status loaders in this set
            // pass true.
            FormOfPaymentTypes = JsonFileService.LoadFormOfPaymentType(false).Where(p => p.Culture == Resources.Strings.AppResources.CultureApp).OrderBy(p => p.Name).ToList();

            OnPropertyChanged(nameof(FormOfPaymentTypes));

            return true;
        }
        catch
        {
            return false;
        }
    }

    public FormOfPaymentType GetFormOfPaymentType()
    {
        try
        {
            // Returns null when no type's Oid matches. It throws if FormOfPaymentTypes has not
            // been loaded yet.
            return FormOfPaymentTypes.Where(p => p.Oid == FormOfPayment.FormOfPaymentType).FirstOrDefault();

        }
        catch
        {
            throw;
        }
    }
}
