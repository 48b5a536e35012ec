/*
 * Backs the service list: GetData loads the company's services, sorts them by name and publishes
 * them through Services with an explicit change notification. Delete marks one service inactive
 * and then clears the InMemoryDataService service cache. The refresh command wraps GetData so
 * IsRefreshing is reset even on failure.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class ServiceViewModel : BaseViewModel
{
    public List<Service> Services { get; set; }
    public Command RefreshItemsCommand { get; set; }

    public ServiceViewModel()
    {
        Title = AppResources.Services;
        Services = new List<Service>();
        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData()
    {
        try
        {
            ColorHelper.ResetColor();
            var data = await WebApiService.Client.GetServicesAsync(AuthenticationService.AuthenticatedUser.Company, null, null, false, false, false, true);
            var l = new List<Service>();
            l.AddRange(data.OrderBy(p => p.Name));
            // A new list replaces the old one, because the auto-property setter raises no
            // notification of its own.
            Services = l;
            OnPropertyChanged(nameof(Services));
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
            // The cache is cleared only after the PUT succeeds. If the call throws, the cached
            // list stays as it was.
            InMemoryDataService.Services = null;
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
            await GetData();
        }
        finally
        {
            IsRefreshing = false;
        }
    }
}
