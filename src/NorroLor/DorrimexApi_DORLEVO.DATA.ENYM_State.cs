/*
 * Describes a state within a country. It is tied to a company by Guid and to its country by a
 * nullable int, and its cities are listed in Cities. Name, Country and Cities accept null or
 * absence. The remaining properties reject an explicit JSON null on reading.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa los estados(lugares fÌsico) de cada paÌs
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class State
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Name may be null or missing. When null, it is left out of the serialized output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Country is optional, and both absence and a JSON null leave it null. CountryNavigation
        /// below is still DisallowNull, so "countryNavigation": null is rejected even when country
        /// itself is null; omit the property instead.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("country", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Country { get; set; }

        /// <summary>
        /// Company is a required Guid key. The full company record, when present, arrives in
        /// CompanyNavigation.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("company", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }

        /// <summary>
        /// A missing recordedOn leaves DateTimeOffset.MinValue, not null, because the property is a
        /// non-nullable value type.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("countryNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Country CountryNavigation { get; set; }

        /// <summary>
        /// Cities stays null, not empty, when the JSON omits it or sends null, so callers must
        /// check for null before iterating.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("cities", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<City> Cities { get; set; }


    }
}
