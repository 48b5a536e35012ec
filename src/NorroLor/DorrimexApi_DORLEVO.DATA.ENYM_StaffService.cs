/*
 * Links one staff member to one service with an estimated time. It is keyed by Guids for the staff
 * member, the service and the company. EstimatedTime is an int paired with the Interval record in
 * EstimatedTimeNavigation, in the same key-plus-navigation pattern that the Guid fields follow.
 * Every property rejects an explicit JSON null on reading, and null navigations are omitted on
 * writing.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa el tiempo estimado que lleva un servicio y empleado que lo presta
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StaffService
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// EstimatedTime is an int here but a double in StaffServiceDTO. Moving a DTO value such as
        /// 1.5 into this property needs an explicit conversion, and a plain cast to int truncates
        /// it to 1. A missing value reads as 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("estimatedTime", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int EstimatedTime { get; set; }

        /// <summary>
        /// Staff, service and company are Guid keys only. The full records, when sent, arrive
        /// separately in the navigation properties, and nothing here checks that a key and its
        /// navigation match.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("staff", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("service", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Service { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("company", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }

        /// <summary>
        /// RecordedOn is a DateTimeOffset, so the offset sent in the JSON is kept with the instant.
        /// A missing value leaves default(DateTimeOffset), which is DateTimeOffset.MinValue with a
        /// zero offset.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        /// <summary>
        /// Operation is a required int that this class does not interpret. A missing value reads as
        /// 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        /// <summary>
        /// The four navigations may be absent from the JSON and then stay null, but
        /// "companyNavigation": null and similar explicit nulls are rejected on reading.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("estimatedTimeNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Interval EstimatedTimeNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("serviceNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Service ServiceNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Staff StaffNavigation { get; set; }


    }
}
