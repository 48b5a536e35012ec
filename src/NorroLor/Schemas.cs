namespace NorroLor
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Vehicle 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("licensePlate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? LicensePlate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("model", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Model { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("color", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Color { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("year", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? Year { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hasNote", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool? HasNote { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleBrand", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? VehicleBrand { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? VehicleType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("customer", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Customer { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Company { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Company CompanyNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("customerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Customer CustomerNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleBrandNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public VehicleBrand VehicleBrandNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public VehicleType VehicleTypeNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("formAnswers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<FormAnswer>? FormAnswers { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleNotes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<VehicleNote>? VehicleNotes { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class VehicleBrand 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("vehicles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<Vehicle>? Vehicles { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class VehicleNote 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Note { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("vehicle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Vehicle { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("alertType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int AlertType { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Company { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("alertTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public AlertType AlertTypeNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Company CompanyNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("vehicleNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Vehicle VehicleNavigation { get; set; } = default!;

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class VehicleType 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("code", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Code { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Culture { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("vehicles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<Vehicle>? Vehicles { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Voucher 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("item", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Item { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Description { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sellPrice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public double? SellPrice { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Code { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("commissionRate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public double? CommissionRate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("issued", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? Issued { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("current", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? Current { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("limitAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool? LimitAmount { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("color", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Color { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("multipleUse", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool? MultipleUse { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("expiry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? Expiry { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("tax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Tax { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("commissionType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? CommissionType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("service", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Service { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("package", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Package { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("product", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Product { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("onlineItemSetting", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? OnlineItemSetting { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("priceType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int? PriceType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Company { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("commissionTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public CalculationType CommissionTypeNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Company CompanyNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("expiryNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Interval ExpiryNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("onlineItemSettingNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public OnlineItemSetting OnlineItemSettingNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("packageNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Package PackageNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("priceTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public PriceType PriceTypeNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("productNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Product ProductNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("serviceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Service ServiceNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("taxNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Tax TaxNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("commissionGroupItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<CommissionGroupItem>? CommissionGroupItems { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("saleItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<SaleItem>? SaleItems { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("specialItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<SpecialItem>? SpecialItems { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("voucherItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<VoucherItem>? VoucherItems { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class VoucherItem 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Oid { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool IsActive { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? Code { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public double? Value { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("redeemed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public double? Redeemed { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("remaining", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public double? Remaining { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("dateCreate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset DateCreate { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("dateSold", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset? DateSold { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("expiry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset? Expiry { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lastUse", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset? LastUse { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("emailSent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public bool? EmailSent { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recipientName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? RecipientName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recipientPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? RecipientPhone { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recipientEmail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public string? RecipientEmail { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("customer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Customer { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("voucher", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Voucher { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Location { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? Staff { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("saleItem", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid? SaleItem { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("voucherStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int VoucherStatus { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Guid Company { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.DateTimeOffset RecordedOn { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public int Operation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Company CompanyNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("customerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Customer CustomerNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("locationNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Location LocationNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("saleItemNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public SaleItem SaleItemNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Staff StaffNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("voucherNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public Voucher VoucherNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("voucherStatusNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public VoucherStatus VoucherStatusNavigation { get; set; } = default!;

        [Newtonsoft.Json.JsonPropertyAttribute("salePayments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        
        public System.Collections.Generic.ICollection<SalePayment>? SalePayments { get; set; }

    }

}
