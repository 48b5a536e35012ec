/*
 * Newtonsoft.Json shapes for five payloads: a user profile with locations, permissions and
 * settings; an item with price, tax and special items; a notification with an optional file; and
 * two requests carrying e-mail, culture and device codes. Each property maps to the camelCase key
 * named in its attribute. A DisallowNull key may be absent, which leaves the C# default
 * (Guid.Empty, 0), but an explicit JSON null makes deserialization throw. The other keys take
 * absence or null as null. On writing, NullValueHandling.Ignore drops null members, so the
 * non-nullable value types are sent every time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorroLor;

public partial class AuthenticationResponseDTO
{
    [JsonProperty("allSchedules", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? AllSchedules { get; set; }
    /// <summary>
    /// A response without this key leaves Guid.Empty rather than failing, so a missing company
    /// shows up only when compared with Guid.Empty.
    /// </summary>
    [JsonProperty("company", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Company { get; set; }
    [JsonProperty("companyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string CompanyName { get; set; }
    /// <summary>
    /// Nullable here, while NewAccountDTO.Country is a plain int. A profile may report no country
    /// at all, but a new-account request always sends one, 0 when unset.
    /// </summary>
    [JsonProperty("country", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Country { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("lastPayment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public DateTimeOffset? LastPayment { get; set; }
    [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? Location { get; set; }
    /// <summary>
    /// There is no initializer, so an absent key leaves the collection null, not empty. Loops over
    /// it, and over Permissions, need a null check.
    /// </summary>
    [JsonProperty("locations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public ICollection<StaffLocation> Locations { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    /// <summary>
    /// A null password is left out of the JSON when this object is written.
    /// </summary>
    [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Password { get; set; }
    [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public ICollection<Permission> Permissions { get; set; }
    [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Setting Settings { get; set; }
    [JsonProperty("sms", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Sms { get; set; }
    /// <summary>
    /// Status and Subscription are plain ints here but int? on Company. An absent key reads as 0,
    /// which cannot be told apart from a real 0.
    /// </summary>
    [JsonProperty("status", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Status { get; set; }
    [JsonProperty("subscription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Subscription { get; set; }
}

public partial class ItemDTO
{
    [JsonProperty("barcode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Barcode { get; set; }
    [JsonProperty("expiry", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? Expiry { get; set; }
    [JsonProperty("hasChild", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasChild { get; set; }
    [JsonProperty("hasStock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public bool? HasStock { get; set; }
    /// <summary>
    /// ItemType cannot be null, and a missing key gives 0.
    /// </summary>
    [JsonProperty("itemType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int ItemType { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    [JsonProperty("oid", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public Guid Oid { get; set; }
    /// <summary>
    /// Price and PriceType may be null. Through CurrencyFormatConverter, a null price shows as
    /// empty text, while 0 shows a formatted zero amount.
    /// </summary>
    [JsonProperty("price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public double? Price { get; set; }
    [JsonProperty("priceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public int? PriceType { get; set; }
    /// <summary>
    /// Null when the key is absent. Each SpecialItem brings its own DisallowNull members, so a null
    /// oid in any element fails the whole item.
    /// </summary>
    [JsonProperty("specialItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public ICollection<SpecialItem> SpecialItems { get; set; }
    /// <summary>
    /// A nested Tax object, not a key. Its Rate is DisallowNull, so a tax entry with a null rate
    /// fails the item, while an absent rate reads as 0.
    /// </summary>
    [JsonProperty("tax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Tax Tax { get; set; }
}

public partial class NotificationDTO
{
    /// <summary>
    /// App, Code and Type are ints that are always written, 0 included. The string and Guid members
    /// beside them are left out of the JSON when null.
    /// </summary>
    [JsonProperty("app", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int App { get; set; }
    [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Code { get; set; }
    [JsonProperty("companyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string CompanyName { get; set; }
    [JsonProperty("companyOid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public Guid? CompanyOid { get; set; }
    [JsonProperty("destination", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Destination { get; set; }
    [JsonProperty("detail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Detail { get; set; }
    [JsonProperty("detail1", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Detail1 { get; set; }
    [JsonProperty("detail2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Detail2 { get; set; }
    /// <summary>
    /// Newtonsoft writes a byte array as a base64 string and reads it back from one. A null file is
    /// left out of the JSON.
    /// </summary>
    [JsonProperty("file", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public byte[] File { get; set; }
    [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Type { get; set; }
}

public partial class NewAccountDTO
{
    [JsonProperty("app", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int App { get; set; }
    [JsonProperty("companyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string CompanyName { get; set; }
    /// <summary>
    /// Always sent, so an unset country goes out as 0, unlike the nullable Country on
    /// AuthenticationResponseDTO.
    /// </summary>
    [JsonProperty("country", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Country { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    [JsonProperty("device", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Device { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Key { get; set; }
    [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    /// <summary>
    /// Sent as given, and a null password drops the member from the request.
    /// </summary>
    [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Password { get; set; }
}

public partial class ForgotPasswordDTO
{
    /// <summary>
    /// App and Device always go out, 0 when unset. Culture, Email and Key are dropped when null.
    /// </summary>
    [JsonProperty("app", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int App { get; set; }
    [JsonProperty("culture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Culture { get; set; }
    [JsonProperty("device", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)] public int Device { get; set; }
    [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Email { get; set; }
    [JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)] public string Key { get; set; }
}
