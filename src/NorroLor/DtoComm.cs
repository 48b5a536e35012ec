using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorroLor {

    // DTO for Commission
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Commission {
        [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Oid { get; set; }
        [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset Date { get; set; }
        [JsonProperty("start", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset Start { get; set; }
        [JsonProperty("end", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset End { get; set; }
        [JsonProperty("staff", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Staff { get; set; }
        [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Company { get; set; }
        [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset RecordedOn { get; set; }
        [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Operation { get; set; }
        // Navigation properties
        [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [JsonProperty("staffNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Staff StaffNavigation { get; set; }
        [JsonProperty("payrolls", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Payroll> Payrolls { get; set; } // Nullable collection
    }

    // DTO for CommissionGroup
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CommissionGroup {
        [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Oid { get; set; }
        [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; } // Nullable
        [JsonProperty("service", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Service { get; set; } // Nullable
        [JsonProperty("product", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Product { get; set; } // Nullable
        [JsonProperty("package", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Package { get; set; } // Nullable
        [JsonProperty("voucher", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Voucher { get; set; } // Nullable
        [JsonProperty("overrideValue", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool OverrideValue { get; set; }
        [JsonProperty("hasItem", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool HasItem { get; set; }
        [JsonProperty("commissionType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? CommissionType { get; set; } // Nullable
        [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Company { get; set; }
        [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset RecordedOn { get; set; }
        [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Operation { get; set; }
        // Navigation properties
        [JsonProperty("commissionTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CalculationType CommissionTypeNavigation { get; set; }
        [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [JsonProperty("commissionGroupItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<CommissionGroupItem> CommissionGroupItems { get; set; } // Nullable collection
        [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Staff> Staff { get; set; } // Nullable collection
    }

    // DTO for CommissionGroupItem
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CommissionGroupItem {
        [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Oid { get; set; }
        [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [JsonProperty("item", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Item { get; set; } // Nullable
        [JsonProperty("rate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Rate { get; set; }
        [JsonProperty("commissionGroup", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid CommissionGroup { get; set; }
        [JsonProperty("service", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Service { get; set; } // Nullable
        [JsonProperty("package", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Package { get; set; } // Nullable
        [JsonProperty("product", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Product { get; set; } // Nullable
        [JsonProperty("voucher", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Voucher { get; set; } // Nullable
        [JsonProperty("commissionType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int CommissionType { get; set; }
        [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Company { get; set; }
        [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset RecordedOn { get; set; }
        [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Operation { get; set; }
        // Navigation properties
        [JsonProperty("commissionGroupNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CommissionGroup CommissionGroupNavigation { get; set; }
        [JsonProperty("commissionTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CalculationType CommissionTypeNavigation { get; set; }
        [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [JsonProperty("packageNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Package PackageNavigation { get; set; }
        [JsonProperty("productNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Product ProductNavigation { get; set; }
        [JsonProperty("serviceNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Service ServiceNavigation { get; set; }
        [JsonProperty("voucherNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Voucher VoucherNavigation { get; set; }
    }

    // DTO for CommissionStaff
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CommissionStaff {
        [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Oid { get; set; }
        [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset Date { get; set; }
        [JsonProperty("saleItem", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid SaleItem { get; set; }
        [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Guid Company { get; set; }
        [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset RecordedOn { get; set; }
        [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Operation { get; set; }
        // Navigation properties
        [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [JsonProperty("saleItemNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SaleItem SaleItemNavigation { get; set; }
    }
}
