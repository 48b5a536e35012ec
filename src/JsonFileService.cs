/*
 * Supplies the app's lookup lists. Most are read on demand from JSON files embedded in this
 * assembly and deserialized with Newtonsoft.Json into model lists. A few are built in code:
 * breeds, colour names, online-booking colours, the colour palette and the user's locations.
 * Nothing is cached, so each Load call opens its resource again and returns a fresh list that
 * callers may change without affecting later calls. Several loaders take an all flag that adds a
 * synthetic row with Oid and Code -1 and the localized All label, and the Get methods pick one row
 * by Code (together with CultureApp) or by Oid. Most loaders turn errors into null, while
 * LoadEntity, LoadEstimatedTime, LoadPetType, LoadReport and the Get methods let exceptions reach
 * the caller.
 */
using NorroLor;
using Newtonsoft.Json;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using System.Globalization;
using System.Reflection;
using static Dorrimex.Maui.Helpers.AppHelper;
using ColorModel = Dorrimex.Maui.Models.Color;
using Location = NorroLor.Location;
using TaskStatus = NorroLor.TaskStatus;


namespace Dorrimex.Maui;

/// <summary>
/// The class holds no fields. Each method works only from its arguments, the embedded resources,
/// AppResources strings and, for LoadLocation, the authenticated user, so calls can be made in any
/// order and repeated freely.
/// </summary>
public static class JsonFileService
{
    #region Get Data
    /// <summary>
    /// Returns the alert types from AlertType.json in file order, with no culture filter.
    /// GetAlertType later narrows this list by Code and CultureApp. A missing resource or malformed
    /// JSON gives null instead of an exception.
    /// </summary>
    public static List<AlertType>? LoadAlertType()
    {
        // Any failure inside, from a missing stream to a JSON value that does not fit the model,
        // ends in the bare catch below and becomes null, so callers cannot tell the causes apart.
        try
        {

            // GetExecutingAssembly returns the assembly that contains this class, which is where
            // the JSON assets are embedded.
            var assembly = Assembly.GetExecutingAssembly();
            // The string must match the manifest resource name exactly, with namespace and folders
            // joined by dots. If it does not, the stream is null and the StreamReader constructor
            // throws ArgumentNullException, which the catch turns into a null result.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.AlertType.json");
            // A default JsonSerializer matches JSON property names to model properties without
            // regard to case and ignores JSON properties the model lacks, so extra fields in the
            // asset do no harm.
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Deserializes straight from the stream without first reading the whole file into a
            // string. The using declarations dispose the JSON reader and the StreamReader, and
            // with them the resource stream, when the method returns.
            return serializer.Deserialize<List<AlertType>>(reader);
        }
        catch
        {

            // Null means the list could not be read. GetAlertType then fails inside Where with
            // ArgumentNullException instead of finding nothing.
            return null;
        }
    }

