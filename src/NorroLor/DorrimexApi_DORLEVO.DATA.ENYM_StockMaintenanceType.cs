/*
 * Defines a lookup row for manual stock movement types. Each row has an int oid, a name, an int
 * code, a culture string and the movements of that type. It has the same shape as the reason and
 * status lookups.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa los tipos de movimientos manuales de stock
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StockMaintenanceType
    {
        /// <summary>
        /// Oid is an int, the same type as StockMaintenance.StockMaintenanceType. A missing value
        /// reads as 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Name may be null or missing, and a null name is dropped from the output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Code rejects an explicit JSON null and reads as 0 when missing.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("code", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Code { get; set; }

        /// <summary>
        /// Culture is optional and may be null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("culture", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Culture { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        /// <summary>
        /// StockMaintenances stays null when absent, and its items can refer back to this row
        /// through StockMaintenanceTypeNavigation.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenances", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<StockMaintenance> StockMaintenances { get; set; }


    }
}
