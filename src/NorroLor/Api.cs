using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using DorleVo.Data.Enums;

namespace NorroLor {
    #pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
    #pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
    #pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
    #pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
    #pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member '...'"
    #pragma warning disable 8073 // Disable "CS8073 The result of the expression is always 'false' since a value of type 'T' is never equal to 'null' of type 'T?'"
    #pragma warning disable 3016 // Disable "CS3016 Arrays as attribute arguments is not CLS-compliant"
    #pragma warning disable 8603 // Disable "CS8603 Possible null reference return"
    #pragma warning disable 8604 // Disable "CS8604 Possible null reference argument for parameter"
    #pragma warning disable 8625 // Disable "CS8625 Cannot convert null literal to non-nullable reference type"

        /// <summary>Setting.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class Setting
        {
            public Setting()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool IsActive { get; set; }
    
            [Newtonsoft.Json.JsonProperty("audit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Audit { get; set; }
    
            [Newtonsoft.Json.JsonProperty("receiptCustomLine1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string ReceiptCustomLine1 { get; set; }
    
            [Newtonsoft.Json.JsonProperty("receiptFooter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string ReceiptFooter { get; set; }
    
            [Newtonsoft.Json.JsonProperty("receiptCustomerData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? ReceiptCustomerData { get; set; }
    
            [Newtonsoft.Json.JsonProperty("useCashDrawer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? UseCashDrawer { get; set; }
    
            [Newtonsoft.Json.JsonProperty("useCardReader", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? UseCardReader { get; set; }
    
            [Newtonsoft.Json.JsonProperty("commissionDiscount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? CommissionDiscount { get; set; }
    
            [Newtonsoft.Json.JsonProperty("commissionTax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? CommissionTax { get; set; }
    
            [Newtonsoft.Json.JsonProperty("startTimeCalendar", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? StartTimeCalendar { get; set; }
    
            [Newtonsoft.Json.JsonProperty("endTimeCalendar", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? EndTimeCalendar { get; set; }
    
            [Newtonsoft.Json.JsonProperty("showNonWorkingHours", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? ShowNonWorkingHours { get; set; }
    
            [Newtonsoft.Json.JsonProperty("messageFrom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? MessageFrom { get; set; }
    
            [Newtonsoft.Json.JsonProperty("messageTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? MessageTo { get; set; }
    
            [Newtonsoft.Json.JsonProperty("refreshCalendar", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? RefreshCalendar { get; set; }
    
            [Newtonsoft.Json.JsonProperty("customerRequired", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? CustomerRequired { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultGracePeriod", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? DefaultGracePeriod { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultLateFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double? DefaultLateFee { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultDailyLateFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double? DefaultDailyLateFee { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultMaximumLateFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double? DefaultMaximumLateFee { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultSecurityDepositAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double? DefaultSecurityDepositAmount { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultBounceCheckFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double? DefaultBounceCheckFee { get; set; }
    
            [Newtonsoft.Json.JsonProperty("hasIntegration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? HasIntegration { get; set; }
    
            [Newtonsoft.Json.JsonProperty("includeIcs", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? IncludeIcs { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultReminder", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? DefaultReminder { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultSearchType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? DefaultSearchType { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultAppointmentView", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? DefaultAppointmentView { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxProduct", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid? DefaultTaxProduct { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxVoucher", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid? DefaultTaxVoucher { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxService", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid? DefaultTaxService { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxPackage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid? DefaultTaxPackage { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxClassCustomer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid? DefaultTaxClassCustomer { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultLateFeeType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? DefaultLateFeeType { get; set; }
    
            [Newtonsoft.Json.JsonProperty("taxCalculation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? TaxCalculation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("appointmentColorSource", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? AppointmentColorSource { get; set; }
    
            [Newtonsoft.Json.JsonProperty("weekStartDay", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? WeekStartDay { get; set; }
    
            [Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Company { get; set; }
    
            [Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset RecordedOn { get; set; }
    
            [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Operation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("appointmentColorSourceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public AppointmentColorSource AppointmentColorSourceNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Company CompanyNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultAppointmentViewNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public AppointmentView DefaultAppointmentViewNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultLateFeeTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public CalculationType DefaultLateFeeTypeNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultReminderNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Interval DefaultReminderNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultSearchTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SearchType DefaultSearchTypeNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxClassCustomerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Tax DefaultTaxClassCustomerNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxPackageNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Tax DefaultTaxPackageNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxProductNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Tax DefaultTaxProductNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxServiceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Tax DefaultTaxServiceNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("defaultTaxVoucherNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Tax DefaultTaxVoucherNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("taxCalculationNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public TaxCalculation TaxCalculationNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("weekStartDayNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public WeekStartDay WeekStartDayNavigation { get; set; }    
        }
    
        /// <summary>SlotDTO.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class SlotDTO
        {
            public SlotDTO()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Id { get; set; }
    
            [Newtonsoft.Json.JsonProperty("start", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset Start { get; set; }
    
            [Newtonsoft.Json.JsonProperty("end", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset End { get; set; }
    
            [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Location { get; set; }
    
            [Newtonsoft.Json.JsonProperty("staff", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Staff { get; set; }    
        }
    
        /// <summary>Sm.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class Sm
        {
            public Sm()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool IsActive { get; set; }
    
            [Newtonsoft.Json.JsonProperty("quantity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Quantity { get; set; }
    
            [Newtonsoft.Json.JsonProperty("price", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double Price { get; set; }
    
            [Newtonsoft.Json.JsonProperty("currency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Currency { get; set; }
    
            [Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset RecordedOn { get; set; }
    
            [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Operation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("smsRecharges", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<SmsRecharge> SmsRecharges { get; set; }    
        }
    
        /// <summary>SmsRecharge.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class SmsRecharge
        {
            public SmsRecharge()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool IsActive { get; set; }
    
            [Newtonsoft.Json.JsonProperty("date", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset Date { get; set; }
    
            [Newtonsoft.Json.JsonProperty("smsRechargeStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int SmsRechargeStatus { get; set; }
    
            [Newtonsoft.Json.JsonProperty("sms", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Sms { get; set; }
    
            [Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Company { get; set; }
    
            [Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset RecordedOn { get; set; }
    
            [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Operation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Company CompanyNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("smsNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Sm SmsNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("smsRechargeStatusNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public SmsRechargeStatus SmsRechargeStatusNavigation { get; set; }    
        }
    
        /// <summary>SmsRechargeStatus.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class SmsRechargeStatus
        {
            public SmsRechargeStatus()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool IsActive { get; set; }
    
            [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Name { get; set; }
    
            [Newtonsoft.Json.JsonProperty("code", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Code { get; set; }
    
            [Newtonsoft.Json.JsonProperty("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Culture { get; set; }
    
            [Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset RecordedOn { get; set; }
    
            [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Operation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("smsRecharges", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<SmsRecharge> SmsRecharges { get; set; }    
        }
    
        /// <summary>Special.</summary>
        [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
        public class Special
        {
            public Special()
            {
            }
    
            [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Oid { get; set; }
    
            [Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool IsActive { get; set; }
    
            [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Name { get; set; }
    
            [Newtonsoft.Json.JsonProperty("discount", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public double Discount { get; set; }
    
            [Newtonsoft.Json.JsonProperty("display", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string Display { get; set; }
    
            [Newtonsoft.Json.JsonProperty("sunday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Sunday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("monday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Monday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("tuesday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Tuesday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("wednesday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Wednesday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("thursday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Thursday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("friday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Friday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("saturday", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool? Saturday { get; set; }
    
            [Newtonsoft.Json.JsonProperty("start", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? Start { get; set; }
    
            [Newtonsoft.Json.JsonProperty("end", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset? End { get; set; }
    
            [Newtonsoft.Json.JsonProperty("specificDays", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public bool SpecificDays { get; set; }
    
            [Newtonsoft.Json.JsonProperty("discountType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int DiscountType { get; set; }
    
            [Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Guid Company { get; set; }
    
            [Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.DateTimeOffset RecordedOn { get; set; }
    
            [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int Operation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public Company CompanyNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("discountTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public CalculationType DiscountTypeNavigation { get; set; }
    
            [Newtonsoft.Json.JsonProperty("specialItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<SpecialItem> SpecialItems { get; set; }    
        }
}
