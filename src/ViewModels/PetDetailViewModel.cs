/*
 * Backs the pet detail page, where navigation passes an existing Pet or nothing for a new one.
 * Lookup lists come from local JSON files and from a customer list cached in InMemoryDataService,
 * and the single-item selectors map the pet's stored values onto entries of those lists. The order
 * of calls matters: ApplyQueryAttributes must run before anything that reads Pet, and GetGenders,
 * GetBreeds, GetColors, GetPetTypes and GetCustomers must run before their selectors. Notes are
 * fetched per pet from the web API and can be reloaded through RefreshNotesCommand, while saves
 * and deletions PUT or POST the record with RecordedOn and Operation stamped.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Models;
using Color = Dorrimex.Maui.Models.Color;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels
{
    public class PetDetailViewModel : BaseViewModel, IQueryAttributable
    {
        #region Properties
        public List<Gender> Genders { get; set; }
        public List<PetType> PetTypes { get; set; }


        public Pet Pet { get; set; }
        public List<Customer> Customers { get; set; }
        public List<Color> Colors { get; set; }
        public List<Breed> Breeds { get; set; }
        public List<PetNote> PetNotes { get; set; }
        public Command RefreshNotesCommand { get; set; }
        #endregion

        #region Constructor
        public PetDetailViewModel()
        {
            // Set Initial Values
            Breeds = [];
            // Breeds, Colors and Customers start empty so bindings and selectors have a list
            // before loading; Genders and PetTypes stay null until their loaders run.
            Colors = [];
            Customers = [];

            // Command Initialization
            RefreshNotesCommand = RefreshCommand(ExecuteRefreshNotesCommand);
        }
        #endregion

        #region Methods
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {

            if (query != null && query.Any())
            {
                // A non-empty query must carry the "Pet" key, or the indexer throws
                // KeyNotFoundException.
                Pet = query["Pet"] as Pet;
            }
            if (Pet == null)
                Pet = new Pet();

            // Guid.Empty marks a pet not yet saved, which gets the new-pet title; a saved pet
            // shows its name.
            if (Pet?.Oid != Guid.Empty)
            {
                Title = Pet?.Name;
            }
            else
            {
                Title = AppResources.NewPet;
            }

            OnPropertyChanged(nameof(Pet));
        }

        /// <summary>
        /// Static and stateless: it stamps the passed pet in place, PUTs it and audits only after
        /// the PUT succeeds, returning true or throwing.
        /// </summary>
        public static async Task<bool> Update(Pet pet)
        {
            try
            {
                pet.RecordedOn = DateTime.UtcNow;
                pet.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutPetAsync(pet.Oid, pet);
                await AuthenticationService.Audit(AppResources.Pet, (int)DBOperation.Modified, pet.Oid, $"");

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Soft delete: the pet is only marked inactive and PUT back. Unlike Update and New, no
        /// audit entry is written.
        /// </summary>
        public static async Task<bool> Delete(Pet pet)
        {
            try
            {
                pet.IsActive = false;
                pet.RecordedOn = DateTime.UtcNow;
                pet.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutPetAsync(pet.Oid, pet);


                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(Pet pet)
        {
            try
            {
                pet.RecordedOn = DateTime.UtcNow;
                pet.Operation = (int)ObjectState.New;
                pet.IsActive = true;
                await WebApiService.Client.PostPetAsync(pet);
                await AuthenticationService.Audit(AppResources.Pet, (int)DBOperation.Added, pet.Oid, $"");

                return true;
            }
            catch
            {
                // Resets Oid on the view model's Pet property, not on the argument, before
                // rethrowing.
                if (Pet != null)
                    Pet.Oid = Guid.Empty;

                throw;
            }
        }

        public async Task<bool> GetCustomers()
        {
            try
            {
                // Only the first call reaches the server: it loads the company's customers, sorts
                // them by Name and caches them. Later calls reuse the cache without a request.
                if (InMemoryDataService.Customers == null)
                {
                    ICollection<Customer> data = await WebApiService.Client.GetCustomersAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, false, false, false); List<Customer> list = new();

                    list.AddRange([.. data.OrderBy(p => p.Name)]);
                    InMemoryDataService.Customers = list;

                }

                // Customers refers to the same list object as the cache, so changing one changes
                // the other.
                Customers = InMemoryDataService.Customers;
                OnPropertyChanged(nameof(Customers));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool GetColors()
        {
            try
            {
                // Each call builds a new list sorted by Name and replaces the previous one.
                List<Color> list = new();
                list.AddRange([.. JsonFileService.LoadColor().OrderBy(p => p.Name)]);

                Colors = list;

                OnPropertyChanged(nameof(Colors));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool GetBreeds()
        {
            try
            {
                List<Breed> list = new();
                list.AddRange([.. JsonFileService.LoadBreed().OrderBy(p => p.Name)]);

                Breeds = list;

                OnPropertyChanged(nameof(Breeds));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public Customer GetCustomer()
        {
            try
            {
                // Needs GetCustomers to have filled the cache. Matches the customer whose Oid
                // equals Pet.Customer and returns null when the cache is empty or nothing matches.
                if (InMemoryDataService.Customers.Count > 0)
                {
                    return InMemoryDataService.Customers.Where(p => p.Oid == Pet?.Customer).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool GetGenders()
        {
            try
            {
                List<Gender> list = new();
                // Only genders for the app culture are kept, sorted by Name.
                list.AddRange([.. JsonFileService.LoadGender().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name)]);

                Genders = list;

                OnPropertyChanged(nameof(Genders));

                return true;
            }
            catch (Exception)
            {

                throw;
            }
        }


        public Gender GetGender()
        {
            try
            {
                // Needs GetGenders first and matches by Oid; it returns null when no gender
                // matches.
                return Genders.Where(p => p.Oid == Pet?.Gender).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }


        public Breed GetBreed()
        {
            try
            {
                // Breeds and colours are matched by Name, not by Oid, because the pet stores them
                // as names.
                return Breeds.Where(p => p.Name == Pet?.Breed).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }


        public Color GetColor()
        {
            try
            {
                return Colors.Where(p => p.Name == Pet?.Color).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public bool GetPetTypes()
        {
            try
            {


                List<PetType> list = new();
                // Pet types are kept for the app culture and ordered by Oid rather than by name.
                list.AddRange([.. JsonFileService.LoadPetType().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Oid)]);

                PetTypes = list;

                OnPropertyChanged(nameof(PetTypes));

                return true;
            }
            catch
            {
                throw;
            }
        }


        public PetType GetPetType()
        {
            try
            {
                return PetTypes.Where(p => p.Oid == Pet?.PetType).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public PetType GetPetTypeByCode(int code)
        {
            try
            {
                // Looks up by Code instead of Oid; it returns null when no type has that code.
                return PetTypes.Where(p => p.Code == code).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> GetPetNotes()
        {
            try
            {
                ColorHelper.ResetColor();

                // A pet not yet saved has no notes on the server, so an empty list is used without
                // a request.
                if (Pet?.Oid == Guid.Empty)
                {
                    PetNotes = new List<PetNote>();
                }
                else
                {
                    ICollection<PetNote> data = await WebApiService.Client.GetPetNotesAsync(
                        AuthenticationService.AuthenticatedUser.Company, 
                        Pet.Oid,
                        false, 
                        true);

                    List<PetNote> listPetNotes = new();
                    // Notes are shown oldest first, ordered by RecordedOn.
                    listPetNotes.AddRange(data.OrderBy(p => p.RecordedOn).ToList());

                    PetNotes = listPetNotes;
                }

                OnPropertyChanged(nameof(PetNotes));

                return true;
            }
            catch
            {
                throw;
            }
        }


        public async Task ExecuteRefreshNotesCommand()
        {
            try
            {
                await GetPetNotes();
            }
            finally
            {
                // IsRefreshing is cleared in finally so the refresh indicator stops even when
                // loading throws; the exception still propagates.
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Soft delete of a note: it is marked inactive and PUT back, with no audit entry.
        /// </summary>
        public static async Task<bool> DeleteNote(PetNote petNote)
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
