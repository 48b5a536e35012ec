/*
 * Holds one product line of a stock movement. It has a quantity, an optional price and total, and
 * Guid keys for the product, the owning StockMaintenance and the company. The stockMaintenance key
 * and StockMaintenanceNavigation point back to the parent whose StockMaintenanceProducts lists
 * this line. Populating both sides forms a reference loop when serializing.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa los lineas de producto del movimiento de stock
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StockMaintenanceProduct
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Price and the following Total are nullable doubles. A JSON null or a missing value
        /// leaves null, and null is omitted on output. Nothing in this class derives Total from
        /// Price and Quantity: for a price of 2.5 and a quantity of 4, Total holds whatever the
        /// sender put there, not necessarily 10.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("price", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Price { get; set; }

        /// <summary>
        /// Quantity cannot be null, so "quantity": null is rejected on reading. A missing quantity
        /// leaves 0 without error.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("quantity", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Quantity { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("total", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Total { get; set; }

        /// <summary>
        /// StockMaintenance is the Guid of the parent movement. Nothing here checks that it equals
        /// StockMaintenanceNavigation.Oid when both are present.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenance", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid StockMaintenance { get; set; }

        /// <summary>
        /// Product and Company are required Guid keys, and their full records are optional in the
        /// navigations below.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("product", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Product { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("company", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("productNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Product ProductNavigation { get; set; }

        /// <summary>
        /// Setting this back-reference while the parent also lists this line in
        /// StockMaintenanceProducts makes the serializer meet the same objects again. Under default
        /// settings, that raises a self-referencing loop error.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public StockMaintenance StockMaintenanceNavigation { get; set; }


    }
}
