/*
 * Records one manual stock movement at a location. It holds the movement's date, an optional
 * invoice, note and supplier, and integer keys for its reason, type and status, with the moved
 * product lines in StockMaintenanceProducts. Each line is a StockMaintenanceProduct that points
 * back through its StockMaintenance Guid and StockMaintenanceNavigation. A fully populated graph
 * is therefore cyclic, and serializing it under Newtonsoft's default ReferenceLoopHandling.Error
 * throws. Clear the back-references or configure loop handling before writing.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa los movimientos manuales de stock de movimientos asociados
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StockMaintenance
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }

        /// <summary>
        /// IsActive is a required bool that reads as false when missing from the JSON.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Date is independent of RecordedOn, and neither is set from the other in this class. Both
        /// are non-nullable, so a missing value leaves DateTimeOffset.MinValue.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("date", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset Date { get; set; }

        /// <summary>
        /// Invoice and the following Note are optional strings. Either may be null, and a null one
        /// is omitted on output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("invoice", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Invoice { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("note", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; }

        /// <summary>
        /// Supplier is the only optional Guid key on this record, and absence or a JSON null leaves
        /// it null. SupplierNavigation is still DisallowNull, so a movement without a supplier must
        /// omit supplierNavigation rather than send null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("supplier", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Supplier { get; set; }

        /// <summary>
        /// StockMaintenanceReason is an optional int, while the type and status keys below are
        /// required ints. Each key is paired with the lookup record of the same name in the
        /// navigation properties.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceReason", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? StockMaintenanceReason { get; set; }

        /// <summary>
        /// Location is a required Guid key. A missing location reads as default(Guid), and an
        /// explicit null is rejected.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("location", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Location { get; set; }

        /// <summary>
        /// StockMaintenanceType and StockMaintenanceStatus reject an explicit JSON null, but a
        /// missing one reads as 0 without error.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceType", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int StockMaintenanceType { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceStatus", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int StockMaintenanceStatus { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("company", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        /// <summary>
        /// Operation is a required int that this class does not interpret. A missing value reads as
        /// 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        /// <summary>
        /// These five navigations are null unless the sender includes them. A null navigation is
        /// dropped from the output, and an explicit JSON null is rejected on reading.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("locationNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Location LocationNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceReasonNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public StockMaintenanceReason StockMaintenanceReasonNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceStatusNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public StockMaintenanceStatus StockMaintenanceStatusNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceTypeNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public StockMaintenanceType StockMaintenanceTypeNavigation { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("supplierNavigation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Supplier SupplierNavigation { get; set; }

        /// <summary>
        /// StockMaintenanceProducts stays null, not empty, when absent or null, so check it before
        /// iterating. Its items hold back-references to this record.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("stockMaintenanceProducts", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<StockMaintenanceProduct> StockMaintenanceProducts { get; set; }


    }
}
