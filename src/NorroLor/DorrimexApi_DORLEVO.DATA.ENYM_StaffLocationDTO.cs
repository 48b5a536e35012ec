/*
 * Carries a reduced staff-to-location pairing: the record's oid, an optional string id and the two
 * Guid keys, with no audit fields, company or nested records.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa la localizaciÛn de los empleados
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StaffLocationDTO
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        /// <summary>
        /// Id is the only property here that may be null. It reads as null when absent or null, and
        /// it is left out of the output when null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        /// <summary>
        /// Location and staff reject an explicit JSON null, and leave default(Guid) when missing.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("location", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Location { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("staff", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }

    }
}
