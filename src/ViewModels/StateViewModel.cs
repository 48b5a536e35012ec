/*
 * Lists the company's states for a pull-to-refresh page and offers a soft delete.
 * RefreshItemsCommand reloads the list through GetData.
 */
using NorroLor;
using Microsoft.Maui;

namespace Dorrimex.Maui.ViewModels
{
    public class StateViewModel : BaseViewModel
    {
        public StateViewModel()
        {
            Title = Resources.Strings.AppResources.States;
            States = new List<State>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        public List<State> States { get; set; }
        public Command RefreshItemsCommand { get; set; }
        public async Task<bool> GetData()
        {
            try
            {
                Helpers.ColorHelper.ResetColor();
                ICollection<State> query = await WebApiService.Client.GetStatesAsync(AuthenticationService.AuthenticatedUser.Company, false, true);
                var list = new List<State>();
                // Results are sorted by name into a new list that replaces States; the
                // notification is what updates bindings.
                list.AddRange(query.OrderBy(x => x.Name));
                States = list;
                OnPropertyChanged(nameof(States));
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
                // Soft delete: the state is sent back inactive as an update rather than removed.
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
        public async Task ExecuteRefreshItemsCommand()
        {
            try
            {
                await GetData();

            }
            finally
            {
                // Runs even when GetData throws, so the refresh indicator stops while the
                // exception still propagates.
                IsRefreshing = false;
            }
        }
    }
}
