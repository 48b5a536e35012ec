/*
 * Backs the page that edits one cancellation reason. Shell navigation passes the record in through
 * ApplyQueryAttributes, and the page then calls New, Update or Delete. Each of these stamps
 * RecordedOn in UTC and an Operation code before sending the record to the web API. New and Update
 * also write an audit entry, while Delete deactivates the record with a PUT instead of removing
 * it.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Resources.Strings;
using System.Collections.Generic;

namespace Dorrimex.Maui.ViewModels
{
    public class CancellationReasonDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public CancellationReason CancellationReason { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A value of another type becomes null here and is then replaced by an empty
                // record below.
                CancellationReason = query["CancellationReason"] as CancellationReason;
            }

            CancellationReason ??= new CancellationReason();

            // Guid.Empty marks an unsaved record and gets the new-item title; any other Oid shows
            // the record's name as the title.
            if (CancellationReason?.Oid != Guid.Empty)
            {
                Title = CancellationReason?.Name;
            }
            else
            {
                Title = AppResources.NewCancellationReason;
            }

            OnPropertyChanged(nameof(CancellationReason));
        }

        public static async Task<bool> Update(CancellationReason cancellationReason)
        {
            try
            {
                cancellationReason.RecordedOn = DateTime.UtcNow;
                cancellationReason.Operation = 1;
                await WebApiService.Client.PutCancellationReasonAsync(cancellationReason.Oid, cancellationReason);

                await AuthenticationService.Audit(AppResources.CancellationReason, 2, cancellationReason.Oid,"");
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Delete(CancellationReason cancellationReason)
        {
            try
            {
                cancellationReason.IsActive = false;
                cancellationReason.RecordedOn = DateTime.UtcNow;
                cancellationReason.Operation = 1;
                await WebApiService.Client.PutCancellationReasonAsync(cancellationReason.Oid, cancellationReason);
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(CancellationReason cancellationReason)
        {
            try
            {
                cancellationReason.RecordedOn = DateTime.UtcNow;
                cancellationReason.Operation = 0;
                cancellationReason.IsActive = true;
                await WebApiService.Client.PostCancellationReasonAsync(cancellationReason);

                await AuthenticationService.Audit(AppResources.CancellationReason, 1, cancellationReason.Oid,"");
                return true;
            }
            catch
            {
                // On failure, the Oid of the record held by the view model (not the argument) is
                // set back to Guid.Empty, the marker ApplyQueryAttributes uses for a new record,
                // and the exception is then rethrown.
                if (CancellationReason != null)
                {
                    CancellationReason.Oid = Guid.Empty;
                }
                throw;
            }
        }
    }
}
