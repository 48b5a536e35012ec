/*
 * Describes a subscription plan held by companies. It gives an allowed member count, a price with
 * a currency string, a free-text detail and two flags for the billing period, and lists the
 * subscribed companies in Companies. It is keyed by an int oid rather than a Guid. Strings and the
 * collection may be null, and every other property rejects an explicit JSON null.
 */
namespace NorroLor
{
    using System = global::System;

    /// <summary>
    /// Representa el tipo de suscripciÛn del acceso por empresa
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Subscription
    {
        /// <summary>
        /// Oid is an int key. A missing oid reads as 0, and an explicit null is rejected.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("oid", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Oid { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Name may be null or missing, and a null name is omitted on output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the amount of workers allowed
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("members", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Members { get; set; }

        /// <summary>
        /// Price is a required double with no currency of its own, so read it together with
        /// Currency, which may be null. A missing price reads as 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("price", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Price { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("currency", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Currency { get; set; }

        /// <summary>
        /// Detail is a free-text string that may be null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("detail", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Detail { get; set; }

        /// <summary>
        /// IsYear and the following IsMonth are independent flags. Nothing here stops both from
        /// being true or both false, so code that picks a billing period must handle those
        /// combinations. A missing flag reads as false.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isYear", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsYear { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("isMonth", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsMonth { get; set; }

        /// <summary>
        /// RecordedOn and Operation reject an explicit JSON null. Missing values leave
        /// DateTimeOffset.MinValue and 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }

        [global::Newtonsoft.Json.JsonPropertyAttribute("operation", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }

        /// <summary>
        /// Gets the related companies
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("companies", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Company> Companies { get; set; }


    }
}
