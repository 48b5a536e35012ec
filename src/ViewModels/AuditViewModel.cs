/*
 * Loads the company's audit records for a date range into AllAudits and exposes a filtered view in
 * Audits, narrowed by an entity picked from the list that GetEntity builds. GetData must run
 * before DoQuery, because DoQuery filters AllAudits. The refresh command reloads from the first of
 * the current month to the end of today, and it goes through the base RefreshCommand, so a failed
 * reload keeps the old list.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Dorrimex.Maui.ViewModels
{
    public class AuditViewModel : BaseViewModel
    {
        /// <summary>
        /// This is the filtered list bound by the page; each query replaces it rather than changing
        /// it, then raises a change notification.
        /// </summary>
        public List<Audit> Audits { get; set; }

        /// <summary>
        /// Holds the unfiltered result of the last GetData, and every DoQuery starts from it.
        /// </summary>
        public List<Audit> AllAudits { get; set; }


        public List<Entity> Entities { get; set; }

        public Command RefreshItemsCommand { get; set; }

        public AuditViewModel()
        {
            Title = AppResources.Audit;
            Audits = [];
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }     

        /// <summary>
        /// Puts an "All" entity with Oid -1 before the entities flagged IsDorrimex, then swaps each
        /// name for its resource string when the resources have one.
        /// </summary>
        public bool GetEntity()
        {
            try
            {
                // The culture stays null except on iOS and Android, and a null culture makes
                // ResourceManager use the current UI culture.
                CultureInfo ci = null;
                const string ResourceId = "Dorrimex.Maui.Resources.Strings.AppResources";
                var temp = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));

                Entity entityAll = new Entity
                {
                    Oid = -1,
                    IsActive = true,
                    IsDorrimex = true,
                    Name = AppResources.All
                };

                // Entities are sorted by their raw names before translation, so the order shown
                // can differ from the alphabetical order of the translated text.
                List<Entity> lstEntity = [.. JsonFileService.LoadEntity(true, false).Where(p => p.IsDorrimex == true).OrderBy(p => p.Name)];

                List<Entity> LstEntities = [entityAll, .. lstEntity];

                Entities = LstEntities;

                if (DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android)
                {
                    ci = Localize.GetCurrentCultureInfo();
                }

                foreach (Entity entity in Entities)
                {
                    string resourceValue = temp.Value.GetString(entity.Name, ci);
                    if (!string.IsNullOrEmpty(resourceValue))
                    {
                        entity.Name = resourceValue;
                    }
                }
                OnPropertyChanged(nameof(Entities));
                return true;
            }
            catch
            {
                // Any failure while loading or translating returns false to the caller instead of
                // throwing.
                return false;
            }
        }

        public async Task<bool> GetData(DateTime start, DateTime end)
        {
            try
            {
                ColorHelper.ResetColor();
                ICollection<Audit> audits = await WebApiService.Client.GetAuditsAsync(
                    AuthenticationService.AuthenticatedUser.Company, start, end, false);
                List<Audit> _Lst = [];
                // Audits are ordered with the oldest first.
                _Lst.AddRange([.. audits.OrderBy(p => p.Date)]);
                AllAudits = _Lst;
                Audits = AllAudits;
                OnPropertyChanged(nameof(Audits));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool DoQuery(Entity entity)
        {
            try
            {
                // Oid -1 is the All entry from GetEntity and shows every audit; any other entity
                // keeps only the audits whose Entity text equals its Name.
                if (entity?.Oid != -1)
                {
                    Audits = [.. AllAudits.Where(p => p.Entity == entity.Name)];
                }
                else
                {
                    Audits = AllAudits;
                }
                OnPropertyChanged(nameof(Audits));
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
                // On the 15th of a month this gives a range from the 1st at 00:00:00 to the 15th
                // at 23:59:59, local time.
                DateTime start = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                DateTime end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                await GetData(start, end);
            }
            finally
            {
                IsRefreshing = false;
            }
        }


    }
}