    /// <summary>
    /// Reads the appointment colour-source options. GetAppointmentColorSourceByOid searches this
    /// list by Oid only, so if Oids repeat, the first row in file order is the one returned.
    /// </summary>
    public static List<AppointmentColorSource>? LoadAppointmentColorSource()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Like every asset name here, this one is spelled out in full. Moving or renaming the
            // JSON file changes its manifest name, and this loader would then silently return
            // null.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.AppointmentColorSource.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // The list comes back in file order with no culture test; any ordering the UI shows is
            // the order written in the JSON.
            return serializer.Deserialize<List<AppointmentColorSource>>(reader);
        }
        catch
        {

            // Null here also makes GetAppointmentColorSourceByOid throw, since that method does
            // not guard against a null list.
            return null;
        }
    }

    /// <summary>
    /// Builds the status list in two parts: an optional synthetic All row, then the rows of
    /// AppointmentStatus.json in file order. With all set to true, the result holds one more row
    /// than the file, and that row sits at index 0.
    /// </summary>
    public static List<AppointmentStatus>? LoadAppointmentStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The stream is opened before the flag is checked, so even the all case depends on the
            // resource being present.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.AppointmentStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // The list is created before anything is read so that the All row can go in ahead of
            // the file's rows.
            List<AppointmentStatus>? result = new();
            // The Get methods in this class pass false, so the -1 row never takes part in a lookup
            // by code.
            if (all)
            {
                // Oid and Code of -1 mark the synthetic row. Culture is set to CultureApp so that
                // a later filter on the app culture keeps it. Color is filled because the status
                // rows carry one, so the All row has a fixed hex value instead of an unset one.
                AppointmentStatus? item = new AppointmentStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp,
                    Color = "#000000"
                };

                result.Add(item);
            }
            // If the JSON holds null, Deserialize returns null and AddRange throws
            // ArgumentNullException. The catch then returns null, not a list holding only the All
            // row.
            result.AddRange(serializer.Deserialize<List<AppointmentStatus>>(reader));

            // On success the count is the file's row count, plus one when all is true; for
            // example, 6 rows in the file with all set give 7.
            return result;
        }
        catch
        {

            // On any failure the All row is lost as well; the caller gets null, never a partial
            // list.
            return null;
        }
    }

    /// <summary>
    /// Reads the appointment view options in file order. GetAppointmentViewSourceByOid selects from
    /// this list by Oid.
    /// </summary>
    public static List<AppointmentView>? LoadAppointmentView()
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            // This is one of the few loaders whose body has no blank line after try; the steps are
            // the same as in the others.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.AppointmentView.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // The result is handed back as deserialized, with no All row and no sorting.
            return serializer.Deserialize<List<AppointmentView>>(reader);
        }
        catch
        {
            // A null result makes GetAppointmentViewSourceByOid throw ArgumentNullException when
            // it calls Where.
            return null;
        }
    }

    /// <summary>
    /// Reads the AvailableFor options as stored in the file. No method in this class uses this
    /// list, so its shape matters only to outside callers.
    /// </summary>
    public static List<AvailableFor>? LoadAvailableFor()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The resource name follows the same Dorrimex.Maui.Resources.Assets prefix as every
            // other asset loaded here.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.AvailableFor.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returns the rows in file order; each call parses the file again, so frequent callers
            // pay that cost each time.
            return serializer.Deserialize<List<AvailableFor>>(reader);
        }
        catch
        {

            // A missing or broken asset gives null, not an empty list, so callers must test for
            // null before enumerating.
            return null;
        }
    }

    /// <summary>
    /// Reads the online item settings. The file can hold one row per code for each culture, and the
    /// Culture field decides which of them GetOnlineItemSetting returns.
    /// </summary>
    public static List<OnlineItemSetting>? LoadOnlineItemSetting()
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Resolved against the executing assembly only; an asset embedded in another assembly
            // would not be found here.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.OnlineItemSetting.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unfiltered, so callers that read it directly see the rows for every
            // culture.
            return serializer.Deserialize<List<OnlineItemSetting>>(reader);
        }
        catch
        {

            // Null on failure; GetOnlineItemSetting does not handle that case and throws.
            return null;
        }
    }

    /// <summary>
    /// Builds a fixed palette in code without reading any resource: nine entries with Code 1 to 9,
    /// each with a hex colour string, in ascending Code order. Only Code and Hex are set on each
    /// entry.
    /// </summary>
    public static List<ColorModel>? LoadOnlineBookingColor()
    {
        try
        {
            // A new list on each call, so a caller that edits or reorders it changes nothing for
            // the next caller.
            List<ColorModel>? result = new();
            // The same variable is reused for each entry. Each Add stores the current object
            // before the variable is pointed at a new one, so the list ends with nine separate
            // objects.
            ColorModel? item = new ColorModel { Code = 1, Hex = "#0078D7" };
            result.Add(item);

            item = new ColorModel { Code = 2, Hex = "#00CC6A" };
            result.Add(item);

            // Codes rise by one with each entry, so Code n sits at index n - 1; for example, Code
            // 3 is at index 2.
            item = new ColorModel { Code = 3, Hex = "#FF8C00" };
            result.Add(item);

            item = new ColorModel { Code = 4, Hex = "#6B69D6" };
            result.Add(item);

            item = new ColorModel { Code = 5, Hex = "#FF4343" };
            result.Add(item);

            item = new ColorModel { Code = 6, Hex = "#515C6B" };
            result.Add(item);

            // The Hex values are plain strings; nothing here checks their format, so any edit must
            // keep the leading # and six hex digits that the others use.
            item = new ColorModel { Code = 7, Hex = "#E81123" };
            result.Add(item);

            item = new ColorModel { Code = 8, Hex = "#C30052" };
            result.Add(item);

            item = new ColorModel { Code = 9, Hex = "#7A7574" };
            result.Add(item);

            // The result always holds the same nine entries in the same order.
            return result;
        }
        catch
        {

            // Nothing in the try reads outside data, so this path is reached only by runtime
            // failures such as running out of memory.
            return null;
        }
    }

    /// <summary>
    /// Builds the breed list in code, each entry carrying a Code, a display Name and a Link. It has
    /// no try/catch, but its body only creates objects and adds them. Entries are kept in the order
    /// written, which is close to alphabetical but not exact (American Shorthair comes before
    /// American Foxhound, for example), so a caller that needs strict order must sort.
    /// </summary>
    public static List<Breed>? LoadBreed()
    {
        // The return type allows null, but this method returns the list it builds here.
        List<Breed>? breeds = new();
        // Code is either 0 or 1 on every entry; names are not checked for uniqueness, and this
        // class offers no lookup by Code.
        Breed breed = new Breed { Code = 0, Name = "Abyssinian", Link = "http://www.cfa.org/Client/breedAbyssinian.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Affenpinscher", Link = "http://www.akc.org/breeds/affenpinscher/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Afghan Hound", Link = "http://www.akc.org/breeds/afghan_hound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Airedale Terrier", Link = "http://www.akc.org/breeds/airedale_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Akita", Link = "http://www.akc.org/breeds/akita/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "American Curl", Link = "http://www.cfa.org/Breeds/BreedsAB/AmericanCurl.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "American English Coonhound", Link = "http://www.akc.org/breeds/american_english_coonhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "American Eskimo Dog", Link = "http://www.akc.org/breeds/american_eskimo_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "American Shorthair", Link = "http://www.cfa.org/Breeds/BreedsAB/AmericanShorthair.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "American Foxhound", Link = "http://www.akc.org/breeds/american_foxhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "American Staffordshire Terrier", Link = "http://www.akc.org/breeds/american_staffordshire_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "American Water Spaniel", Link = "http://www.akc.org/breeds/american_water_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "American Wirehair", Link = "http://www.cfa.org/Breeds/BreedsAB/AmericanWirehair.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Anatolian Shepherd Dog", Link = "http://www.akc.org/breeds/anatolian_shepherd_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Appenzeller Sennenhunde", Link = "http://www.akc.org/breeds/appenzeller_sennenhunde/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Argentine Dogo", Link = "http://www.akc.org/breeds/argentine_dogo/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Australian Cattle Dog", Link = "http://www.akc.org/breeds/australian_cattle_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Australian Shepherd", Link = "http://www.akc.org/breeds/australian_shepherd/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Australian Terrier", Link = "http://www.akc.org/breeds/australian_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Azawakh", Link = "http://www.akc.org/breeds/azawakh/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Balinese (including Javanese)", Link = "http://www.cfa.org/Breeds/BreedsAB/Balinese.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Barbet", Link = "http://www.akc.org/breeds/barbet/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Basenji", Link = "http://www.akc.org/breeds/basenji/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Basset Hound", Link = "http://www.akc.org/breeds/basset_hound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Beagle", Link = "http://www.akc.org/breeds/beagle/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bearded Collie", Link = "http://www.akc.org/breeds/bearded_collie/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Beauceron", Link = "http://www.akc.org/breeds/beauceron/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bedlington Terrier", Link = "http://www.akc.org/breeds/bedlington_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Belgian Laekenois", Link = "http://www.akc.org/breeds/belgian_laekenois/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Belgian Malinois", Link = "http://www.akc.org/breeds/belgian_malinois/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Belgian Sheepdog", Link = "http://www.akc.org/breeds/belgian_sheepdog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Belgian Tervuren", Link = "http://www.akc.org/breeds/belgian_tervuren/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Bengal", Link = "http://www.cfa.org/Breeds/BreedsAB/Bengal.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bergamasco", Link = "http://www.akc.org/breeds/bergamasco/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Berger Picard", Link = "http://www.akc.org/breeds/berger_picard/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bernese Mountain Dog", Link = "http://www.akc.org/breeds/bernese_mountain_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bichon Frise", Link = "http://www.akc.org/breeds/bichon_frise/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Birman", Link = "http://www.cfa.org/Breeds/BreedsAB/Birman.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Black and Tan Coonhound", Link = "http://www.akc.org/breeds/black_and_tan_coonhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Black Russian Terrier", Link = "http://www.akc.org/breeds/black_russian_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bloodhound", Link = "http://www.akc.org/breeds/bloodhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bluetick Coonhound", Link = "http://www.akc.org/breeds/bluetick_coonhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Boerboel", Link = "http://www.akc.org/breeds/boerboel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bolognese", Link = "http://www.akc.org/breeds/bolognese/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Bombay", Link = "http://www.cfa.org/Breeds/BreedsAB/Bombay.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Border Collie", Link = "http://www.akc.org/breeds/border_collie/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Border Terrier", Link = "http://www.akc.org/breeds/border_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Borzoi", Link = "http://www.akc.org/breeds/borzoi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Boston Terrier", Link = "http://www.akc.org/breeds/boston_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bouvier des Flandres", Link = "http://www.akc.org/breeds/bouvier_des_flandres/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Boxer", Link = "http://www.akc.org/breeds/boxer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Boykin Spaniel", Link = "http://www.akc.org/breeds/boykin_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bracco Italiano", Link = "http://www.akc.org/breeds/bracco_italiano/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Briard", Link = "http://www.akc.org/breeds/briard/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "British Shorthair", Link = "http://www.cfa.org/Breeds/BreedsAB/BritishShorthair.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Brittany", Link = "http://www.akc.org/breeds/brittany/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Brussels Griffon", Link = "http://www.akc.org/breeds/brussels_griffon/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bull Terrier", Link = "http://www.akc.org/breeds/bull_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Bulldog", Link = "http://www.akc.org/breeds/bulldog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Bullmastiff", Link = "http://www.akc.org/breeds/bullmastiff/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Burmese", Link = "http://www.cfa.org/Breeds/BreedsAB/Burmese.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Burmilla", Link = "http://www.cfa.org/Breeds/BreedsAB/Burmilla.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cairn Terrier", Link = "http://www.akc.org/breeds/cairn_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Canaan Dog", Link = "http://www.akc.org/breeds/canaan_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cane Corso", Link = "http://www.akc.org/breeds/cane_corso/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cardigan Welsh Corgi", Link = "http://www.akc.org/breeds/cardigan_welsh_corgi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Catahoula Leopard Dog", Link = "http://www.akc.org/breeds/catahoula_leopard_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Caucasian Ovcharka", Link = "http://www.akc.org/breeds/caucasian_ovcharka/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cavalier King Charles Spaniel", Link = "http://www.akc.org/breeds/cavalier_king_charles_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Central Asian Shepherd Dog", Link = "http://www.akc.org/breeds/central_asian_shepherd_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cesky Terrier", Link = "http://www.akc.org/breeds/cesky_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Chartreux", Link = "http://www.cfa.org/Breeds/BreedsCJ/Chartreux.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chesapeake Bay Retriever", Link = "http://www.akc.org/breeds/chesapeake_bay_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chihuahua", Link = "http://www.akc.org/breeds/chihuahua/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chinese Crested", Link = "http://www.akc.org/breeds/chinese_crested/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chinese Shar-Pei", Link = "http://www.akc.org/breeds/chinese_shar-pei/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chinook", Link = "http://www.akc.org/breeds/chinook/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Chow Chow", Link = "http://www.akc.org/breeds/chow_chow/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cirneco dell'Etna", Link = "http://www.akc.org/breeds/cirneco_delletna/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Clumber Spaniel", Link = "http://www.akc.org/breeds/clumber_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Cocker Spaniel", Link = "http://www.akc.org/breeds/cocker_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Collie", Link = "http://www.akc.org/breeds/collie/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Colorpoint Shorthair", Link = "http://www.cfa.org/Breeds/BreedsCJ/ColorpointShorthair.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Cornish Rex", Link = "http://www.cfa.org/Breeds/BreedsCJ/CornishRex.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Coton de Tulear", Link = "http://www.akc.org/breeds/coton_de_tulear/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Curly-Coated Retriever", Link = "http://www.akc.org/breeds/curly-coated_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Czechoslovakian Vlcak", Link = "http://www.akc.org/breeds/czechoslovakian_vlcak/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Dachshund", Link = "http://www.akc.org/breeds/dachshund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Dalmatian", Link = "http://www.akc.org/breeds/dalmatian/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Dandie Dinmont Terrier", Link = "http://www.akc.org/breeds/dandie_dinmont_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Devon Rex", Link = "http://www.cfa.org/Breeds/BreedsCJ/DevonRex.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Doberman Pinscher", Link = "http://www.akc.org/breeds/doberman_pinscher/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Dogue de Bordeaux", Link = "http://www.akc.org/breeds/dogue_de_bordeaux/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Drentsche Patrijshond", Link = "http://www.akc.org/breeds/drentsche_patrijshond/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Egyptian Mau", Link = "http://www.cfa.org/Breeds/BreedsCJ/EgyptianMau.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "English Cocker Spaniel", Link = "http://www.akc.org/breeds/english_cocker_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "English Foxhound", Link = "http://www.akc.org/breeds/english_foxhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "English Setter", Link = "http://www.akc.org/breeds/english_setter/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "English Springer Spaniel", Link = "http://www.akc.org/breeds/english_springer_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "English Toy Spaniel", Link = "http://www.akc.org/breeds/english_toy_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Entlebucher Mountain Dog", Link = "http://www.akc.org/breeds/entlebucher_mountain_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Estrela Mountain Dog", Link = "http://www.akc.org/breeds/estrela_mountain_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Eurasier", Link = "http://www.akc.org/breeds/eurasier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "European Burmese", Link = "http://www.cfa.org/Breeds/BreedsCJ/EuropeanBurmese.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Exotic", Link = "http://www.cfa.org/Breeds/BreedsCJ/Exotic.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Field Spaniel", Link = "http://www.akc.org/breeds/field_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Finnish Lapphund", Link = "http://www.akc.org/breeds/finnish_lapphund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Finnish Spitz", Link = "http://www.akc.org/breeds/finnish_spitz/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Flat-Coated Retriever", Link = "http://www.akc.org/breeds/flat-coated_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "French Bulldog", Link = "http://www.akc.org/breeds/french_bulldog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Longhaired Pointer", Link = "http://www.akc.org/breeds/german_longhaired_pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Pinscher", Link = "http://www.akc.org/breeds/german_pinscher/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Shepherd", Link = "http://www.akc.org/breeds/german_shepherd_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Shorthaired Pointer", Link = "http://www.akc.org/breeds/german_shorthaired_pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Spitz", Link = "http://www.akc.org/breeds/german_spitz/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "German Wirehaired Pointer", Link = "http://www.akc.org/breeds/german_wirehaired_pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Giant Schnauzer", Link = "http://www.akc.org/breeds/giant_schnauzer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Glen of Imaal Terrier", Link = "http://www.akc.org/breeds/glen_of_imaal_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Golden Retriever", Link = "http://www.akc.org/breeds/golden_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Gordon Setter", Link = "http://www.akc.org/breeds/gordon_setter/" };
        breeds.Add(breed);

        // Names may contain non-ASCII letters such as é and ö, which any sorting or searching by
        // Name has to handle.
        breed = new Breed { Code = 1, Name = "Grand Basset Griffon Vendéen", Link = "http://www.akc.org/breeds/grand_basset_griffon_vendéen/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Great Dane", Link = "http://www.akc.org/breeds/great_dane/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Great Pyrenees", Link = "http://www.akc.org/breeds/great_pyrenees/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Greater Swiss Mountain Dog", Link = "http://www.akc.org/breeds/greater_swiss_mountain_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Greyhound", Link = "http://www.akc.org/breeds/greyhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Harrier", Link = "http://www.akc.org/breeds/harrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Havana Brown", Link = "http://www.cfa.org/Breeds/BreedsCJ/HavanaBrown.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Havanese", Link = "http://www.akc.org/breeds/havanese/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Ibizan Hound", Link = "http://www.akc.org/breeds/ibizan_hound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Icelandic Sheepdog", Link = "http://www.akc.org/breeds/icelandic_sheepdog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Irish Red and White Setter", Link = "http://www.akc.org/breeds/irish_red_and_white_setter/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Irish Setter", Link = "http://www.akc.org/breeds/irish_setter/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Irish Terrier", Link = "http://www.akc.org/breeds/irish_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Irish Water Spaniel", Link = "http://www.akc.org/breeds/irish_water_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Irish Wolfhound", Link = "http://www.akc.org/breeds/irish_wolfhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Italian Greyhound", Link = "http://www.akc.org/breeds/italian_greyhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Japanese Bobtail", Link = "http://www.cfa.org/Breeds/BreedsCJ/JapaneseBobtail.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Japanese Chin", Link = "http://www.akc.org/breeds/japanese_chin/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Jindo", Link = "http://www.akc.org/breeds/jindo/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Kai Ken", Link = "http://www.akc.org/breeds/kai_ken/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Karelian Bear Dog", Link = "http://www.akc.org/breeds/karelian_bear_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Keeshond", Link = "http://www.akc.org/breeds/keeshond/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Kerry Blue Terrier", Link = "http://www.akc.org/breeds/kerry_blue_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Kishu Ken", Link = "http://www.akc.org/breeds/kishu_ken/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Komondor", Link = "http://www.akc.org/breeds/komondor/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Kooikerhondje", Link = "http://www.akc.org/breeds/kooikerhondje/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Korat", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Korat.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Kuvasz", Link = "http://www.akc.org/breeds/kuvasz/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Labrador Retriever", Link = "http://www.akc.org/breeds/labrador_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Lagotto Romagnolo", Link = "http://www.akc.org/breeds/lagotto_romagnolo/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Lakeland Terrier", Link = "http://www.akc.org/breeds/lakeland_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Lancashire Heeler", Link = "http://www.akc.org/breeds/lancashire_heeler/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Laperm", Link = "http://www.cfa.org/Breeds/BreedsKthruR/LaPerm.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Leonberger", Link = "http://www.akc.org/breeds/leonberger/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Lhasa Apso", Link = "http://www.akc.org/breeds/lhasa_apso/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Löwchen", Link = "http://www.akc.org/breeds/löwchen/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Maine Coon", Link = "http://www.cfa.org/Breeds/BreedsKthruR/MaineCoon.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Maltese", Link = "http://www.akc.org/breeds/maltese/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Manchester Terrier", Link = "http://www.akc.org/breeds/manchester_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Manx", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Manx.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Mastiff", Link = "http://www.akc.org/breeds/mastiff/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Miniature Bull Terrier", Link = "http://www.akc.org/breeds/miniature_bull_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Miniature Pinscher", Link = "http://www.akc.org/breeds/miniature_pinscher/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Miniature Schnauzer", Link = "http://www.akc.org/breeds/miniature_schnauzer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Mudi", Link = "http://www.akc.org/breeds/mudi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Neapolitan Mastiff", Link = "http://www.akc.org/breeds/neapolitan_mastiff/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Newfoundland", Link = "http://www.akc.org/breeds/newfoundland/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norfolk Terrier", Link = "http://www.akc.org/breeds/norfolk_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norrbottenspets", Link = "http://www.akc.org/breeds/norrbottenspets/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norwegian Buhund", Link = "http://www.akc.org/breeds/norwegian_buhund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norwegian Elkhound", Link = "http://www.akc.org/breeds/norwegian_elkhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Norwegian Forest Cat", Link = "http://www.cfa.org/Breeds/BreedsKthruR/NorwegianForestCat.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norwegian Lundehund", Link = "http://www.akc.org/breeds/norwegian_lundehund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Norwich Terrier", Link = "http://www.akc.org/breeds/norwich_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Nova Scotia Duck Tolling Retriever", Link = "http://www.akc.org/breeds/nova_scotia_duck_tolling_retriever/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Ocicat", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Ocicat.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Old English Sheepdog", Link = "http://www.akc.org/breeds/old_english_sheepdog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Oriental", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Oriental.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Otterhound", Link = "http://www.akc.org/breeds/otterhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Papillon", Link = "http://www.akc.org/breeds/papillon/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Parson Russell Terrier", Link = "http://www.akc.org/breeds/parson_russell_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pekingese", Link = "http://www.akc.org/breeds/pekingese/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pembroke Welsh Corgi", Link = "http://www.akc.org/breeds/pembroke_welsh_corgi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Perro de Presa Canario", Link = "http://www.akc.org/breeds/perro_de_presa_canario/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Persian (including Himalayan)", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Persian.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Peruvian Inca Orchid", Link = "http://www.akc.org/breeds/peruvian_inca_orchid/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Petit Basset Griffon Vendéen", Link = "http://www.akc.org/breeds/petit_basset_griffon_vendéen/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pharaoh Hound", Link = "http://www.akc.org/breeds/pharaoh_hound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Plott", Link = "http://www.akc.org/breeds/plott/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pointer", Link = "http://www.akc.org/breeds/pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Polish Lowland Sheepdog", Link = "http://www.akc.org/breeds/polish_lowland_sheepdog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pomeranian", Link = "http://www.akc.org/breeds/pomeranian/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Poodle", Link = "http://www.akc.org/breeds/poodle/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Portuguese Podengo", Link = "http://www.akc.org/breeds/portuguese_podengo/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Portuguese Podengo Pequeno", Link = "http://www.akc.org/breeds/portuguese_podengo_pequeno/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Portuguese Pointer", Link = "http://www.akc.org/breeds/portuguese_pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Portuguese Water Dog", Link = "http://www.akc.org/breeds/portuguese_water_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pug", Link = "http://www.akc.org/breeds/pug/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Puli", Link = "http://www.akc.org/breeds/puli/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pumi", Link = "http://www.akc.org/breeds/pumi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Pyrenean Shepherd", Link = "http://www.akc.org/breeds/pyrenean_shepherd/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Rafeiro do Alentejo", Link = "http://www.akc.org/breeds/rafeiro_do_alentejo/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Ragamuffin", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Ragamuffin.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Ragdoll", Link = "http://www.cfa.org/Breeds/BreedsKthruR/Ragdoll.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Rat Terrier", Link = "http://www.akc.org/breeds/rat_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Redbone Coonhound", Link = "http://www.akc.org/breeds/redbone_coonhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Rhodesian Ridgeback", Link = "http://www.akc.org/breeds/rhodesian_ridgeback/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Rottweiler", Link = "http://www.akc.org/breeds/rottweiler/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Russell Terrier", Link = "http://www.akc.org/breeds/russell_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Russian Blue", Link = "http://www.cfa.org/Breeds/BreedsKthruR/RussianBlue.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Russian Toy", Link = "http://www.akc.org/breeds/russian_toy/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Saint Bernard", Link = "http://www.akc.org/breeds/saint_bernard/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Saluki", Link = "http://www.akc.org/breeds/saluki/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Samoyed", Link = "http://www.akc.org/breeds/samoyed/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Schapendoes", Link = "http://www.akc.org/breeds/schapendoes/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Schipperke", Link = "http://www.akc.org/breeds/schipperke/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Scottish Deerhound", Link = "http://www.akc.org/breeds/scottish_deerhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Scottish Fold", Link = "http://www.cfa.org/Breeds/BreedsSthruT/ScottishFold.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Scottish Terrier", Link = "http://www.akc.org/breeds/scottish_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Sealyham Terrier", Link = "http://www.akc.org/breeds/sealyham_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Selkirk Rex", Link = "http://www.cfa.org/Breeds/BreedsSthruT/SelkirkRex.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Shetland Sheepdog", Link = "http://www.akc.org/breeds/shetland_sheepdog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Shiba Inu", Link = "http://www.akc.org/breeds/shiba_inu/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Shih Tzu", Link = "http://www.akc.org/breeds/shih_tzu/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Siamese", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Siamese.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Siberian", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Siberian.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Siberian Husky", Link = "http://www.akc.org/breeds/siberian_husky/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Silky Terrier", Link = "http://www.akc.org/breeds/silky_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Singapura", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Singapura.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Skye Terrier", Link = "http://www.akc.org/breeds/skye_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Sloughi", Link = "http://www.akc.org/breeds/sloughi/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Slovensky Cuvac", Link = "http://www.akc.org/breeds/slovensky_cuvac/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Models.Small Munsterlander Pointer", Link = "http://www.akc.org/breeds/small_munsterlander_pointer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Models.Smooth Fox Terrier", Link = "http://www.akc.org/breeds/smooth_fox_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Soft Coated Wheaten Terrier", Link = "http://www.akc.org/breeds/soft_coated_wheaten_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Somali", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Somali.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Spanish Mastiff", Link = "http://www.akc.org/breeds/spanish_mastiff/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Spanish Water Dog", Link = "http://www.akc.org/breeds/spanish_water_dog/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Sphynx", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Sphynx.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Stabyhoun", Link = "http://www.akc.org/breeds/stabyhoun/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Spinone Italiano", Link = "http://www.akc.org/breeds/spinone_italiano/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Staffordshire Bull Terrier", Link = "http://www.akc.org/breeds/staffordshire_bull_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Standard Schnauzer", Link = "http://www.akc.org/breeds/standard_schnauzer/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Sussex Spaniel", Link = "http://www.akc.org/breeds/sussex_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Swedish Lapphund", Link = "http://www.akc.org/breeds/swedish_lapphund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Swedish Vallhund", Link = "http://www.akc.org/breeds/swedish_vallhund/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Thai Ridgeback", Link = "http://www.akc.org/breeds/thai_ridgeback/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Tibetan Mastiff", Link = "http://www.akc.org/breeds/tibetan_mastiff/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Tibetan Spaniel", Link = "http://www.akc.org/breeds/tibetan_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Tibetan Terrier", Link = "http://www.akc.org/breeds/tibetan_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Tonkinese", Link = "http://www.cfa.org/Breeds/BreedsSthruT/Tonkinese.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Tosa", Link = "http://www.akc.org/breeds/tosa/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Toy Fox Terrier", Link = "http://www.akc.org/breeds/toy_fox_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Treeing Tennessee Brindle", Link = "http://www.akc.org/breeds/treeing_tennessee_brindle/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Treeing Walker Coonhound", Link = "http://www.akc.org/breeds/treeing_walker_coonhound/" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Turkish Angora", Link = "http://www.cfa.org/Breeds/BreedsSthruT/TurkishAngora.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 0, Name = "Turkish Van", Link = "http://www.cfa.org/Breeds/BreedsSthruT/TurkishVan.aspx" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Vizsla", Link = "http://www.akc.org/breeds/vizsla/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Weimaraner", Link = "http://www.akc.org/breeds/weimaraner/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Welsh Springer Spaniel", Link = "http://www.akc.org/breeds/welsh_springer_spaniel/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Welsh Terrier", Link = "http://www.akc.org/breeds/welsh_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "West Highland White Terrier", Link = "http://www.akc.org/breeds/west_highland_white_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Whippet", Link = "http://www.akc.org/breeds/whippet/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Wire Fox Terrier", Link = "http://www.akc.org/breeds/wire_fox_terrier/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Wirehaired Pointing Griffon", Link = "http://www.akc.org/breeds/wirehaired_pointing_griffon/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Wirehaired Vizsla", Link = "http://www.akc.org/breeds/wirehaired_vizsla/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Xoloitzcuintli", Link = "http://www.akc.org/breeds/xoloitzcuintli/" };
        breeds.Add(breed);

        breed = new Breed { Code = 1, Name = "Yorkshire Terrier", Link = "http://www.akc.org/breeds/yorkshire_terrier/" };
        breeds.Add(breed);

        // Each call rebuilds every entry, so the returned objects are never shared between
        // callers.
        return breeds;
    }

    /// <summary>
    /// Reads the blood types from BloodType.json in file order; there is no All row and no lookup
    /// method for this list in the class.
    /// </summary>
    public static List<BloodType>? LoadBloodType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Only the asset name differs from the other plain loaders; the reading steps are
            // identical.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.BloodType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // The model type in the generic argument must fit the JSON's shape; a value that
            // cannot be converted throws and ends in the catch below.
            return serializer.Deserialize<List<BloodType>>(reader);
        }
        catch
        {

            // Callers receive null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Uses the same two-part build as LoadAppointmentStatus, but the All row has no Color: an
    /// optional -1 row first, then the file's rows in order.
    /// </summary>
    public static List<CalculationType>? LoadCalculationType(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.CalculationType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Created first so that the All row, when requested, lands at index 0.
            List<CalculationType>? result = new();
            if (all)
            {
                // The synthetic row carries Oid -1, Code -1, the localized All label and the
                // current app culture, and nothing else.
                CalculationType? item = new CalculationType
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the method then returns null.
            result.AddRange(serializer.Deserialize<List<CalculationType>>(reader));

            return result;
        }
        catch
        {

            // The All row is discarded along with everything else on failure.
            return null;
        }
    }

    /// <summary>
    /// Derives the cancellation choices from the shared Interval.json list by keeping rows whose
    /// IsCancellation flag is set, in file order.
    /// </summary>
    public static List<Interval>? LoadCancellation()
    {
        try
        {
            // If LoadInterval returns null, Where throws ArgumentNullException, which the catch
            // below turns back into null. ToList builds the filtered list at once, so the result
            // does not rerun the filter when it is enumerated.
            List<Interval>? cancellation = LoadInterval().Where(p => p.IsCancellation).ToList();
            return cancellation;
        }
        catch
        {

            // Null when Interval.json cannot be read; an empty list means the file was read but no
            // row had the flag set.
            return null;
        }
    }

    /// <summary>
    /// Reads the cash-flow types. GetCashFlowType chooses from this list by Code and CultureApp.
    /// </summary>
    public static List<CashFlowType>? LoadCashFlowType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The resource name must stay in step with the embedded file's folder and name.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.CashFlowType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Rows for every culture come back together; filtering by culture is left to the
            // caller or to GetCashFlowType.
            return serializer.Deserialize<List<CashFlowType>>(reader);
        }
        catch
        {

            // A null here makes GetCashFlowType throw ArgumentNullException.
            return null;
        }
    }

    /// <summary>
    /// Reads the categories from Category.json as they are written; no All row is offered for this
    /// list.
    /// </summary>
    public static List<Category>? LoadCategory()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same lookup scheme as the other assets: a missing file yields a null stream and,
            // through the StreamReader, the catch below.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Category.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned in file order without sorting.
            return serializer.Deserialize<List<Category>>(reader);
        }
        catch
        {

            // Null on any error.
            return null;
        }
    }

    /// <summary>
    /// Builds a fixed list of colour names in code from AppResources, so Name follows the current
    /// UI language. Code is 1 on every entry, so any lookup has to go by Name.
    /// </summary>
    public static List<ColorModel>? LoadColor()
    {
        try
        {
            // A fresh list each call; callers may add to it without affecting others.
            List<ColorModel>? colorList = new();
            // AppResources properties are read at the moment of the call, so the names match the
            // culture in effect then; a list kept from before a language change keeps the old
            // names.
            ColorModel? color = new ColorModel { Code = 1, Name = AppResources.Black };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Blue };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Brown };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Chocolate };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Beige };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Cream };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Wheaten };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Gold };
            colorList.Add(color);

            // The entries come in a fixed order that is not alphabetical in any language, so a
            // caller wanting sorted names must sort them itself.
            color = new ColorModel { Code = 1, Name = AppResources.Red };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Yellow };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Silver };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.White };
            colorList.Add(color);

            color = new ColorModel { Code = 1, Name = AppResources.Gray };
            colorList.Add(color);

            // Always returns the same thirteen entries in the same order.
            return colorList;
        }
        catch
        {

            // Only a runtime failure such as running out of memory can reach this catch, since
            // nothing in the try reads outside data.
            return null;
        }
    }

    /// <summary>
    /// Reads the class frequency statuses from ClassFrequencyStatus.json in file order, with no All
    /// row.
    /// </summary>
    public static List<ClassFrequencyStatus>? LoadClassFrequencyStatus()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Opened against this assembly's manifest resources like the other loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ClassFrequencyStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Deserialized as-is; the caller sees every culture's rows.
            return serializer.Deserialize<List<ClassFrequencyStatus>>(reader);
        }
        catch
        {

            // Null when the asset is missing or invalid.
            return null;
        }
    }

    /// <summary>
    /// Two-part build again: an optional -1 All row, then ClassStatus.json's rows. This list has no
    /// matching Get method in the class.
    /// </summary>
    public static List<ClassStatus>? LoadClassStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ClassStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // The list starts empty so the All row, when requested, comes first.
            List<ClassStatus>? result = new();
            if (all)
            {
                // Code and Oid of -1 let a caller tell the All choice apart from a stored status;
                // Culture is set so a culture filter keeps it.
                ClassStatus? item = new ClassStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };

                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the result is null.
            result.AddRange(serializer.Deserialize<List<ClassStatus>>(reader));

            return result;
        }
        catch
        {

            // Failure discards the All row too.
            return null;
        }
    }

    /// <summary>
    /// Reads Country.json, fills each row's DisplayName from its Iso code, and returns the rows
    /// sorted by that name. A null or empty culture returns null without opening the resource.
    /// </summary>
    public static List<Country>? LoadCountries(string culture)
    {
        try
        {
            // string.IsNullOrEmpty covers both null and empty; either case skips straight to the
            // return null below.
            if(!string.IsNullOrEmpty(culture))
            {
                // Keeps the part before the first hyphen, so 'pt-BR' gives 'pt' and 'en' stays
                // 'en'. GetCountryName only checks this value for null, so the language part does
                // not change the names produced.
                var cult = culture.Split('-')[0];
                var assembly = Assembly.GetExecutingAssembly();
                // The asset is read only after the culture check passes.
                var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Country.json");
                JsonSerializer serializer = new();

                using StreamReader sr = new(assets);
                using JsonTextReader reader = new(sr);
                // Deserialize can return null for a JSON null; the foreach then throws and the
                // catch returns null.
                var result = serializer.Deserialize<List<Country>>(reader);
                // Each country costs one RegionInfo construction inside GetCountryName, and an
                // unknown code costs a caught exception as well.
                foreach (var item in result)
                {
                    // DisplayName is written onto the deserialized objects, so it replaces
                    // anything the JSON held for that property. An Iso code RegionInfo does not
                    // know becomes its own display name.
                    item.DisplayName = GetCountryName(cult, item.Iso);
                }

                // Sorted into a new list instead of sorting result in place, because OrderBy
                // produces a sequence that has to be copied into a list.
                List<Country>? orderedResult = new();
                // OrderBy uses the default string comparer, which compares under the current
                // culture, and it is stable, so countries with equal names keep their file order.
                orderedResult.AddRange(result.OrderBy(ct => ct.DisplayName));

                // The returned rows all have DisplayName set, whether from RegionInfo or from the
                // Iso fallback.
                return orderedResult;
            }
            // Reached only for a null or empty culture.
            return null;
        }
        catch
        {

            // Any failure while reading or naming yields null, not a partly named list.
            return null;
        }
    }

    /// <summary>
    /// Reads the customer/staff types from CustomerStaffType.json in file order.
    /// </summary>
    public static List<CustomerStaffType>? LoadCustomerStaffType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The resource name must match the embedded file exactly, or the catch below returns
            // null.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.CustomerStaffType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned without an All row or sorting.
            return serializer.Deserialize<List<CustomerStaffType>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Unlike most loaders here, it has no try/catch, so a missing resource or bad JSON throws to
    /// the caller. With includeReport false it drops rows whose IsReport is set. In both cases the
    /// result is sorted by Name, the All row included when all is true.
    /// </summary>
    public static List<Entity>? LoadEntity(bool all, bool includeReport)
    {
        var assembly = Assembly.GetExecutingAssembly();
        // A null stream here makes the StreamReader throw ArgumentNullException straight out of
        // the method.
        var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Entity.json");
        JsonSerializer serializer = new();

        using StreamReader sr = new(assets);
        using JsonTextReader reader = new(sr);

        // Built first so the All row can be added before the file's rows; the sort below decides
        // its final place.
        List<Entity>? result = new();
        if (all)
        {
            // Only Oid -1 and the All label are set; its other members, IsReport among them, keep
            // Entity's defaults.
            Entity? item = new Entity
            {
                Oid = -1,
                Name = AppResources.All
            };
            result.Add(item);
        }
        // A null from Deserialize makes AddRange throw ArgumentNullException straight to the
        // caller.
        result.AddRange(serializer.Deserialize<List<Entity>>(reader));

        // Chooses between keeping every row and dropping the report rows.
        if (includeReport)
        {
            var all2 = new List<Entity>();
            // Sorting places the All row wherever its localized label falls by name, not
            // necessarily first. If the label were 'All', a row named 'Accounts' would come before
            // it.
            all2.AddRange(result.OrderBy(ct => ct.Name));
            return all2;
        }
        else
        {
            {
                var all2 = new List<Entity>();
                // The filter runs before the sort, and the All row stays only if its default
                // IsReport is false.
                all2.AddRange(result.Where(ct => !ct.IsReport).OrderBy(ct => ct.Name));
                return all2;
            }
        }
    }

    /// <summary>
    /// Filters Interval.json by IsEstimatedTime like the other Interval loaders, but its catch
    /// rethrows. A null from LoadInterval therefore surfaces as ArgumentNullException instead of a
    /// null result.
    /// </summary>
    public static List<Interval>? LoadEstimatedTime()
    {
        try
        {
            // ToList materializes the filtered rows in file order.
            List<Interval>? estimatedTime = LoadInterval().Where(p => p.IsEstimatedTime).ToList();

            return estimatedTime;
        }
        catch
        {

            // throw; with no operand keeps the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// Reads the expense categories from ExpenseCategory.json in file order.
    /// </summary>
    public static List<ExpenseCategory>? LoadExpenseCategory()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The manifest name has to match the embedded file for anything but null to come back.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ExpenseCategory.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Deserialized rows are returned unchanged.
            return serializer.Deserialize<List<ExpenseCategory>>(reader);
        }
        catch
        {

            // Null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Optional All row first, then ExpenseStatus.json's rows. GetExpenseStatus calls this with
    /// false.
    /// </summary>
    public static List<ExpenseStatus>? LoadExpenseStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ExpenseStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Starts empty so the All row, when requested, is at index 0.
            List<ExpenseStatus>? result = new();
            if (all)
            {
                // The synthetic row uses -1 for both keys and the current app culture, the same
                // pattern as the other status lists.
                ExpenseStatus? item = new ExpenseStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw; the catch then returns null.
            result.AddRange(serializer.Deserialize<List<ExpenseStatus>>(reader));

            return result;
        }
        catch
        {

            // Failure loses the All row as well.
            return null;
        }
    }

    /// <summary>
    /// Keeps the Interval.json rows flagged IsExpiry, in file order.
    /// </summary>
    public static List<Interval>? LoadExpiry()
    {
        try
        {
            // A null interval list makes Where throw, and the catch returns null.
            List<Interval>? expiry = LoadInterval().Where(p => p.IsExpiry).ToList();
            return expiry;
        }
        catch
        {

            // Null if Interval.json could not be read.
            return null;
        }
    }

    /// <summary>
    /// Reads the extra-time types from ExtraTimeType.json in file order.
    /// </summary>
    public static List<ExtraTimeType>? LoadExtraTimeType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same embedded-resource scheme as the rest of the plain loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ExtraTimeType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // No All row and no sorting are applied.
            return serializer.Deserialize<List<ExtraTimeType>>(reader);
        }
        catch
        {

            // Null on any error.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then FormOfPaymentType.json's rows in order.
    /// </summary>
    public static List<FormOfPaymentType>? LoadFormOfPaymentType(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.FormOfPaymentType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // The All row goes in before the deserialized rows.
            List<FormOfPaymentType>? result = new();
            if (all)
            {
                // Its keys are -1 and its Culture is the app culture, so a culture filter keeps
                // it.
                FormOfPaymentType? item = new FormOfPaymentType
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null throws inside AddRange, and the result becomes null.
            result.AddRange(serializer.Deserialize<List<FormOfPaymentType>>(reader));

            return result;
        }
        catch
        {

            // Null means no list at all, even when all was requested.
            return null;
        }
    }

    /// <summary>
    /// Reads the form question types. GetFormQuestionType looks these up by Code alone, without a
    /// culture test.
    /// </summary>
    public static List<FormQuestionType>? LoadFormQuestionType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The resource must exist under exactly this manifest name.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.FormQuestionType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned as deserialized.
            return serializer.Deserialize<List<FormQuestionType>>(reader);
        }
        catch
        {

            // A null here makes GetFormQuestionType throw.
            return null;
        }
    }

    /// <summary>
    /// Reads the frequencies; GetFrequencyByOid selects from this list by Oid.
    /// </summary>
    public static List<Frequency>? LoadFrequency()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A missing asset turns into null through the catch below.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Frequency.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // File order is kept.
            return serializer.Deserialize<List<Frequency>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the genders from Gender.json in file order.
    /// </summary>
    public static List<Gender>? LoadGender()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same embedded-resource read as the other plain loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Gender.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // The rows come back unchanged, covering every culture the file holds.
            return serializer.Deserialize<List<Gender>>(reader);
        }
        catch
        {

            // Null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then VoucherStatus.json's rows. GetVoucherStatus calls this with false.
    /// </summary>
    public static List<VoucherStatus>? LoadVoucherStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.VoucherStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Created first so the All row lands at index 0.
            List<VoucherStatus>? result = new();
            if (all)
            {
                // Same -1 keys and app culture as the other synthetic rows.
                VoucherStatus? item = new VoucherStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the method returns null.
            result.AddRange(serializer.Deserialize<List<VoucherStatus>>(reader));

            return result;
        }
        catch
        {

            // The All row is lost together with the rest on failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the single Interval.json that backs the cancellation, estimated-time, expiry,
    /// lead-time, reminder, scheduling-window, slot and package lists. Each of those calls this
    /// afresh and filters by one or two flags, so a row with several flags set appears in several
    /// lists.
    /// </summary>
    public static List<Interval>? LoadInterval()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A change to this resource affects every interval-derived list at once.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Interval.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unfiltered and in file order; the derived loaders rely on that order being
            // kept.
            return serializer.Deserialize<List<Interval>>(reader);
        }
        catch
        {

            // A null here makes each derived loader either return null or, for LoadEstimatedTime,
            // throw.
            return null;
        }
    }

    /// <summary>
    /// Keeps the Interval.json rows flagged IsLeadTime.
    /// </summary>
    public static List<Interval>? LoadLeadTime()
    {
        try
        {
            // Filtering a null list throws, which the catch converts to null.
            List<Interval>? leadTime = LoadInterval().Where(p => p.IsLeadTime).ToList();

            return leadTime;
        }
        catch
        {

            // Null if the interval data could not be read.
            return null;
        }
    }

    /// <summary>
    /// Returns an All row followed by the LocationNavigation of each location linked to the
    /// authenticated user, in the order the user's Locations holds them. No resource is read.
    /// </summary>
    public static List<Location>? LoadLocation()
    {
        try
        {
            // A new list each call, so it reflects the user at the time of the call.
            List<Location>? locationList = new();
            // The All row takes DefaultGuid from AppHelper as its Oid, instead of the -1 used by
            // the int-keyed lists.
            Location? loc = new Location { Oid = DefaultGuid, Name = AppResources.All };
            locationList.Add(loc);
            // With no authenticated user, the ?. yields null and AddRange throws, so the method
            // returns null rather than a list holding only the All row. A LocationNavigation that
            // is null is added as a null entry.
            locationList.AddRange(AuthenticationService.AuthenticatedUser?.Locations.Select(p => p.LocationNavigation));

            return locationList;
        }
        catch
        {
            // Null also when the user or its locations are missing.
            return null;
        }
    }

    /// <summary>
    /// Reads the marital statuses from MaritalStatus.json in file order.
    /// </summary>
    public static List<MaritalStatus>? LoadMaritalStatus()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Looked up by its full manifest name like every other asset.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.MaritalStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unchanged.
            return serializer.Deserialize<List<MaritalStatus>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then MessageStatus.json's rows. GetMessageStatus passes false.
    /// </summary>
    public static List<MessageStatus>? LoadMessageStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.MessageStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Starts empty so the All row can be placed first.
            List<MessageStatus>? result = new();
            if (all)
            {
                // The row carries -1 keys and the app culture, nothing more.
                MessageStatus? item = new MessageStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null throws in AddRange, and the catch returns null.
            result.AddRange(serializer.Deserialize<List<MessageStatus>>(reader));

            return result;
        }
        catch
        {

            // Null with no All row on any error.
            return null;
        }
    }

    /// <summary>
    /// Reads the message types. GetMessageType filters them by Code and culture, and
    /// GetMessageTypeByOid filters them by Oid.
    /// </summary>
    public static List<MessageType>? LoadMessageType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A missing asset gives a null stream and then null from this method.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.MessageType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Rows for every culture are returned together.
            return serializer.Deserialize<List<MessageType>>(reader);
        }
        catch
        {

            // A null here makes both message-type getters throw.
            return null;
        }
    }

    /// <summary>
    /// Reads the notification types; GetNotificationType selects from them by Code and CultureApp.
    /// </summary>
    public static List<NotificationType>? LoadNotificationType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same embedded-resource read as the other loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.NotificationType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned in file order.
            return serializer.Deserialize<List<NotificationType>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the pet types. Unlike its neighbours it rethrows, so a missing PetType.json or bad
    /// JSON reaches the caller as an exception instead of null.
    /// </summary>
    public static List<PetType>? LoadPetType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A wrong resource name here surfaces as ArgumentNullException from the StreamReader
            // constructor.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.PetType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Deserialized rows are returned unchanged, in file order.
            return serializer.Deserialize<List<PetType>>(reader);
        }
        catch
        {

            // Rethrows with the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// Reads the priorities from Priority.json in file order.
    /// </summary>
    public static List<Priority>? LoadPriority()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The asset name must match the embedded file exactly.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Priority.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // No All row and no sorting.
            return serializer.Deserialize<List<Priority>>(reader);
        }
        catch
        {

            // Null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Reads the price types. GetPriceTypeByOid and GetPriceTypeByCode both search this list.
    /// </summary>
    public static List<PriceType>? LoadPriceType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same resource scheme as the rest.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.PriceType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned with every culture's rows.
            return serializer.Deserialize<List<PriceType>>(reader);
        }
        catch
        {

            // A null here makes both price-type getters throw when they call Where.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then PurchaseOrderStatus.json's rows in order.
    /// </summary>
    public static List<PurchaseOrderStatus>? LoadPurchaseOrderStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.PurchaseOrderStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Built first so the All row comes before the file's rows.
            List<PurchaseOrderStatus>? result = new();
            if (all)
            {
                // -1 keys and the app culture mark the synthetic row.
                PurchaseOrderStatus? item = new PurchaseOrderStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the method returns null.
            result.AddRange(serializer.Deserialize<List<PurchaseOrderStatus>>(reader));

            return result;
        }
        catch
        {

            // On failure the caller gets null, not a list holding only the All row.
            return null;
        }
    }

    /// <summary>
    /// Reads the SMS recharge statuses; GetSmsRechargeStatus filters them by Code and culture.
    /// </summary>
    public static List<SmsRechargeStatus>? LoadSmsRechargeStatus()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A missing asset ends in the catch below.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.SmsRechargeStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unchanged.
            return serializer.Deserialize<List<SmsRechargeStatus>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Keeps the Interval.json rows flagged IsReminder. GetReminder and GetReminderByOid search
    /// only this subset.
    /// </summary>
    public static List<Interval>? LoadReminder()
    {
        try
        {
            // Where on a null list throws; the catch returns null.
            List<Interval>? reminder = LoadInterval().Where(p => p.IsReminder).ToList();
            return reminder;
        }
        catch
        {

            // Null when the interval data is unavailable.
            return null;
        }
    }

    /// <summary>
    /// Builds on LoadEntity with reports included and no "All" row, then keeps only rows flagged
    /// both IsReport and IsDorrimex. Errors from LoadEntity are rethrown, not turned into null.
    /// </summary>
    public static List<Entity>? LoadReport()
    {
        // Any exception from LoadEntity, including a missing Entity.json, passes through the
        // rethrowing catch below.
        try
        {
            // LoadEntity has already sorted by Name, and Where with ToList keeps that order.
            // Comparing with == true keeps a row only when both flags are set.
            var r = LoadEntity(false, true).Where(p => p.IsReport == true && p.IsDorrimex == true).ToList();
            return r;
        }
        catch
        {

            // throw; keeps the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// Reads the repeat options; GetRepeatByOid selects from them by Oid.
    /// </summary>
    public static List<Repeat>? LoadRepeat()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Looked up by full manifest name.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Repeat.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // File order is kept.
            return serializer.Deserialize<List<Repeat>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the referral sources from ReferralSource.json in file order.
    /// </summary>
    public static List<ReferralSource>? LoadReferralSource()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same embedded-resource read as the other loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ReferralSource.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned as deserialized.
            return serializer.Deserialize<List<ReferralSource>>(reader);
        }
        catch
        {

            // Null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Reads the resource types from ResourceType.json in file order.
    /// </summary>
    public static List<ResourceType>? LoadResourceType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // The manifest name must match the embedded file.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ResourceType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // No All row is added.
            return serializer.Deserialize<List<ResourceType>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then SaleStatus.json's rows. Both GetSaleStatus and GetSaleStatusByOid
    /// pass false.
    /// </summary>
    public static List<SaleStatus>? LoadSaleStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.SaleStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Created first so the All row is at index 0 when requested.
            List<SaleStatus>? result = new();
            if (all)
            {
                // The synthetic row has -1 keys and the app culture.
                SaleStatus? item = new SaleStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null throws in AddRange, and the result is null.
            result.AddRange(serializer.Deserialize<List<SaleStatus>>(reader));

            return result;
        }
        catch
        {

            // Null means no list at all.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then TipType.json's rows in order; this list has no matching Get method
    /// in the class.
    /// </summary>
    public static List<TipType>? LoadTipType(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.TipType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Built first so the All row comes first.
            List<TipType>? result = new();
            if (all)
            {
                // Same -1 keys and app culture as the other synthetic rows.
                TipType? item = new TipType
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the catch returns null.
            result.AddRange(serializer.Deserialize<List<TipType>>(reader));

            return result;
        }
        catch
        {

            // Null on any failure.
            return null;
        }
    }

    /// <summary>
    /// Keeps the Interval.json rows flagged IsSchedulingWindow, in file order.
    /// </summary>
    public static List<Interval>? LoadSchedulingWindow()
    {
        try
        {
            // A null interval list throws in Where, which the catch turns into null.
            List<Interval>? schedulingWindow = LoadInterval().Where(p => p.IsSchedulingWindow).ToList();
            return schedulingWindow;
        }
        catch
        {

            // Null when Interval.json cannot be read.
            return null;
        }
    }

    /// <summary>
    /// Reads the search types; GetSearchType selects from them by Oid.
    /// </summary>
    public static List<SearchType>? LoadSearchType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same resource scheme as the rest.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.SearchType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unchanged.
            return serializer.Deserialize<List<SearchType>>(reader);
        }
        catch
        {

            // Null on failure; GetSearchType then throws.
            return null;
        }
    }

    /// <summary>
    /// Reads the schedule types from ScheduleType.json in file order.
    /// </summary>
    public static List<ScheduleType>? LoadScheduleType()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A wrong name here makes this loader return null.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.ScheduleType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // No All row and no sorting.
            return serializer.Deserialize<List<ScheduleType>>(reader);
        }
        catch
        {

            // Null for a missing or invalid asset.
            return null;
        }
    }

    /// <summary>
    /// Keeps the Interval.json rows flagged IsSlotInterval.
    /// </summary>
    public static List<Interval>? LoadSlotInterval()
    {
        try
        {
            // Filtering a null list throws; the catch returns null.
            List<Interval>? slotInterval = LoadInterval().Where(p => p.IsSlotInterval).ToList();
            return slotInterval;
        }
        catch
        {

            // Null when the interval data is unavailable.
            return null;
        }
    }

    /// <summary>
    /// Keeps rows flagged IsDay or IsMonth, so a row with both flags appears once, not twice.
    /// </summary>
    public static List<Interval>? LoadPackageInterval()
    {
        try
        {
            // Where tests each row once against the combined condition, so file order is kept.
            List<Interval>? packageInterval = LoadInterval().Where(p => p.IsDay || p.IsMonth).ToList();
            return packageInterval;
        }
        catch
        {

            // Null if Interval.json could not be read.
            return null;
        }
    }

    /// <summary>
    /// Reads the stock maintenance reasons from StockMaintenanceReason.json in file order.
    /// </summary>
    public static List<StockMaintenanceReason>? LoadStockMaintenanceReason()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same embedded-resource read as the other loaders.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.StockMaintenanceReason.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned as deserialized.
            return serializer.Deserialize<List<StockMaintenanceReason>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then StockMaintenanceStatus.json's rows. GetStockMaintenanceStatus
    /// passes false.
    /// </summary>
    public static List<StockMaintenanceStatus>? LoadStockMaintenanceStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.StockMaintenanceStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Starts empty so the All row leads when requested.
            List<StockMaintenanceStatus>? result = new();
            if (all)
            {
                // -1 keys and the app culture mark the synthetic row.
                StockMaintenanceStatus? item = new StockMaintenanceStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null throws in AddRange, and the result is null.
            result.AddRange(serializer.Deserialize<List<StockMaintenanceStatus>>(reader));

            return result;
        }
        catch
        {

            // Null with no All row on failure.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then StockMaintenanceType.json's rows; there is no matching getter in
    /// the class.
    /// </summary>
    public static List<StockMaintenanceType>? LoadStockMaintenanceType(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.StockMaintenanceType.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Built first so the All row is at index 0.
            List<StockMaintenanceType>? result = new();
            if (all)
            {
                // Same synthetic-row pattern as the status lists.
                StockMaintenanceType? item = new StockMaintenanceType
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the method returns null.
            result.AddRange(serializer.Deserialize<List<StockMaintenanceType>>(reader));

            return result;
        }
        catch
        {

            // Null on any error.
            return null;
        }
    }

    /// <summary>
    /// Reads the subscriptions from Subscription.json in file order.
    /// </summary>
    public static List<Subscription>? LoadSubscription()
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The manifest name must match the embedded file.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.Subscription.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Returned unchanged.
            return serializer.Deserialize<List<Subscription>>(reader);
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// TaskStatus here is the NorroLor type chosen by the alias at the top, not
    /// System.Threading.Tasks.TaskStatus. It uses the usual optional -1 All row followed by the
    /// file's rows.
    /// </summary>
    public static List<TaskStatus>? LoadTaskStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.TaskStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Created first so the All row comes before the file's rows.
            List<TaskStatus>? result = new();
            if (all)
            {
                // -1 keys and the app culture, as in the other synthetic rows.
                TaskStatus? item = new TaskStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null throws in AddRange, and the catch returns null.
            result.AddRange(serializer.Deserialize<List<TaskStatus>>(reader));

            return result;
        }
        catch
        {

            // Null on failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the tax calculation options; GetTaxCalculationByOid selects from them by Oid.
    /// </summary>
    public static List<TaxCalculation>? LoadTaxCalculation()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // Same resource scheme as the rest.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.TaxCalculation.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // File order is kept.
            return serializer.Deserialize<List<TaxCalculation>>(reader);
        }
        catch
        {

            // A null here makes GetTaxCalculationByOid throw.
            return null;
        }
    }

    /// <summary>
    /// Optional -1 All row, then WaitingListStatus.json's rows. GetWaitingListStatus passes false.
    /// </summary>
    public static List<WaitingListStatus>? LoadWaitingListStatus(bool all)
    {
        try
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.WaitingListStatus.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);

            // Built first so the All row, when requested, is at index 0.
            List<WaitingListStatus>? result = new();
            if (all)
            {
                // The synthetic row carries -1 keys and the app culture.
                WaitingListStatus? item = new WaitingListStatus
                {
                    Oid = -1,
                    Name = AppResources.All,
                    Code = -1,
                    Culture = AppResources.CultureApp
                };
                result.Add(item);
            }
            // A JSON null makes AddRange throw, and the result is null.
            result.AddRange(serializer.Deserialize<List<WaitingListStatus>>(reader));

            return result;
        }
        catch
        {

            // Null on any failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the week start days; GetWeekStartDayByOid selects from them by Oid.
    /// </summary>
    public static List<WeekStartDay>? LoadWeekStartDay()
    {
        try
        {

            var assembly = Assembly.GetExecutingAssembly();
            // A missing asset ends in the catch below.
            var assets = assembly.GetManifestResourceStream("Dorrimex.Maui.Resources.Assets.WeekStartDay.json");
            JsonSerializer serializer = new();

            using StreamReader sr = new(assets);
            using JsonTextReader reader = new(sr);
            // Returned unchanged.
            return serializer.Deserialize<List<WeekStartDay>>(reader);
        }
        catch
        {

            // Null on failure; GetWeekStartDayByOid then throws.
            return null;
        }
    }
    #endregion

    #region Get
    /// <summary>
    /// Loads the whole list on each call and returns the first row whose Code equals code and whose
    /// Culture equals CultureApp. First throws InvalidOperationException when no row matches, and
    /// Where throws ArgumentNullException when the loader returned null; neither is caught, so this
    /// method does not return null.
    /// </summary>
    public static CashFlowType? GetCashFlowType(int code)
    {
        // The culture test is ordinal string equality, so 'en-US' in the JSON would not match a
        // CultureApp of 'en'.
        CashFlowType cashFlowType = LoadCashFlowType().Where(p => p.Code == code && p.Culture == AppResources.CultureApp).First();
        return cashFlowType;
    }

    /// <summary>
    /// Same lookup as GetCashFlowType over the alert types: Code plus exact CultureApp, with First
    /// throwing when nothing matches.
    /// </summary>
    public static AlertType? GetAlertType(int code)
    {
        // Without an OrderBy, the earliest matching row in file order is returned.
        AlertType alertType = LoadAlertType().Where(p => p.Code == code && p.Culture == AppResources.CultureApp).First();
        return alertType;
    }

    /// <summary>
    /// Passes false so the synthetic -1 All row is not in the list; a code of -1 therefore finds
    /// nothing, and First throws.
    /// </summary>
    public static ExpenseStatus? GetExpenseStatus(int code)
    {
        // Every row left after the filter has the same Code, so the stable OrderBy keeps file
        // order, and First returns the earliest matching row in ExpenseStatus.json.
        ExpenseStatus expenseStatus = LoadExpenseStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return expenseStatus;
    }

    /// <summary>
    /// Same pattern as GetExpenseStatus for appointment statuses, so the All row and its fixed
    /// Color never appear here.
    /// </summary>
    public static AppointmentStatus? GetAppointmentStatus(int code)
    {
        // Throws InvalidOperationException when the code has no row for the current culture.
        AppointmentStatus appointmentStatus = LoadAppointmentStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return appointmentStatus;
    }

    /// <summary>
    /// Matches by Oid only, with no culture test. A null oid can only match a row whose Oid is null
    /// as well; with no such row, First throws InvalidOperationException.
    /// </summary>
    public static AppointmentColorSource? GetAppointmentColorSourceByOid(int? oid)
    {
        // If Oids repeat, the first in file order is returned.
        AppointmentColorSource appointmentColorSource = LoadAppointmentColorSource().Where(p => p.Oid == oid).First();
        return appointmentColorSource;
    }

    /// <summary>
    /// Looks up a view option by Oid alone; an unmatched oid throws instead of returning null.
    /// </summary>
    public static AppointmentView? GetAppointmentViewSourceByOid(int? oid)
    {
        // The list is read from the resource again on every call.
        AppointmentView appointmentView = LoadAppointmentView().Where(p => p.Oid == oid).First();
        return appointmentView;
    }

    /// <summary>
    /// Oid lookup over the week start days; First throws when nothing matches.
    /// </summary>
    public static WeekStartDay? GetWeekStartDayByOid(int? oid)
    {
        // No culture test, so the row's Culture does not matter.
        WeekStartDay weekStartDay = LoadWeekStartDay().Where(p => p.Oid == oid).First();
        return weekStartDay;
    }

    /// <summary>
    /// Oid lookup over the tax calculation options, throwing when nothing matches.
    /// </summary>
    public static TaxCalculation? GetTaxCalculationByOid(int? oid)
    {
        // Returns the first row in file order carrying this Oid.
        TaxCalculation taxCalculation = LoadTaxCalculation().Where(p => p.Oid == oid).First();
        return taxCalculation;
    }

    /// <summary>
    /// Code plus exact CultureApp over the message statuses loaded without the All row.
    /// </summary>
    public static MessageStatus? GetMessageStatus(int code)
    {
        // The earliest matching row in file order wins; no match throws.
        MessageStatus messageStatus = LoadMessageStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return messageStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the message types; compare GetMessageTypeByOid, which returns
    /// null instead of throwing.
    /// </summary>
    public static MessageType? GetMessageType(int code)
    {
        // First throws InvalidOperationException for an unknown code.
        MessageType messageType = LoadMessageType().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return messageType;
    }

    /// <summary>
    /// Code plus culture lookup over the notification types.
    /// </summary>
    public static NotificationType? GetNotificationType(int code)
    {
        // An unmatched code, or a null list from the loader, surfaces as an exception.
        NotificationType notificationType = LoadNotificationType().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return notificationType;
    }

    /// <summary>
    /// Searches only the IsReminder rows of Interval.json, so an interval code flagged only for
    /// another purpose is not found and First throws.
    /// </summary>
    public static Interval? GetReminder(int code)
    {
        // Both the reminder filter and the culture filter must pass for a row to be returned.
        Interval reminder = LoadReminder().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return reminder;
    }

    /// <summary>
    /// If several rows share the Oid, OrderBy puts the lowest Code first, and First returns that
    /// one; for example, rows with Codes 4 and 2 yield the Code 2 row.
    /// </summary>
    public static Repeat? GetRepeatByOid(int? oid)
    {
        // An unmatched oid throws InvalidOperationException.
        Repeat repeat = LoadRepeat().Where(p => p.Oid == oid).OrderBy(p => p.Code).First();
        return repeat;
    }

    /// <summary>
    /// Same Oid lookup with lowest-Code preference as GetRepeatByOid, over the frequencies.
    /// </summary>
    public static Frequency? GetFrequencyByOid(int? oid)
    {
        // No culture filter applies, so the Oid alone decides.
        Frequency frequency = LoadFrequency().Where(p => p.Oid == oid).OrderBy(p => p.Code).First();
        return frequency;
    }

    /// <summary>
    /// Oid lookup limited to reminder intervals; an Oid that belongs to a non-reminder interval is
    /// not found.
    /// </summary>
    public static Interval? GetReminderByOid(int? oid)
    {
        // Ties on Oid go to the lowest Code.
        Interval reminder = LoadReminder().Where(p => p.Oid == oid).OrderBy(p => p.Code).First();
        return reminder;
    }

    /// <summary>
    /// Code plus culture lookup over the purchase order statuses loaded without the All row.
    /// </summary>
    public static PurchaseOrderStatus? GetPurchaseOrderStatus(int code)
    {
        // Throws when no row has this code for the current culture.
        PurchaseOrderStatus purchaseOrderStatus = LoadPurchaseOrderStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return purchaseOrderStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the SMS recharge statuses.
    /// </summary>
    public static SmsRechargeStatus? GetSmsRechargeStatus(int code)
    {
        // A null list from the loader makes Where throw ArgumentNullException.
        SmsRechargeStatus smsRechargeStatus = LoadSmsRechargeStatus().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return smsRechargeStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the waiting-list statuses, without the All row.
    /// </summary>
    public static WaitingListStatus? GetWaitingListStatus(int code)
    {
        // An unknown code throws InvalidOperationException.
        WaitingListStatus waitingListStatus = LoadWaitingListStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return waitingListStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the sale statuses; compare GetSaleStatusByOid, which ignores
    /// culture.
    /// </summary>
    public static SaleStatus? GetSaleStatus(int code)
    {
        // The earliest matching row in file order is returned.
        SaleStatus saleStatus = LoadSaleStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return saleStatus;
    }

    /// <summary>
    /// Looks up by Oid, not by Code like the getters that take a code, and prefers the lowest Code
    /// when Oids repeat.
    /// </summary>
    public static SearchType? GetSearchType(int? oid)
    {
        // First throws when the oid is not present.
        SearchType searchType = LoadSearchType().Where(p => p.Oid == oid).OrderBy(p => p.Code).First();
        return searchType;
    }

    /// <summary>
    /// No culture filter, so it returns whichever row holds this Oid, whatever its culture, and
    /// throws when none does.
    /// </summary>
    public static SaleStatus? GetSaleStatusByOid(int? oid)
    {
        // Loaded without the All row, so an oid of -1 is not found.
        SaleStatus saleStatus = LoadSaleStatus(false).Where(p => p.Oid == oid).First();
        return saleStatus;
    }

    /// <summary>
    /// FirstOrDefault returns null when no row matches, unlike the First-based getters; a null list
    /// from the loader still throws.
    /// </summary>
    public static MessageType? GetMessageTypeByOid(int? oid)
    {
        // Ties on Oid go to the lowest Code.
        MessageType messageType = LoadMessageType().Where(p => p.Oid == oid).OrderBy(p => p.Code).FirstOrDefault();
        return messageType;
    }

    /// <summary>
    /// Oid lookup that returns null on no match instead of throwing.
    /// </summary>
    public static PriceType? GetPriceTypeByOid(int? oid)
    {
        // A null from LoadPriceType still throws ArgumentNullException in Where.
        PriceType type = LoadPriceType().Where(p => p.Oid == oid).OrderBy(p => p.Code).FirstOrDefault();
        return type;
    }

    /// <summary>
    /// Code plus culture lookup that returns null on no match. A null code can only match a row
    /// whose Code is null as well; otherwise the result is null.
    /// </summary>
    public static PriceType? GetPriceTypeByCode(int? code)
    {
        // Among rows with the same code and culture, the earliest in file order is returned.
        PriceType type = LoadPriceType().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).FirstOrDefault();
        return type;
    }

    /// <summary>
    /// Code plus culture lookup over the voucher statuses, without the All row.
    /// </summary>
    public static VoucherStatus? GetVoucherStatus(int code)
    {
        // First throws for a code missing in the current culture.
        VoucherStatus voucherStatus = LoadVoucherStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return voucherStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the stock maintenance statuses.
    /// </summary>
    public static StockMaintenanceStatus? GetStockMaintenanceStatus(int code)
    {
        // Loaded with all false, so -1 is never found.
        StockMaintenanceStatus stockMaintenanceStatus = LoadStockMaintenanceStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return stockMaintenanceStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the NorroLor task statuses.
    /// </summary>
    public static TaskStatus? GetTaskStatus(int code)
    {
        // Throws when the code has no row for the current culture.
        TaskStatus taskStatus = LoadTaskStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return taskStatus;
    }

    /// <summary>
    /// Code plus culture lookup over the online item settings, which LoadOnlineItemSetting returns
    /// for every culture.
    /// </summary>
    public static OnlineItemSetting? GetOnlineItemSetting(int code)
    {
        // First throws when no setting has this code in the current culture.
        OnlineItemSetting onlineItemSetting = LoadOnlineItemSetting().Where(p => p.Culture == AppResources.CultureApp && p.Code == code).OrderBy(p => p.Code).First();
        return onlineItemSetting;
    }

    /// <summary>
    /// Matches Code only, with no culture test, so when several cultures share a code, the first
    /// row in file order wins.
    /// </summary>
    public static FormQuestionType? GetFormQuestionType(int code)
    {
        // An unknown code throws InvalidOperationException.
        FormQuestionType formQuestionType = LoadFormQuestionType().Where(p => p.Code == code).OrderBy(p => p.Code).First();
        return formQuestionType;
    }

    /// <summary>
    /// Returns eleven fixed hex colour strings in a fixed order, built afresh on each call; it
    /// reads no resource and does not return null.
    /// </summary>
    public static List<string>? GetColors()
    {
        List<string>? colors = new();

        // The order here is the order callers receive. A caller that picks by index modulo the
        // count depends on it staying as listed; for example, index 13 gives 13 % 11 = 2, the
        // third entry.
        colors.Add("#0078D7");
        colors.Add("#C30052");
        colors.Add("#767676");
        colors.Add("#FFB900");
        colors.Add("#00B294");
        colors.Add("#E81123");
        colors.Add("#038387");
        colors.Add("#4C4A48");
        colors.Add("#F7630C");
        colors.Add("#00CC6A");
        colors.Add("#EA005E");

        // Each call returns a new list, so a caller's changes stay local.
        return colors;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Turns a region code into a name through RegionInfo: DisplayName first, then EnglishName,
    /// then the code itself. The culture argument is only tested for null and does not choose the
    /// language.
    /// </summary>
    public static string? GetCountryName(string culture, string abbreviation)
    {
        try
        {
            // RegionInfo throws for a null or unrecognised name, and the catch below then returns
            // abbreviation unchanged.
            RegionInfo regionInfo = new RegionInfo(abbreviation);
            // regionInfo cannot be null after a constructor call, so only the culture test decides
            // here; with a null culture the method returns abbreviation.
            if (regionInfo != null && culture != null)
            {
                // A name that contains 'Unknown Region' is skipped, so that text never becomes a
                // country's display name.
                if (!string.IsNullOrEmpty(regionInfo.DisplayName) && !regionInfo.DisplayName.Contains("Unknown Region"))
                {
                    return regionInfo.DisplayName;
                }
                else if (!string.IsNullOrEmpty(regionInfo.EnglishName) && !regionInfo.EnglishName.Contains("Unknown Region"))
                {
                    // EnglishName is used only when DisplayName was empty or held the 'Unknown
                    // Region' text.
                    return regionInfo.EnglishName;
                }
            }
            // Reached when culture is null or both names were rejected, so the caller still gets a
            // non-empty label when abbreviation is non-empty.
            return abbreviation;
        }
        catch
        {
            // For an unrecognised code such as 'ZZ', the method returns 'ZZ' itself instead of
            // failing.
            return abbreviation;
        }
    }
    #endregion
}
