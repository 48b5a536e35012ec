/*
 * Backs the role list: GetData loads the company's roles from the web API, sorts them by name and
 * publishes them through Roles, and Delete marks one role inactive on the server. The refresh
 * command reruns GetData and clears IsRefreshing in a finally block, so the spinner stops even
 * when loading throws.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class RoleViewModel : BaseViewModel
{
    public List<Role> Roles { get; set; }
    public Command RefreshItemsCommand { get; set; }

    public RoleViewModel()
    {
        Title = AppResources.Roles;
        Roles = new List<Role>();
        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData()
    {
        try
        {
            ColorHelper.ResetColor();
            var data = await WebApiService.Client.GetRolesAsync(AuthenticationService.AuthenticatedUser.Company, false);
            var l = new List<Role>();
            l.AddRange(data.OrderBy(p => p.Name));
            // A fresh list is assigned and the change is raised by hand, because the auto-property
            // setter raises nothing for bindings.
            Roles = l;
            OnPropertyChanged(nameof(Roles));
            return true;
        }
        catch
        {
            throw;
        }
    }

    public static async Task<bool> Delete(Role role)
    {
        try
        {
            // Deleting only marks the role inactive and sends it with Operation 1.
            role.IsActive = false;
            role.RecordedOn = DateTime.UtcNow;
            role.Operation = 1;
            await WebApiService.Client.PutRoleAsync(role.Oid, role);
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
