/*
 * Edits one role and its permissions. Shell navigation hands over the role through
 * ApplyQueryAttributes. LoadPermissions then fetches the role's stored permissions and fills
 * Permissions with them, adding a full-access entry for each flagged entity that has none.
 * UpdatePermissions writes the edited list back, posting new records and updating matched ones.
 * Update, New and Delete save the role itself. LoadPermissions and UpdatePermissions read
 * Role.Oid, so ApplyQueryAttributes has to run before them.
 */
using NorroLor;
using Microsoft.Extensions.Logging;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class RoleDetailViewModel : BaseViewModel, IQueryAttributable
{
    /// <summary>
    /// Permissions stored on the server for this role. UpdatePermissions matches edited entries
    /// against this list by entity to choose between POST and PUT.
    /// </summary>
    public List<Permission> CompanyPermissions { get; set; }
    /// <summary>
    /// Raw result of the last permission fetch. LoadPermissions checks it to find flagged entities
    /// with no stored permission.
    /// </summary>
    public ICollection<Permission> AllPermissions { get; set; }
    /// <summary>
    /// The list the page edits: stored entries plus generated ones, sorted by Detail after each
    /// load.
    /// </summary>
    public IList<Permission> Permissions { get; set; }
    public Role Role { get; set; }
    public Command RefreshPermissionsCommand { get; set; }

    public RoleDetailViewModel()
    {
        RefreshPermissionsCommand = new Command(async () => await ExecuteRefreshPermissionsCommand());
    }

    /// <summary>
    /// A non-empty query has to contain the key Role, or the indexer throws. A missing query, or a
    /// value that is not a Role, leaves a new empty role in place.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null && query.Any())
        {
            Role = query[nameof(Role)] as Role;
        }

        Role ??= new Role();

        // An Oid of Guid.Empty marks a role that is not saved yet, so the title shows the new-role
        // text instead of a name.
        if (Role?.Oid != null && Role?.Oid != Guid.Empty)
        {
            Title = Role?.Name;
        }
        else
        {
            Title = AppResources.NewRole;
        }
       
        OnPropertyChanged(nameof(Role));
    }

    /// <summary>
    /// Saves an existing role with Operation 1, then writes an audit entry with action code 2. The
    /// audit runs only after the PUT succeeds, and errors from either call reach the caller.
    /// </summary>
    public static async Task<bool> Update(Role role)
    {
        try
        {
            role.RecordedOn = DateTime.UtcNow;
            role.Operation = 1;
            await WebApiService.Client.PutRoleAsync(role.Oid, role);
            await AuthenticationService.Audit(AppResources.Role, 2, role.Oid, "");
            return true;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Posts the role as active with Operation 0, then audits it with action code 1. On failure,
    /// the view model's Role property, not the argument, gets its Oid reset to Guid.Empty so the
    /// page stays in new-role mode. The exception is then rethrown.
    /// </summary>
    public async Task<bool> New(Role role)
    {
        try
        {
            role.RecordedOn = DateTime.UtcNow;
            role.Operation = 0;
            role.IsActive = true;
            await WebApiService.Client.PostRoleAsync(role);
            await AuthenticationService.Audit(AppResources.Role, 1, role.Oid, "");
            return true;
        }
        catch
        {
            if (Role != null)
            {
                Role.Oid = Guid.Empty;
            }
            throw;
        }
    }
    public async Task<IList<Permission>> GetPermissions()
    {
        try
        {
            ColorHelper.ResetColor();
            // For an unsaved role nothing is requested. Both caches become one empty list, and the
            // caller gets a separate empty list.
            if (Role != null && Role?.Oid != null && Role?.Oid != Guid.Empty)
            {
                var data = await WebApiService.Client.GetPermissionsAsync(AuthenticationService.AuthenticatedUser.Company, Role.Oid, null, true, true);
                AllPermissions = data;

                data = AllPermissions;
                var list = new List<Permission>(data.Count);
                list.AddRange(data);
                CompanyPermissions = list;
                // The returned list is CompanyPermissions itself. Entries that LoadPermissions
                // adds to Permissions therefore also land in CompanyPermissions until Permissions
                // is re-sorted into a new list.
                return CompanyPermissions;
            }
            else
            {
                AllPermissions = CompanyPermissions = new List<Permission>();
                return new List<Permission>();
            }
            
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// Builds the editable list: stored permissions plus a full-access entry for each Dorrimex
    /// entity the role has none for. Returns false instead of throwing.
    /// </summary>
    public async Task<bool> LoadPermissions()
    {
        try
        {
            Permissions = await GetPermissions();
            var entities = JsonFileService.LoadEntity(false, true).Where(p => p.IsDorrimex == true);
            foreach (var item in entities)
            {
                // Coverage is checked against AllPermissions, the fetched list, so entries added
                // in this loop don't change later checks. For an unsaved role AllPermissions is
                // empty, so every flagged entity gets an entry.
                if (AllPermissions.Where(e => e.Entity == item.Oid) != null &&
                         !AllPermissions.Where(e => e.Entity == item.Oid).Any())
                {
                    // Generated entries set no Oid. They carry the role's Oid and the user's
                    // company, and they grant every right.
                    var p = new Permission
                    {
                        Role = Role.Oid,
                        Company = AuthenticationService.AuthenticatedUser.Company,
                        Entity = item.Oid,
                        EntityNavigation = item,
                        Delete = true,
                        Update = true,
                        Create = true,
                        View = true,
                        Export = true,
                        IsActive = true
                    };
                    Permissions.Add(p);
                }
            }

            // Detail is both the display label and the sort key. It is the localized entity name,
            // or the raw name when localization gives an empty result. Entries without a loaded
            // navigation take the matching flagged entity's name, and keep their old Detail if
            // none matches.
            foreach (var item in Permissions)
            {
                if (item.EntityNavigation != null)
                {
                    item.Detail = AppHelper.GetLocalized(item.EntityNavigation.Name);
                    if (String.IsNullOrEmpty(item.Detail))
                    {
                        item.Detail = item.EntityNavigation.Name;
                    }
                }
                else
                {
                    var e = entities.Where(e => e.Oid == item.Entity).FirstOrDefault();
                    if (e != null)
                    {
                        item.Detail = e.Name;
                    }
                }
            }
            // Sorting builds a new list, so from here on Permissions is a different object from
            // CompanyPermissions.
            Permissions = Permissions.OrderBy(p => p.Detail).ToList();
            OnPropertyChanged(nameof(Permissions));
            return true;
        }
        catch
        {
            // Any failure, including one from the fetch, is reported as false instead of thrown.
            // Permissions may then hold a partly built list.
            return false;
        }
    }

    /// <summary>
    /// Refresh handler: it ignores LoadPermissions' false result and always clears IsRefreshing.
    /// </summary>
    public async Task ExecuteRefreshPermissionsCommand()
    {
        try
        {
            await LoadPermissions();
        }
        finally
        {
            IsRefreshing = false;
        }
    }
    /// <summary>
    /// Each edited entry is matched to the first CompanyPermissions entry with the same Entity.
    /// Nothing is sent when CompanyPermissions is null. A failure stops the loop and returns false,
    /// and writes already made stay on the server.
    /// </summary>
    public async Task<bool> UpdatePermissions()
    {
        try
        {
            if (CompanyPermissions != null)
            {
                foreach (var permission in Permissions)
                {
                    var companyPermission = CompanyPermissions.Where(p => p.Entity == permission.Entity).FirstOrDefault();
                    // An entry is sent when it lacks View or has a match. Example: for an unsaved
                    // role CompanyPermissions is empty, so only entries with View false are
                    // posted, and viewable ones are skipped.
                    if (!permission.View || companyPermission != null)
                    {
                        // With no match, or a match whose Oid is Guid.Empty, a new record is
                        // posted with a fresh Oid and the edited rights.
                        if (companyPermission == null || companyPermission.Oid == Guid.Empty)
                        {
                            var p = new Permission()
                            {
                                Oid = Guid.NewGuid(),
                                Role = Role.Oid,
                                Company = AuthenticationService.AuthenticatedUser.Company,
                                Entity = permission.Entity,
                                Delete = permission.Delete,
                                Update = permission.Update,
                                Create = permission.Create,
                                View = permission.View,
                                IsActive = true,
                                Export = permission.Export,
                                RecordedOn = DateTime.UtcNow,
                                Operation = 0
                            };
                            await WebApiService.Client.PostPermissionAsync(p);
                        }
                        else
                        {
                            // The match itself is overwritten before the PUT, so the cached entry
                            // now reflects what was sent.
                            companyPermission.Delete = permission.Delete;
                            companyPermission.Update = permission.Update;
                            companyPermission.Create = permission.Create;
                            companyPermission.View = permission.View;
                            companyPermission.Export = permission.Export;
                            companyPermission.RecordedOn = DateTime.UtcNow;
                            companyPermission.Operation = 1;
                            companyPermission.IsActive = true;
                            await WebApiService.Client.PutPermissionAsync(companyPermission.Oid, companyPermission);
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
    /// Soft delete: the role is marked inactive and PUT with Operation 1. Unlike Update, no audit
    /// entry is written.
    /// </summary>
    public static async Task<bool> Delete(Role role)
    {
        try
        {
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
}
