/*
 * Edits a single service received through Shell navigation and saves it through the web API.
 * Update PUTs and audits the changes, New posts and audits a new record, and Delete marks the
 * service inactive and then clears the InMemoryDataService service cache.
 */
using NorroLor;
using Microsoft.Extensions.Logging;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class ServiceDetailViewModel : BaseViewModel, IQueryAttributable
{
    public Service Service { get; set; }
    public ServiceDetailViewModel()
    {
    }

    /// <summary>
    /// Missing query data leaves a blank new service titled with the new-service text. A non-empty
    /// query has to contain the key Service, or the indexer throws.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null && query.Any())
        {
            Service = query[nameof(Service)] as Service;
        }

        Service ??= new Service();

        if (Service?.Oid != null && Service?.Oid != Guid.Empty)
        {
            Title = Service?.Name;
        }
        else
        {
            Title = AppResources.NewService;
        }

        OnPropertyChanged(nameof(Service));
    }
    public static async Task<bool> Update(Service service)
    {
        try
        {
            service.RecordedOn = DateTime.UtcNow;
            service.Operation = 1;
            await WebApiService.Client.PutServiceAsync(service.Oid, service);
            await AuthenticationService.Audit(AppResources.Service, 2, service.Oid, "");
            return true;
        }
        catch
        {
            throw;
        }
    }

    public static async Task<bool> Delete(Service service)
    {
        try
        {
            service.IsActive = false;
            service.RecordedOn = DateTime.UtcNow;
            service.Operation = 1;
            await WebApiService.Client.PutServiceAsync(service.Oid, service);
            // The cached service list is set to null only after the PUT succeeds. Unlike Update,
            // no audit entry is written.
            InMemoryDataService.Services = null;
            return true;
        }
        catch
        {
            throw;
        }
    }

    public async Task<bool> New(Service service)
    {
        try
        {
            service.RecordedOn = DateTime.UtcNow;
            service.Operation = 0;
            service.IsActive = true;
            await WebApiService.Client.PostServiceAsync(service);
            await AuthenticationService.Audit(AppResources.Service, 1, service.Oid, "");
            return true;
        }
        catch
        {
            // Only the view model's Service, not the argument, has its Oid reset to Guid.Empty,
            // which keeps the page in new-service mode before the exception is rethrown.
            if (Service != null)
            {
                Service.Oid = Guid.Empty;
            }
            throw;
        }
    }
}
