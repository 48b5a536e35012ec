/*
 * Declares plain data holders that Json.NET fills from lookup records keyed by camelCase names
 * such as "oid" and "code". Every class shares the Oid, Name, Code and Culture quartet, and a few
 * add flags, a display name, an ISO string or an optional Value. The attributes apply one rule set
 * throughout: number and flag keys may be absent but never null, text keys and Value accept null,
 * and null properties are left out when writing. Each class is partial, so other declarations may
 * add members to the same type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorroLor;

public partial class AlertType
{
    /// <summary>
    /// DisallowNull lets the "oid" key be missing, which leaves Oid at 0, but an explicit null
    /// fails deserialization with a JsonSerializationException.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    /// <summary>
    /// Required.Default accepts a missing or null "name"; either way Name stays null, and
    /// NullValueHandling.Ignore then drops it when serializing.
    /// </summary>
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// Code is read from its own key, apart from Oid, so a record can carry different values in
    /// each; nothing here ties Code to the constant AlertTypeEnum.Nincs or checks it against any
    /// enum.
    /// </summary>
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class AvailableFor
{
    /// <summary>
    /// Round trip example: reading {"oid":3} gives Oid 3, Code 0, and Name and Culture null;
    /// writing it back yields {"oid":3,"code":0} because only the null strings are skipped.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class BloodType
{
    /// <summary>
    /// A JSON number outside the Int32 range cannot be read into Oid or Code and stops
    /// deserialization of the whole object.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class CalculationType
{
    /// <summary>
    /// Under default settings, JSON keys with no matching property are skipped, so extra fields in
    /// a record load without error and are lost on re-serialization.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class CashFlowType
{
    /// <summary>
    /// An Oid or Code of 0 cannot be told apart from a missing key, so a lookup whose real code is
    /// 0 looks the same as one lacking "code".
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Category
{
    /// <summary>
    /// Nothing in the class enforces unique Oid values: a list holding two entries with the same
    /// Oid deserializes without complaint, while a ToDictionary keyed on Oid throws
    /// ArgumentException on the duplicate.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    /// <summary>
    /// Culture is kept as the raw string from the record; no parsing into a CultureInfo happens
    /// here, so an unknown culture name is carried through unchecked.
    /// </summary>
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Channel
{
    /// <summary>
    /// Json.NET falls back to a case-insensitive name match, so a key spelled "Oid" or "CODE" still
    /// fills these properties.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ClassFrequencyStatus
{
    /// <summary>
    /// The setters are public, so any holder of an instance can change Oid or Code after loading;
    /// the class keeps no invariant between its four values.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ClassStatus
{
    /// <summary>
    /// Serialization writes properties in declaration order, so output always starts with "oid" and
    /// has "code" before "culture" when both are present.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Country
{
    /// <summary>
    /// Country extends the common four with DisplayName and Iso, both optional strings following
    /// the same null rules as Name.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    /// <summary>
    /// DisplayName and Name are read from separate keys; one being set does not fill the other, so
    /// each may be null independently.
    /// </summary>
    [JsonProperty("displayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string DisplayName { get; set; }
    /// <summary>
    /// Iso is held as text rather than a number, so leading zeros or letters in the source value
    /// survive deserialization unchanged.
    /// </summary>
    [JsonProperty("iso", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Iso { get; set; }
}

public partial class ExpenseCategory
{
    /// <summary>
    /// An empty JSON object {} is valid input: every DisallowNull key may be omitted, leaving Oid
    /// and Code at 0 and the strings null.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ExpenseStatus
{
    /// <summary>
    /// Reading a JSON array of these records gives one object per element in source order; no
    /// sorting by Oid or Code is applied.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ExtraTimeType
{
    /// <summary>
    /// Because the int properties cannot hold null, NullValueHandling.Ignore never removes Oid or
    /// Code from output; it only affects Name and Culture.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class FormOfPaymentType
{
    /// <summary>
    /// Deserialization uses the parameterless constructor and then the setters, so a partial JSON
    /// record leaves the properties it lacks at their CLR defaults rather than failing.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class FormQuestionType
{
    /// <summary>
    /// Name and Culture arrive together from one record; the class holds a single name, so records
    /// for several cultures need separate instances.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Frequency
{
    /// <summary>
    /// Comparing Code with FrequenciesEnum (Daily = 1 through Annual = 4) needs an explicit cast,
    /// since Code is a plain int.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Gender
{
    /// <summary>
    /// A value in "oid" or "code" that is not a whole number, such as non-numeric text, fails
    /// conversion and aborts reading the object.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Interval
{
    /// <summary>
    /// Interval adds thirteen independent bool flags and a nullable Value to the common four;
    /// nothing prevents several flags, or none, from being true on the same record.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// Code 75 corresponds to IntervalEnum._1Hour15Minute and 1440 to AllDay; a Code with no
    /// matching member still casts to IntervalEnum without error and just prints as a number.
    /// </summary>
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    /// <summary>
    /// A missing flag key reads as false, the same as an explicit false; only an explicit null is
    /// refused.
    /// </summary>
    [JsonProperty("isAppointment", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsAppointment { get; set; }
    [JsonProperty("isCancellation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsCancellation { get; set; }
    /// <summary>
    /// IsDay, IsHour, IsMinute, IsMonth and IsYear are stored separately from Value, so the unit a
    /// flag names and the amount in Value are not cross-checked here.
    /// </summary>
    [JsonProperty("isDay", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsDay { get; set; }
    [JsonProperty("isEstimatedTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsEstimatedTime { get; set; }
    [JsonProperty("isExpiry", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsExpiry { get; set; }
    [JsonProperty("isHour", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsHour { get; set; }
    [JsonProperty("isLeadTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsLeadTime { get; set; }
    [JsonProperty("isMinute", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsMinute { get; set; }
    [JsonProperty("isMonth", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsMonth { get; set; }
    [JsonProperty("isReminder", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsReminder { get; set; }
    [JsonProperty("isSchedulingWindow", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsSchedulingWindow { get; set; }
    [JsonProperty("isSlotInterval", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsSlotInterval { get; set; }
    [JsonProperty("isYear", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsYear { get; set; }
    /// <summary>
    /// Value is the only nullable number in Interval: a missing or null "value" leaves it null, and
    /// it is then left out of serialized output, whereas Code is always written.
    /// </summary>
    [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Value { get; set; }
}

public partial class MaritalStatus
{
    /// <summary>
    /// Keys are matched by the names in JsonProperty, so renaming a C# property keeps the JSON
    /// contract, while changing the string breaks reading of existing data.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class MessageStatus
{
    /// <summary>
    /// MessageStatusEnum defines Send 0, Schedule 1 and Error 3; a record with Code 2 has no named
    /// member to compare against.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class MessageType
{
    /// <summary>
    /// Codes 1 and 2 line up with MessageTypeEnum.EMAIL and SMS, while the three bools describe the
    /// channel separately; a record can carry IsWhatsApp with a Code that has no enum member.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    /// <summary>
    /// IsEmail, IsSms and IsWhatsApp are independent; more than one may be true, or none, on a
    /// single record.
    /// </summary>
    [JsonProperty("isEmail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsEmail { get; set; }
    [JsonProperty("isSms", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsSms { get; set; }
    [JsonProperty("isWhatsApp", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsWhatsApp { get; set; }
}

public partial class NotificationType
{
    /// <summary>
    /// A record with Code 10 matches both Receipt and SalesReceipt, since those enum names share
    /// one value; a record with Code 11 matches no NotificationTypeEnum member.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    /// <summary>
    /// IsActive, IsDorrimex and OnlyEmail are plain stored flags; the class applies none of them,
    /// so any filtering by them happens outside this class.
    /// </summary>
    [JsonProperty("isActive", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsActive { get; set; }
    [JsonProperty("isDorrimex", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool IsDorrimex { get; set; }
    [JsonProperty("onlyEmail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public bool OnlyEmail { get; set; }
}

public partial class OnlineItemSetting
{
    /// <summary>
    /// OnlineItemSettingEnum.Active is 0, the same value an absent "code" key produces, so a record
    /// missing its code compares equal to Active.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class PetType
{
    /// <summary>
    /// PetTypeCode declares Cat = 0 and Dog = 1 as int constants, so Code compares with them
    /// directly; a record lacking "code" reads as 0 and matches Cat.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class PriceType
{
    /// <summary>
    /// PriceTypeEnum.PerItem is 2; comparing needs a cast such as (PriceTypeEnum)Code ==
    /// PriceTypeEnum.PerItem, since Code is an int.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Priority
{
    /// <summary>
    /// TaskPriority.Normal is 1, so a Priority whose Code was missing (0) does not match Normal.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class PropertyType
{
    /// <summary>
    /// Since the setters are public and no validation runs, a negative Oid or Code from the source
    /// is stored as given.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class PurchaseOrderStatus
{
    /// <summary>
    /// Writing with NullValueHandling.Ignore means consumers of the output must treat an absent
    /// "name" or "culture" as null, because the key is never written with a null value.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ReferralSource
{
    /// <summary>
    /// An empty string in "name" is not null, so it is kept on read and written back on
    /// serialization.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class Repeat
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    /// <summary>
    /// Repeat carries its own optional Value beside Code; a null Value is distinct from 0, so a
    /// record with "value":0 serializes the key while a record without it does not.
    /// </summary>
    [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Value { get; set; }
}

public partial class ResourceType
{
    /// <summary>
    /// ServiceTypeResourceEnum.None is 0, the same value an absent "code" produces, so a missing
    /// code reads as None.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class SaleStatus
{
    /// <summary>
    /// Against SaleStatusEnum, Code 0 equals Canceled, which is also what a missing "code" yields,
    /// and All = -1 lies below that default.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class ScheduleType
{
    /// <summary>
    /// Each instance stands alone with no reference to a parent or sibling record, so grouping by
    /// Culture or Code has to be done by the caller.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class SearchType
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class TaskStatus
{
    /// <summary>
    /// TaskStatusEnum numbers New 0, Completed 1 and Cancelled 2, so a TaskStatus record without
    /// "code" compares equal to New.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class TaxCalculation
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class TipType
{
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class VoucherStatus
{
    /// <summary>
    /// Reading null for "name" and omitting "name" end the same way, with Name null, so the two
    /// inputs cannot be told apart after loading.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class WaitingListStatus
{
    /// <summary>
    /// Value-type defaults make a default-constructed WaitingListStatus and one read from {}
    /// identical: Oid 0, Code 0, and Name and Culture null.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}

public partial class WeekStartDay
{
    /// <summary>
    /// Code is a plain int with no link to System.DayOfWeek; casting it there maps 0 to Sunday, so
    /// check the source's numbering before converting.
    /// </summary>
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Oid { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
}
