/*
 * Lists the company's notes, latest date first. GetData fetches them with their images from the
 * web API and raises a change for Notes. The refresh command calls GetData and clears IsRefreshing
 * whatever the outcome. Delete is a soft delete: it marks the note inactive, sends it with a PUT
 * and leaves the loaded list as it is.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels;
public class NoteViewModel : BaseViewModel
{
    public List<Note> Notes { get; set; }

    public Command RefreshItemsCommand { get; set; }

    public NoteViewModel()
    {
        Title = Resources.Strings.AppResources.Notes;
        Notes = new List<NorroLor.Note>();

        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData()
    {
        try
        {
            ColorHelper.ResetColor();

            var _notes = await WebApiService.Client.GetNotesAsync(companyOid: AuthenticationService.AuthenticatedUser.Company, userOid: null,
                                                            includeRelations: false, includeNoteImages: true);
            
            // Sorted descending, so the note with the latest Date comes first.
            Notes = _notes.OrderByDescending(p => p.Date).ToList();
            
            OnPropertyChanged(nameof(Notes));

            return true;
        }
        catch
        {
            throw;
        }
    }
    public static async Task<bool> Delete(Note note)
    {
        try
        {
            note.IsActive = false;
            note.RecordedOn = DateTime.UtcNow;
            note.Operation = 1;

            await WebApiService.Client.PutNoteAsync(note.Oid, note);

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
            // Runs in finally, so the refreshing state ends even when loading throws.
            IsRefreshing = false;
        }
    }
}
