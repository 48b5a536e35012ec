/*
 * Holds one assignment of a staff member to a location, as carried in JSON. It has Guid keys for
 * the staff member, location and company, plus optional nested copies of those three records.
 * Every property is marked DisallowNull with NullValueHandling.Ignore. A property may be missing
 * from the JSON, but an explicit null is rejected on reading, and a null navigation is left out on
 * writing.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa la localizaciÛn de los empleados
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StaffLocation
    {
        /// <summary>
        /// Oid is a non-nullable Guid, so an oid missing from the JSON leaves default(Guid) rather
        /// than signalling that it was absent.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Staff, Location and Company hold only the foreign keys. The matching navigation
        /// properties below carry the full records when the sender includes them, and nothing in
        /// this class keeps a key and its navigation in agreement.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("staff", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("location", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Location { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("company", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        /// <summary>
        /// A StaffLocation that has only its keys set serializes without these three objects,
        /// because null navigations are omitted from the output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("locationNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Location LocationNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Staff StaffNavigation { get; set; }


    }
}
