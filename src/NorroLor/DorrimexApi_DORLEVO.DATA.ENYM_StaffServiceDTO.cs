/*
 * Carries a staff-to-service pairing for transfer: the record's oid, an optional string id, the
 * two Guid keys and the estimated time. It omits company, audit fields and nested records.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa el tiempo estimado que lleva un servicio y empleado que lo presta
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StaffServiceDTO
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        /// <summary>
        /// Id may be null. It is omitted from the output when null and reads as null when absent.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Id { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("staff", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("service", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Service { get; set; }

        /// <summary>
        /// EstimatedTime is declared as double, unlike the int in StaffService, so JSON such as
        /// 45.5 is kept without loss here. An explicit null is rejected, and a missing value leaves
        /// 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("estimatedTime", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double EstimatedTime { get; set; }

    }
}
