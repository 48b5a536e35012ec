/*
 * Backs the page that shows, creates, edits or deactivates one state record received through Shell
 * navigation, and supplies its country choices. ApplyQueryAttributes sets State and the title.
 * Update and New write through the web API and add an audit entry, while Delete only deactivates.
 * GetCountries loads countries for the app's culture from local JSON and must run before
 * GetCountry.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels
{
    public class StateDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<Country> Countries { get; set; }
        public State State { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query without a "State" key throws; a value of another type becomes
                // null and is replaced by a new State below.
                State = query["State"] as State;
            }

            State ??= new State();

            // An empty Oid marks an unsaved record, which gets the new-state title.
            if (State?.Oid != Guid.Empty)
            {
                Title = State?.Name;
            }
            else
            {
                Title = Resources.Strings.AppResources.NewState;
            }
            OnPropertyChanged(nameof(State));
        }
        public static async Task<bool> Update(State state)
        {
            try
            {
                state.RecordedOn = DateTime.UtcNow;
                state.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutStateAsync(state.Oid, state);
                await AuthenticationService.Audit(Resources.Strings.AppResources.State, (int)DorleVo.Data.Enums.AuditTypeEnum.Update, state.Oid);
                return true;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<bool> Delete(State state)
        {
            try
            {
                // Soft delete sent back as an inactive update; no audit entry is written for it.
                state.IsActive = false;
                state.RecordedOn = DateTime.UtcNow;
                state.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutStateAsync(state.Oid, state);
                return true;
            }
            catch
            {
                throw;
            }
        }
        public async Task<bool> New(State state)
        {
            try
            {
                state.RecordedOn = DateTime.UtcNow;
                // Inserts use the Document operation code and start active; the audit records the
                // Oid already on the object.
                state.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Document;
                state.IsActive = true;
                await WebApiService.Client.PostStateAsync(state);
                await AuthenticationService.Audit(Resources.Strings.AppResources.State, (int)DorleVo.Data.Enums.AuditTypeEnum.Insert, state.Oid);
                return true;
            }
            catch
            {
                // On failure the bound State's Oid is reset to empty so it counts as new again;
                // the exception still propagates.
                if (State != null)
                    State.Oid = Guid.Empty;
                throw;
            }
        }
        public List<Country> GetCountries()
        {
            try
            {
                // The loaded countries are copied into a new list, which is both stored and
                // returned.
                Countries = JsonFileService.LoadCountries(Resources.Strings.AppResources.CultureApp).Select(p => p).ToList();
                OnPropertyChanged(nameof(Countries));
                return Countries;
            }
            catch
            {
                throw;
            }
        }
        public Country GetCountry()
        {
            try
            {
                // Throws if Countries or State is null; returns null when no country's Oid equals
                // State.Country.
                return Countries.Where(p => p.Oid == State.Country).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
    }
}
