/*
 * Backs the view that edits one note. ApplyQueryAttributes takes the Note passed under that key,
 * or creates a new one, and picks the title by whether its Oid is set. New posts the note as
 * active and audits it, and Update puts it and audits. Delete sets IsActive to false and puts it,
 * with no audit.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels;
public class NoteDetailViewModel : BaseViewModel, IQueryAttributable
{
    public Note Note { get; set; }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null && query.Any())
        {
            // A non-empty dictionary without the key Note makes the indexer throw.
            Note = query["Note"] as Note;
        }

        if (Note == null) Note = new Note();

        // An Oid of Guid.Empty means the note has not been saved, so the new-item title is used.
        if (Note?.Oid != null && Note?.Oid != Guid.Empty)
        {
            Title = Resources.Strings.AppResources.NoteUpdate;
        }
        else
        {
            Title = Resources.Strings.AppResources.NewExpense;
        }

        OnPropertyChanged(nameof(Note));
    }

    public static async Task<bool> Update(Note note)
    {
        try
        {
            note.RecordedOn = DateTime.UtcNow;
            note.Operation = 1;

            await WebApiService.Client.PutNoteAsync(note.Oid, note);

            await AuthenticationService.Audit(Resources.Strings.AppResources.Note, 2, note.Oid);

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
            // The note is sent back flagged inactive, and no delete request is made.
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
    public async Task<bool> New(Note note)
    {
        try
        {
            note.RecordedOn = DateTime.UtcNow;
            note.Operation = 0;
            note.IsActive = true;

            await WebApiService.Client.PostNoteAsync(note);

            await AuthenticationService.Audit(Resources.Strings.AppResources.Note, 1, note.Oid);

            return true;
        }
        catch
        {
            // Resets the bound Note's Oid to Guid.Empty before rethrowing, so it again counts as
            // new.
            if (Note != null) Note.Oid = Guid.Empty;

            throw;
        }
    }
}
