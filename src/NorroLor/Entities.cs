/*
 * Newtonsoft.Json records for business data: customers, pets, staff, sales with their lines and
 * payments, stock, tasks, messages, taxes and lookups. Each class opens with the same shared
 * members (oid, isActive, recordedOn, operation and, on every class but Company, the owning
 * company Guid) and then adds its own. Links to other records often come in pairs: a foreign key,
 * Guid or int, beside a Navigation property holding the nested object. Both are read from their
 * own keys, and neither fills the other. DisallowNull members tolerate a missing key but throw on
 * an explicit null, and null members are omitted when writing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorroLor;

public partial class Appliance
{
    /// <summary>
    /// Every member here is DisallowNull, so an empty object {} still deserializes. It yields
    /// Guid.Empty, false, Guid.Empty, DateTimeOffset.MinValue and 0 in that order.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    /// <summary>
    /// A record sent without isActive reads as inactive, because the bool defaults to false.
    /// </summary>
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    /// <summary>
    /// Company is the owning company's Guid, used as a reference and not as this record's identity.
    /// A missing key gives Guid.Empty.
    /// </summary>
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    /// <summary>
    /// DateTimeOffset keeps the sender's offset, and equality compares instants, so 10:00 +02:00
    /// equals 08:00 +00:00.
    /// </summary>
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    /// <summary>
    /// A bare int with no range check, so any integer in the JSON is accepted and written back
    /// unchanged.
    /// </summary>
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class CancellationReason
{
    /// <summary>
    /// CancellationReason adds only a name and an optional nested Company to the shared members.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Filled only when the JSON nests a company object. The Company Guid above is read separately,
    /// so the Guid can be set while this stays null.
    /// </summary>
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// A null name is omitted on write, so the receiver sees no name key at all.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
}

public partial class CashFlow
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    /// <summary>
    /// On CashFlow, as elsewhere, IsActive is a required bool, so a movement sent without it reads
    /// as inactive.
    /// </summary>
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// CashFlowType is a required int beside its CashFlowTypeNavigation object. A missing key gives
    /// type 0, not null.
    /// </summary>
    [JsonProperty("cashFlowType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int CashFlowType { get; set; }
    [JsonProperty("cashFlowTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public CashFlowType CashFlowTypeNavigation { get; set; }
    /// <summary>
    /// The movement date cannot be null. A missing key leaves DateTimeOffset.MinValue, which sorts
    /// before any real date.
    /// </summary>
    [JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset Date { get; set; }
    /// <summary>
    /// Location and Staff are optional Guids with no navigation object on CashFlow, so resolving
    /// them needs a separate lookup.
    /// </summary>
    [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Location { get; set; }
    /// <summary>
    /// ObjectOid is an untyped Guid, and nothing in CashFlow says which kind of record it points
    /// at.
    /// </summary>
    [JsonProperty("objectOid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? ObjectOid { get; set; }
    [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Staff { get; set; }
    /// <summary>
    /// Null and 0 differ here: a null value is omitted from the JSON, while 0 is written.
    /// </summary>
    [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Value { get; set; }
}

public partial class City
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// State is optional, and StateNavigation below is filled only when the JSON nests the state
    /// object.
    /// </summary>
    [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? State { get; set; }
    [JsonProperty("stateNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public State StateNavigation { get; set; }
}

public partial class ClosedDate
{
    /// <summary>
    /// ClosedDate holds only the shared members, so RecordedOn is its only date.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Company
{
    /// <summary>
    /// Company has no company Guid of its own. Other records point at it through their Company
    /// members and CompanyNavigation objects.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// Status and Subscription are int? here but plain int on AuthenticationResponseDTO. A company
    /// object may therefore carry no status, while that profile always holds a number.
    /// </summary>
    [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Status { get; set; }
    [JsonProperty("subscription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Subscription { get; set; }
    /// <summary>
    /// SubscriptionNavigation holds the nested Subscription object when the JSON includes one. The
    /// int key above is read independently.
    /// </summary>
    [JsonProperty("subscriptionNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Subscription SubscriptionNavigation { get; set; }
    /// <summary>
    /// Stored as text, and nothing here checks that it is a web address.
    /// </summary>
    [JsonProperty("website", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Website { get; set; }
}

public partial class Customer
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// This flag has three states: true, false, or null when the key is absent or null. A null is
    /// omitted on write, so the receiver sees no key rather than false.
    /// </summary>
    [JsonProperty("acceptMarketing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? AcceptMarketing { get; set; }
    /// <summary>
    /// Added and Birthday are optional DateTimeOffset values, and null means no date.
    /// </summary>
    [JsonProperty("added", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Added { get; set; }
    [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address { get; set; }
    [JsonProperty("address2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address2 { get; set; }
    /// <summary>
    /// If shown through DateFormatConverter, a birthday stored at 00:00 +00:00 reads as the
    /// previous day on a device at UTC-3, because the converter shifts offsets to local time first.
    /// </summary>
    [JsonProperty("birthday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Birthday { get; set; }
    /// <summary>
    /// City is a Guid only: Customer declares no CityNavigation, unlike Staff and Supplier.
    /// </summary>
    [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? City { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    /// <summary>
    /// Gender is the int key and GenderNavigation the nested object. MessageType below follows the
    /// same pattern.
    /// </summary>
    [JsonProperty("gender", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Gender { get; set; }
    [JsonProperty("genderNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Gender GenderNavigation { get; set; }
    /// <summary>
    /// These Has flags are bool? on Customer and can be null, whereas Pet's HasAllergy and HasNote
    /// are plain bools that read false when missing.
    /// </summary>
    [JsonProperty("hasAllergy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasAllergy { get; set; }
    [JsonProperty("hasFormula", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasFormula { get; set; }
    [JsonProperty("hasNote", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasNote { get; set; }
    [JsonProperty("hasStaff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasStaff { get; set; }
    /// <summary>
    /// Id is a free text field separate from the Guid Oid, and nothing ties the two together.
    /// </summary>
    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Id { get; set; }
    /// <summary>
    /// MaritalStatus is only an int, with no navigation object beside it.
    /// </summary>
    [JsonProperty("maritalStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? MaritalStatus { get; set; }
    [JsonProperty("messageType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? MessageType { get; set; }
    [JsonProperty("messageTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public MessageType MessageTypeNavigation { get; set; }
    /// <summary>
    /// MobileFormatConverter shows its not-set text for null or blank values, so a number made only
    /// of spaces displays as not set.
    /// </summary>
    [JsonProperty("mobile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Mobile { get; set; }
    /// <summary>
    /// NameFormatConverter splits on spaces and upper-cases the first letters of the first and last
    /// words. "north west gate" becomes "NG", a single word gives its first letter, and null or
    /// blank gives empty text.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// A null password is omitted when writing, so an update without it sends no password key.
    /// </summary>
    [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Password { get; set; }
    /// <summary>
    /// PhoneFormatConverter shows the PhoneNotSet text for a null or blank phone.
    /// </summary>
    [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Phone { get; set; }
    /// <summary>
    /// Kept as text rather than a number, so leading zeros such as 01234 survive.
    /// </summary>
    [JsonProperty("zipCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string ZipCode { get; set; }
}

public partial class FormAnswer
{
    /// <summary>
    /// FormAnswer has only the shared members, with no question or answer text declared.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class FormOfPayment
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// The payment kind is a required int. A missing key gives 0, and the nested
    /// FormOfPaymentTypeNavigation object then stays null.
    /// </summary>
    [JsonProperty("formOfPaymentType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int FormOfPaymentType { get; set; }
    [JsonProperty("formOfPaymentTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public FormOfPaymentType FormOfPaymentTypeNavigation { get; set; }
    /// <summary>
    /// A null name is dropped from the written JSON.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
}

public partial class Lease
{
    /// <summary>
    /// Lease has only the shared members.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Location
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Address, Email, Id, Name and Phone are free text, and each is dropped from the JSON when
    /// null.
    /// </summary>
    [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    /// <summary>
    /// The End and Start pairs give opening hours per weekday. AppHelper.GetLocationHours picks
    /// today's pair from DateTime.Now.DayOfWeek and returns null if either half is null, so a day
    /// with only a start counts as closed.
    /// </summary>
    [JsonProperty("endFriday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndFriday { get; set; }
    [JsonProperty("endMonday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndMonday { get; set; }
    [JsonProperty("endSaturday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndSaturday { get; set; }
    [JsonProperty("endSunday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndSunday { get; set; }
    [JsonProperty("endThursday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndThursday { get; set; }
    [JsonProperty("endTuesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndTuesday { get; set; }
    [JsonProperty("endWednesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? EndWednesday { get; set; }
    /// <summary>
    /// Id is text and is distinct from the Guid Oid.
    /// </summary>
    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Id { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Phone { get; set; }
    /// <summary>
    /// GetLocationHours keeps each value's clock time through .DateTime and drops the offset. A
    /// StartMonday of 09:00 +02:00 therefore gives 09:00 on a device in any zone, and the date part
    /// is whatever was stored, not today.
    /// </summary>
    [JsonProperty("startFriday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartFriday { get; set; }
    [JsonProperty("startMonday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartMonday { get; set; }
    /// <summary>
    /// In GetLocationHours, Saturday is reached through the default arm of the switch rather than
    /// its own case.
    /// </summary>
    [JsonProperty("startSaturday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartSaturday { get; set; }
    [JsonProperty("startSunday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartSunday { get; set; }
    [JsonProperty("startThursday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartThursday { get; set; }
    [JsonProperty("startTuesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartTuesday { get; set; }
    [JsonProperty("startWednesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? StartWednesday { get; set; }
}

public partial class Message
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Appointment, Customer, Staff and Tenant are optional Guids, so a message may point at any
    /// mix of them, or none.
    /// </summary>
    [JsonProperty("appointment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Appointment { get; set; }
    [JsonProperty("customer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Customer { get; set; }
    /// <summary>
    /// DateCreated cannot be null, and a missing key leaves DateTimeOffset.MinValue. Sent below
    /// stays null in the same case.
    /// </summary>
    [JsonProperty("dateCreated", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset DateCreated { get; set; }
    /// <summary>
    /// MessageStatus, MessageType and NotificationType are required ints, each with its own nested
    /// object beside it.
    /// </summary>
    [JsonProperty("messageStatus", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int MessageStatus { get; set; }
    [JsonProperty("messageStatusNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public MessageStatus MessageStatusNavigation { get; set; }
    /// <summary>
    /// MessageType is a plain int on Message but int? on Customer and NotificationSetting, so a
    /// missing key here reads 0 rather than null.
    /// </summary>
    [JsonProperty("messageType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int MessageType { get; set; }
    [JsonProperty("messageTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public MessageType MessageTypeNavigation { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    [JsonProperty("notificationType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int NotificationType { get; set; }
    [JsonProperty("notificationTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public NotificationType NotificationTypeNavigation { get; set; }
    /// <summary>
    /// Sent is nullable, and a null Sent is left out of the written JSON.
    /// </summary>
    [JsonProperty("sent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Sent { get; set; }
    [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Staff { get; set; }
    /// <summary>
    /// Tenant refers to a Tenant record by Guid. No TenantNavigation is declared.
    /// </summary>
    [JsonProperty("tenant", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Tenant { get; set; }
}

public partial class Note
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// Date is required, so a note sent without it is dated DateTimeOffset.MinValue.
    /// </summary>
    [JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset Date { get; set; }
    /// <summary>
    /// On Note, Message is the note's text, typed string, not the Message class.
    /// </summary>
    [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Message { get; set; }
    /// <summary>
    /// The staff link is an optional Guid. StaffNavigation is filled only when the staff object is
    /// nested.
    /// </summary>
    [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Staff { get; set; }
    [JsonProperty("staffNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Staff StaffNavigation { get; set; }
}

public partial class NotificationSetting
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Body, Sms and Subject are separate texts, and each null one is left out of the JSON.
    /// </summary>
    [JsonProperty("body", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Body { get; set; }
    /// <summary>
    /// IsEnabled cannot be null, so a setting received without it reads as false.
    /// </summary>
    [JsonProperty("isEnabled", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsEnabled { get; set; }
    /// <summary>
    /// MessageType is optional here, while NotificationType below is required. A setting may omit
    /// the message kind but always has a notification kind, 0 when missing.
    /// </summary>
    [JsonProperty("messageType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? MessageType { get; set; }
    [JsonProperty("messageTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public MessageType MessageTypeNavigation { get; set; }
    [JsonProperty("notificationType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int NotificationType { get; set; }
    [JsonProperty("notificationTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public NotificationType NotificationTypeNavigation { get; set; }
    [JsonProperty("sms", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Sms { get; set; }
    [JsonProperty("subject", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Subject { get; set; }
}

public partial class Owner
{
    /// <summary>
    /// Owner has only the shared members.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Payroll
{
    /// <summary>
    /// Payroll has only the shared members, with no amount or period declared.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Permission
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Create, Delete, Export, Update and View are required bools. Each one missing from the JSON
    /// reads as false, and a null one fails deserialization.
    /// </summary>
    [JsonProperty("create", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Create { get; set; }
    [JsonProperty("delete", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Delete { get; set; }
    [JsonProperty("detail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Detail { get; set; }
    /// <summary>
    /// Entity is the int key of the covered entity. EntityNavigation holds the nested object when
    /// it is sent.
    /// </summary>
    [JsonProperty("entity", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Entity { get; set; }
    [JsonProperty("entityNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Entity EntityNavigation { get; set; }
    [JsonProperty("export", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Export { get; set; }
    /// <summary>
    /// Role is a required Guid, so a missing key gives Guid.Empty.
    /// </summary>
    [JsonProperty("role", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Role { get; set; }
    [JsonProperty("update", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Update { get; set; }
    [JsonProperty("view", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool View { get; set; }
}

public partial class Pet
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Arthritic, Bites, Epileptic, HasAllergy, HasNote, Noisy, Shy and SoilsCage are plain
    /// required bools. Missing keys read as false, so an absent flag and a definite no look the
    /// same.
    /// </summary>
    [JsonProperty("arthritic", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Arthritic { get; set; }
    /// <summary>
    /// Birthday is optional, and null is omitted on write.
    /// </summary>
    [JsonProperty("birthday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Birthday { get; set; }
    [JsonProperty("bites", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Bites { get; set; }
    /// <summary>
    /// Breed, Color, Microchip and Name are free text. Color is not parsed as a colour here.
    /// </summary>
    [JsonProperty("breed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Breed { get; set; }
    [JsonProperty("color", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Color { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// Every pet carries a Customer Guid that cannot be null, so a pet received without it gets
    /// Guid.Empty.
    /// </summary>
    [JsonProperty("customer", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Customer { get; set; }
    /// <summary>
    /// The nested owner object is filled only when it is present in the JSON.
    /// </summary>
    [JsonProperty("customerNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Customer CustomerNavigation { get; set; }
    [JsonProperty("epileptic", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Epileptic { get; set; }
    [JsonProperty("gender", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Gender { get; set; }
    [JsonProperty("genderNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Gender GenderNavigation { get; set; }
    [JsonProperty("hasAllergy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool HasAllergy { get; set; }
    [JsonProperty("hasNote", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool HasNote { get; set; }
    [JsonProperty("microchip", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Microchip { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("noisy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Noisy { get; set; }
    /// <summary>
    /// PetType is an optional int with PetTypeNavigation beside it. Null means no type and is
    /// omitted on write.
    /// </summary>
    [JsonProperty("petType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? PetType { get; set; }
    [JsonProperty("petTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public PetType PetTypeNavigation { get; set; }
    [JsonProperty("shy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool Shy { get; set; }
    [JsonProperty("soilsCage", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool SoilsCage { get; set; }
}

public partial class PetNote
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// AlertType is a required int, so a note sent without it has type 0.
    /// </summary>
    [JsonProperty("alertType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int AlertType { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    /// <summary>
    /// Pet links the note to a Pet by a required Guid, and there is no nested pet object.
    /// </summary>
    [JsonProperty("pet", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Pet { get; set; }
}

public partial class Product
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Barcode is text, as on ItemDTO, so leading zeros and letters are kept.
    /// </summary>
    [JsonProperty("barcode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Barcode { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Description { get; set; }
    /// <summary>
    /// HasStock and HasSupplier are nullable flags, unlike Pet's required bools.
    /// </summary>
    [JsonProperty("hasStock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasStock { get; set; }
    [JsonProperty("hasSupplier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasSupplier { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    /// <summary>
    /// OnlineItemSetting and PriceType are optional ints with no navigation object.
    /// </summary>
    [JsonProperty("onlineItemSetting", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? OnlineItemSetting { get; set; }
    [JsonProperty("priceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? PriceType { get; set; }
    /// <summary>
    /// SellPrice may be null, which differs from a price of 0: null is omitted on write, while 0 is
    /// sent.
    /// </summary>
    [JsonProperty("sellPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? SellPrice { get; set; }
}

public partial class ProductStock
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Location and Product are both required Guids, so each stock row names one product at one
    /// location. Missing keys give Guid.Empty.
    /// </summary>
    [JsonProperty("location", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Location { get; set; }
    /// <summary>
    /// OnHand is a double, so fractional quantities such as 2.5 are kept. Null means no figure and
    /// is omitted.
    /// </summary>
    [JsonProperty("onHand", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? OnHand { get; set; }
    [JsonProperty("product", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Product { get; set; }
}

public partial class Recurrence
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Frequency and Repeat are optional ints, and a null one is left out of the JSON.
    /// </summary>
    [JsonProperty("frequency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Frequency { get; set; }
    [JsonProperty("repeat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Repeat { get; set; }
}

public partial class Resource
{
    /// <summary>
    /// Resource has only the shared members.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Role
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Description { get; set; }
    /// <summary>
    /// Name and Description are text. Staff records point at a role through their Role Guid and
    /// RoleNavigation.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
}

public partial class Sale
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Appointment and Customer are optional, so a sale can stand without either. Only Customer has
    /// a nested object.
    /// </summary>
    [JsonProperty("appointment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Appointment { get; set; }
    /// <summary>
    /// Change, Paid, Refund, Subtotal, Tip and Total are nullable doubles. Null and 0 differ, and
    /// null members are not sent.
    /// </summary>
    [JsonProperty("change", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Change { get; set; }
    [JsonProperty("customer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Customer { get; set; }
    [JsonProperty("customerNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Customer CustomerNavigation { get; set; }
    /// <summary>
    /// Date is nullable on Sale, whereas Note, CashFlow and TaskStaff require theirs.
    /// </summary>
    [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Date { get; set; }
    [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Location { get; set; }
    /// <summary>
    /// LocationNavigation lets a sale carry its Location object, including the weekday Start and
    /// End values.
    /// </summary>
    [JsonProperty("locationNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Location LocationNavigation { get; set; }
    [JsonProperty("paid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Paid { get; set; }
    [JsonProperty("refund", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Refund { get; set; }
    /// <summary>
    /// SaleStatus is a required int, so a sale without it reads status 0.
    /// </summary>
    [JsonProperty("saleStatus", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int SaleStatus { get; set; }
    [JsonProperty("saleStatusNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public SaleStatus SaleStatusNavigation { get; set; }
    [JsonProperty("subtotal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Subtotal { get; set; }
    [JsonProperty("tip", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Tip { get; set; }
    /// <summary>
    /// If shown through CurrencyFormatConverter, a null Total shows as empty text and 12.5 shows as
    /// $12.50 under en-US.
    /// </summary>
    [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Total { get; set; }
}

public partial class SaleItem
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// DiscountFormatConverter shows a discount only when it is a non-zero double. Under en-US, 2.5
    /// gives a minus sign, the Discount resource text and $2.50, while null or 0 gives empty text.
    /// </summary>
    [JsonProperty("discount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Discount { get; set; }
    /// <summary>
    /// Item is text, while Package, Product, Service and Voucher are optional Guids. Only Product
    /// has a nested object.
    /// </summary>
    [JsonProperty("item", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Item { get; set; }
    [JsonProperty("package", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Package { get; set; }
    [JsonProperty("pet", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Pet { get; set; }
    /// <summary>
    /// Price and Subtotal are nullable doubles, and null ones are omitted on write.
    /// </summary>
    [JsonProperty("price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Price { get; set; }
    [JsonProperty("product", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Product { get; set; }
    [JsonProperty("productNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Product ProductNavigation { get; set; }
    /// <summary>
    /// Quantity is a double, so part quantities are kept.
    /// </summary>
    [JsonProperty("quantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Quantity { get; set; }
    /// <summary>
    /// Sale is the required Guid of the owning sale. SaleNavigation is filled only when the sale is
    /// nested.
    /// </summary>
    [JsonProperty("sale", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Sale { get; set; }
    [JsonProperty("saleNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Sale SaleNavigation { get; set; }
    [JsonProperty("service", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Service { get; set; }
    /// <summary>
    /// Staff is optional, with StaffNavigation nested only when it is sent.
    /// </summary>
    [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Staff { get; set; }
    [JsonProperty("staffNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Staff StaffNavigation { get; set; }
    [JsonProperty("subtotal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Subtotal { get; set; }
    /// <summary>
    /// Tax here is a Guid, whereas ItemDTO.Tax is a whole Tax object. TaxCalculation and TaxRate
    /// beside it are optional numbers.
    /// </summary>
    [JsonProperty("tax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Tax { get; set; }
    [JsonProperty("taxCalculation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? TaxCalculation { get; set; }
    [JsonProperty("taxRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? TaxRate { get; set; }
    /// <summary>
    /// A null line total is omitted from the written JSON, while 0 is sent.
    /// </summary>
    [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Total { get; set; }
    [JsonProperty("voucher", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Voucher { get; set; }
}

public partial class SalePayment
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// FormOfPayment and Sale are required Guids, so each payment names one sale and one payment
    /// method. A missing key gives Guid.Empty.
    /// </summary>
    [JsonProperty("formOfPayment", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid FormOfPayment { get; set; }
    [JsonProperty("formOfPaymentNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public FormOfPayment FormOfPaymentNavigation { get; set; }
    [JsonProperty("sale", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Sale { get; set; }
    /// <summary>
    /// Value is a required plain double: unlike Sale.Paid it cannot be null, and a missing key
    /// gives 0.
    /// </summary>
    [JsonProperty("value", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public double Value { get; set; }
}

public partial class Service
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Color is kept as text, and nothing here parses it.
    /// </summary>
    [JsonProperty("color", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Color { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Description { get; set; }
    /// <summary>
    /// HasProduct is a nullable bool, while HasResource is typed as a nullable int.
    /// </summary>
    [JsonProperty("hasProduct", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasProduct { get; set; }
    [JsonProperty("hasResource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? HasResource { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    [JsonProperty("onlineItemSetting", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? OnlineItemSetting { get; set; }
    /// <summary>
    /// PriceType and SellPrice match Product's: optional, and dropped from the JSON when null.
    /// </summary>
    [JsonProperty("priceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? PriceType { get; set; }
    [JsonProperty("sellPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? SellPrice { get; set; }
}

public partial class ServiceProduct
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Joins one Product to one Service through two required Guids. Quantity is an optional double,
    /// so half a product is allowed.
    /// </summary>
    [JsonProperty("product", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Product { get; set; }
    [JsonProperty("productNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Product ProductNavigation { get; set; }
    [JsonProperty("quantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Quantity { get; set; }
    [JsonProperty("service", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Service { get; set; }
}

public partial class SpecialItem
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Special is a required Guid with SpecialNavigation beside it. ItemDTO.SpecialItems carries a
    /// list of these records.
    /// </summary>
    [JsonProperty("special", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Special { get; set; }
    [JsonProperty("specialNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Special SpecialNavigation { get; set; }
}

public partial class Staff
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address { get; set; }
    [JsonProperty("address2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address2 { get; set; }
    /// <summary>
    /// AllSchedules is a nullable bool here and on AuthenticationResponseDTO alike.
    /// </summary>
    [JsonProperty("allSchedules", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? AllSchedules { get; set; }
    /// <summary>
    /// AvailableOnline is nullable, so staff sent without it read null rather than false.
    /// </summary>
    [JsonProperty("availableOnline", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? AvailableOnline { get; set; }
    [JsonProperty("birthday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Birthday { get; set; }
    /// <summary>
    /// BloodType follows the int-plus-navigation pattern and is optional.
    /// </summary>
    [JsonProperty("bloodType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? BloodType { get; set; }
    [JsonProperty("bloodTypeNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public BloodType BloodTypeNavigation { get; set; }
    [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? City { get; set; }
    /// <summary>
    /// CityNavigation holds the nested City, which can nest its own StateNavigation, so one staff
    /// record may carry city and state together.
    /// </summary>
    [JsonProperty("cityNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public City CityNavigation { get; set; }
    /// <summary>
    /// Color is plain text here, and nothing parses it.
    /// </summary>
    [JsonProperty("color", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Color { get; set; }
    /// <summary>
    /// CommissionGroup is optional, with its nested object beside it.
    /// </summary>
    [JsonProperty("commissionGroup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? CommissionGroup { get; set; }
    [JsonProperty("commissionGroupNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public CommissionGroup CommissionGroupNavigation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// EmailFormatConverter shows the EmailNotSet text when this is null or blank.
    /// </summary>
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("gender", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Gender { get; set; }
    [JsonProperty("genderNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Gender GenderNavigation { get; set; }
    [JsonProperty("hasService", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasService { get; set; }
    /// <summary>
    /// HasVacation is only a flag. AppHelper.GetVacation does not read it and instead filters the
    /// in-memory vacation list by Staff Guid.
    /// </summary>
    [JsonProperty("hasVacation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasVacation { get; set; }
    /// <summary>
    /// HasWorkingHour is only a flag. AppHelper.GetWorkingHours ignores it and returns null for
    /// every staff Guid.
    /// </summary>
    [JsonProperty("hasWorkingHour", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasWorkingHour { get; set; }
    /// <summary>
    /// Id is a text code beside the Guid Oid.
    /// </summary>
    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Id { get; set; }
    /// <summary>
    /// Location is an optional Guid. LocationNavigation, when nested, is the Location object whose
    /// weekday Start and End values GetLocationHours reads.
    /// </summary>
    [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Location { get; set; }
    [JsonProperty("locationNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Location LocationNavigation { get; set; }
    [JsonProperty("mobile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Mobile { get; set; }
    /// <summary>
    /// Through NameFormatConverter, a one-word name gives a single initial and a longer one gives
    /// two.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// A null password is left out of the written JSON.
    /// </summary>
    [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Password { get; set; }
    [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Phone { get; set; }
    /// <summary>
    /// Role and RoleNavigation are both optional, so a staff record may have neither.
    /// </summary>
    [JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Role { get; set; }
    [JsonProperty("roleNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Role RoleNavigation { get; set; }
    /// <summary>
    /// StaffGroup points at a StaffGroup record, which holds only the shared members.
    /// </summary>
    [JsonProperty("staffGroup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? StaffGroup { get; set; }
    [JsonProperty("staffGroupNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public StaffGroup StaffGroupNavigation { get; set; }
    /// <summary>
    /// Kept as text, so leading zeros survive.
    /// </summary>
    [JsonProperty("zipCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string ZipCode { get; set; }
}

public partial class StaffGroup
{
    /// <summary>
    /// StaffGroup has only the shared members. Staff records refer to it by their StaffGroup Guid.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}

public partial class Supplier
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address { get; set; }
    [JsonProperty("address2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Address2 { get; set; }
    /// <summary>
    /// City and CityNavigation follow the same pattern as on Staff.
    /// </summary>
    [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? City { get; set; }
    [JsonProperty("cityNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public City CityNavigation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    /// <summary>
    /// HasContact is a nullable flag, so null and false differ.
    /// </summary>
    [JsonProperty("hasContact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasContact { get; set; }
    [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Id { get; set; }
    [JsonProperty("mobile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Mobile { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Phone { get; set; }
    /// <summary>
    /// Website is free text, and nothing checks its form.
    /// </summary>
    [JsonProperty("website", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Website { get; set; }
    [JsonProperty("zipCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string ZipCode { get; set; }
}

public partial class TaskStaff
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    [JsonProperty("companyNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Company CompanyNavigation { get; set; }
    /// <summary>
    /// Date is required, while Start and Deadline are optional. A task sent without Date gets
    /// DateTimeOffset.MinValue.
    /// </summary>
    [JsonProperty("date", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset Date { get; set; }
    /// <summary>
    /// If shown through DateFormatConverter, a null deadline shows as empty text.
    /// </summary>
    [JsonProperty("deadline", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Deadline { get; set; }
    [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Description { get; set; }
    [JsonProperty("note", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Note { get; set; }
    /// <summary>
    /// Priority is an optional int with PriorityNavigation beside it.
    /// </summary>
    [JsonProperty("priority", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Priority { get; set; }
    [JsonProperty("priorityNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Priority PriorityNavigation { get; set; }
    /// <summary>
    /// Staff and StaffCreate are both optional Guids. Only Staff has a nested StaffNavigation
    /// object.
    /// </summary>
    [JsonProperty("staff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Staff { get; set; }
    [JsonProperty("staffCreate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? StaffCreate { get; set; }
    [JsonProperty("staffNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Staff StaffNavigation { get; set; }
    [JsonProperty("start", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? Start { get; set; }
    /// <summary>
    /// TaskStatus is a required int, 0 when missing, with TaskStatusNavigation holding the nested
    /// object.
    /// </summary>
    [JsonProperty("taskStatus", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int TaskStatus { get; set; }
    [JsonProperty("taskStatusNavigation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public TaskStatus TaskStatusNavigation { get; set; }
}

public partial class Tax
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Rate is a required double: a tax received without it reads 0, and a null rate fails
    /// deserialization, including when the tax is nested inside ItemDTO.
    /// </summary>
    [JsonProperty("rate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public double Rate { get; set; }
}

public partial class Tenant
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
    /// <summary>
    /// Email, Mobile, Name and Phone are free text. Message.Tenant refers to a tenant by Guid.
    /// </summary>
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("mobile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Mobile { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Phone { get; set; }
}

public partial class WorkingHourStaff
{
    /// <summary>
    /// WorkingHourStaff has only the shared members, with no start or end times.
    /// AppHelper.GetWorkingHours returns null for every staff Guid without reading it.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("recordedOn", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset RecordedOn { get; set; }
    [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Operation { get; set; }
}
