/*
 * Backs the page for viewing, editing or creating a single pet note; navigation passes both the
 * note and its pet. Update and Delete PUT the note. New POSTs it, then re-reads the owning pet and
 * sets its HasNote flag.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;



namespace Dorrimex.Maui.ViewModels
{
    public class PetNoteDetailViewModel : BaseViewModel, IQueryAttributable
    {
        #region Properties
        public Pet Pet { get; set; }
        public PetNote PetNote { get; set; }
        #endregion
        #region Methods
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query must contain both the "PetNote" and "Pet" keys, or the indexer
                // throws.
                PetNote = query["PetNote"] as PetNote;
                Pet = query["Pet"] as Pet;
            }

            if (PetNote == null)
                PetNote = new PetNote();

            if (Pet == null)
                Pet = new Pet();
            // The existing-note title is used only when both the pet and the note have been saved;
            // otherwise the page is titled as a new note.
            if (Pet?.Oid != Guid.Empty && PetNote?.Oid != Guid.Empty)
            {
                Title = Pet.Name + " - " + AppResources.Note;
            }
            else
            {
                Title = AppResources.NewNote;
            }

            OnPropertyChanged(nameof(Pet));
            OnPropertyChanged(nameof(PetNote));
        }

        public static async Task<bool> Update(PetNote PetNote)
        {
            try
            {
                PetNote.RecordedOn = DateTime.UtcNow;
                PetNote.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutPetNoteAsync(PetNote.Oid, PetNote);
                await AuthenticationService.Audit(AppResources.Note, (int)DBOperation.Modified, PetNote.Oid, $"");

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> New(PetNote PetNote)
        {
            try
            {
                PetNote.RecordedOn = DateTime.UtcNow;
                PetNote.Operation = (int)ObjectState.New;
                PetNote.IsActive = true;
                // The note is stored first. If the pet read or update below then fails, the catch
                // still resets the note's Oid although the note was already posted.
                await WebApiService.Client.PostPetNoteAsync(PetNote);

                //we set the pet with the HasNote -------
                Pet pet = await WebApiService.Client.GetPetAsync(PetNote.Pet);
                pet.HasNote = true;
                pet.RecordedOn = DateTime.UtcNow;
                pet.Operation = (int)ObjectState.Modified;

                await WebApiService.Client.PutPetAsync(pet.Oid, pet);
                await AuthenticationService.Audit(AppResources.Note, (int)DBOperation.Added, PetNote.Oid, $"");

                return true;
            }
            catch
            {
                if (PetNote != null)
                    PetNote.Oid = Guid.Empty;

                throw;
            }
        }

        /// <summary>
        /// Marks the note inactive and PUTs it back; the pet's HasNote flag is left unchanged.
        /// </summary>
        public static async Task<bool> Delete(PetNote petNote)
        {
            try
            {
                petNote.IsActive = false;
                petNote.RecordedOn = DateTime.UtcNow;
                petNote.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutPetNoteAsync(petNote.Oid, petNote);


                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
