// Stands in for the app's backend web API (not available here): the in-memory data behind ApiServer's routes.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NorroLor;

namespace Api;

public class Store
{
    /// <summary>Reads and writes the NorroLor classes without their Required rules (the app posts bodies without navigations).</summary>
    public static readonly JsonSerializerSettings Json = new() { ContractResolver = new LenientResolver() };

    class LenientResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var p = base.CreateProperty(member, memberSerialization);
            p.Required = Required.Default;
            return p;
        }
    }

    static readonly Dictionary<string, Type> Types = typeof(Company).Assembly.GetTypes()
        .Where(t => t.Namespace == "NorroLor" && t.IsClass && !t.IsNested && t.GetProperty("Oid") != null)
        .ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);

    // Query parameters whose name is not the property's: the point of sale of a payment is its Sale.
    static readonly Dictionary<string, string> Aliases = new() { ["posOid"] = "Sale" };

    class Account { public int Country; public DateTimeOffset LastPayment; }

    readonly object gate = new();
    readonly Dictionary<Type, Dictionary<object, object>> rows = new();
    readonly Dictionary<Type, IList> assets = new();
    readonly Dictionary<Guid, Account> accounts = new();
    readonly string assetFolder = Path.Combine(AppContext.BaseDirectory, "Assets");

    /// <summary>Notifications (e-mails, texts) the server was asked to send, in order.</summary>
    public List<NotificationDTO> Notifications { get; } = new();

    /// <summary>The backend's own AuditEvent lookup (the codes the app audits with), for which the app has no asset.</summary>
    public Store()
    {
        foreach (var (oid, name) in new[] { (1, "Insert"), (2, "Update"), (3, "Delete"), (4, "Void") })
            Add(new AuditEvent { Oid = oid, IsActive = true, Name = name });
    }

    public static Type TypeOf(string name) => Types.GetValueOrDefault(name);

    public static object Key(Type type, string oid) => type.GetProperty("Oid").PropertyType == typeof(int) ? int.Parse(oid) : Guid.Parse(oid);

    /// <summary>Billing: records a payment for the company, valid for a month from today.</summary>
    public void MarkPaid(Guid company)
    {
        lock (gate)
            accounts[company].LastPayment = new DateTimeOffset(DateTime.Today.AddMonths(1));
    }

    Dictionary<object, object> Table(Type t) => rows.TryGetValue(t, out var d) ? d : rows[t] = new();

    IEnumerable<T> Rows<T>() => Table(typeof(T)).Values.Cast<T>();

    static object Clone(object o) => JsonConvert.DeserializeObject(JsonConvert.SerializeObject(o, Json), o.GetType(), Json);

    static bool Active(object r) => r.GetType().GetProperty("IsActive")?.GetValue(r) is not false;

    static IEnumerable<PropertyInfo> Navigations(Type t) => t.GetProperties().Where(p => p.Name.EndsWith("Navigation") && p.Name.Length > 10);

    object Asset(Type type, object key)
    {
        if (!assets.TryGetValue(type, out var list))
        {
            var file = Path.Combine(assetFolder, type.Name + ".json");
            assets[type] = list = File.Exists(file) ? (IList)JsonConvert.DeserializeObject(File.ReadAllText(file), typeof(List<>).MakeGenericType(type), Json) : null;
        }
        return list?.Cast<object>().FirstOrDefault(r => key.Equals(r.GetType().GetProperty("Oid").GetValue(r)));
    }

    object Find(Type type, object key) => Table(type).GetValueOrDefault(key) ?? Asset(type, key);

    /// <summary>Fills each XNavigation from the row or lookup its X names, down to the given depth; a navigation
    /// the class marks Required.Always is never left null.</summary>
    object Fill(object o, int depth)
    {
        foreach (var nav in Navigations(o.GetType()))
        {
            var key = o.GetType().GetProperty(nav.Name[..^10])?.GetValue(o);
            var row = depth > 0 && key != null ? Find(nav.PropertyType, key) : null;
            if (row != null)
                nav.SetValue(o, Fill(Clone(row), depth - 1));
            else if (nav.GetValue(o) == null && nav.GetCustomAttribute<JsonPropertyAttribute>()?.Required == Required.Always)
                nav.SetValue(o, Fill(Activator.CreateInstance(nav.PropertyType), 0));
        }
        return o;
    }

    void Add(object row)
    {
        foreach (var nav in Navigations(row.GetType()))
            nav.SetValue(row, null);
        var oid = row.GetType().GetProperty("Oid");
        if (oid.GetValue(row) is Guid g && g == Guid.Empty)
            oid.SetValue(row, Guid.NewGuid());
        if (!Table(row.GetType()).TryAdd(oid.GetValue(row), row))
            throw new InvalidOperationException($"{row.GetType().Name} {oid.GetValue(row)} already exists.");
    }

    public void Create(object row)
    {
        lock (gate)
            Add(row);
    }

    public bool Update(object key, object row)
    {
        lock (gate)
        {
            var table = Table(row.GetType());
            if (!table.Remove(key))
                return false;
            row.GetType().GetProperty("Oid").SetValue(row, key);
            Add(row);
            return true;
        }
    }

    /// <summary>One row by Oid.</summary>
    public object Get(Type type, object key)
    {
        lock (gate)
        {
            var row = Find(type, key);
            return row == null ? null : Fill(Clone(row), 2);
        }
    }

    /// <summary>Active rows matching each query parameter that names a property (companyOid → Company, roleOid → Role,
    /// saleOid on Sale → Oid) or the date range (start/end); other parameters (flags, paging) do not filter.</summary>
    public List<object> List(Type type, IEnumerable<KeyValuePair<string, string>> query)
    {
        lock (gate)
        {
            var q = Table(type).Values.Where(Active);
            foreach (var (name, value) in query)
                q = Filter(type, q, name, value);
            return q.Select(r => Fill(Clone(r), 2)).ToList();
        }
    }

    static IEnumerable<object> Filter(Type type, IEnumerable<object> q, string name, string value)
    {
        if (name is "start" or "end")
        {
            var date = new[] { "Start", "DueDate", "Date", "DateCreated", "RecordedOn" }.Select(n => type.GetProperty(n))
                .First(p => p != null && (Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType) == typeof(DateTimeOffset));
            var d = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture);
            return q.Where(r => date.GetValue(r) is DateTimeOffset x && (name == "start" ? x >= d : x <= d)).ToList();
        }
        var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        var prop = Aliases.TryGetValue(name, out var alias) ? type.GetProperty(alias)
            : type.GetProperty(name, flags) ?? (name.EndsWith("Oid") ? type.GetProperty(name[..^3].Equals(type.Name, StringComparison.OrdinalIgnoreCase) ? "Oid" : name[..^3], flags) : null);
        var t = prop == null ? null : Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
        object key = t == typeof(Guid) && Guid.TryParse(value, out var g) ? g : t == typeof(int) && int.TryParse(value, out var i) ? i : null;
        return key == null ? q : q.Where(r => key.Equals(prop.GetValue(r))).ToList();
    }

    Staff StaffByEmail(string email) => Rows<Staff>().FirstOrDefault(s => s.IsActive && string.Equals(s.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

    public bool ExistEmail(string email)
    {
        lock (gate)
            return StaffByEmail(email) != null;
    }

    /// <summary>A new company with its owner (the password hash as sent), a location and settings. Billing: the account
    /// is active on a subscription that is not Lifelong, last paid the day it is created, so it is unpaid from the start.</summary>
    public void NewAccount(NewAccountDTO a)
    {
        lock (gate)
        {
            if (string.IsNullOrWhiteSpace(a.Email) || string.IsNullOrEmpty(a.Password) || StaffByEmail(a.Email) != null)
                throw new InvalidOperationException("E-mail missing or already in use.");
            var now = DateTimeOffset.UtcNow;
            var company = new Company { Oid = Guid.NewGuid(), IsActive = true, Name = a.CompanyName, Email = a.Email, Status = (int)StatusEnum.Active, Subscription = 1, RecordedOn = now };
            var location = new Location { Oid = Guid.NewGuid(), IsActive = true, Company = company.Oid, Name = a.CompanyName, Email = a.Email, RecordedOn = now };
            var staff = new Staff { Oid = Guid.NewGuid(), IsActive = true, Company = company.Oid, Name = a.Name, Email = a.Email, Password = a.Password, Location = location.Oid, AllSchedules = true, RecordedOn = now };
            Add(company);
            Add(location);
            Add(staff);
            Add(new Setting { Oid = Guid.NewGuid(), IsActive = true, Company = company.Oid, Audit = false, DefaultSearchType = 1, StartTimeCalendar = DateTime.Today.AddHours(8), EndTimeCalendar = DateTime.Today.AddHours(21), RecordedOn = now });
            Add(new StaffLocation { Oid = Guid.NewGuid(), IsActive = true, Company = company.Oid, Staff = staff.Oid, Location = location.Oid, RecordedOn = now });
            accounts[company.Oid] = new Account { Country = a.Country, LastPayment = new DateTimeOffset(DateTime.Today) };
        }
    }

    /// <summary>The signed-in staff user, or null for an unknown e-mail, another password hash or a closed (-1) company.</summary>
    public AuthenticationResponseDTO Authenticate(AuthenticationDTO a)
    {
        lock (gate)
        {
            var staff = StaffByEmail(a.Email);
            if (staff == null || staff.Password != a.Password || Find(typeof(Company), staff.Company) is not Company company || company.Status == -1)
                return null;
            var account = accounts[company.Oid];
            var locations = Rows<StaffLocation>().Where(l => l.IsActive && l.Staff == staff.Oid).Select(l => (StaffLocation)Fill(Clone(l), 1)).ToList();
            return new AuthenticationResponseDTO
            {
                Oid = staff.Oid, Name = staff.Name, Email = staff.Email, Password = staff.Password, AllSchedules = staff.AllSchedules,
                Company = company.Oid, CompanyName = company.Name, Country = account.Country, Status = company.Status ?? 0,
                Subscription = company.Subscription ?? 0, LastPayment = account.LastPayment,
                Location = staff.Location ?? locations.FirstOrDefault()?.Location, Locations = locations,
                Permissions = Rows<Permission>().Where(p => p.IsActive && p.Role == staff.Role).Select(p => (Permission)Fill(Clone(p), 1)).ToList(),
                Settings = Rows<Setting>().Where(s => s.IsActive && s.Company == company.Oid).Select(s => (Setting)Clone(s)).FirstOrDefault()
            };
        }
    }

    /// <summary>Gives the staff user a new password and records the notification that sends it; false for an unknown e-mail.</summary>
    public bool ForgotPassword(ForgotPasswordDTO f)
    {
        lock (gate)
        {
            var staff = StaffByEmail(f.Email);
            if (staff == null)
                return false;
            var password = Convert.ToHexString(RandomNumberGenerator.GetBytes(4));
            // Hashed as the app hashes what is typed at sign-in (salt placeholder as in the app).
            staff.Password = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(password + "<PASSWORD_SALT>")));
            staff.RecordedOn = DateTimeOffset.UtcNow;
            Notifications.Add(new NotificationDTO
            {
                App = f.App, Type = (int)NotificationEnum.App, Code = (int)NotificationTypeEnum.PasswordReset, CompanyOid = staff.Company,
                CompanyName = (Find(typeof(Company), staff.Company) as Company)?.Name, Destination = staff.Email, Detail = password
            });
            return true;
        }
    }

    public void Notify(NotificationDTO n)
    {
        lock (gate)
            Notifications.Add(n);
    }

    /// <summary>Active sale lines of the company whose item (Staff, Service or Product) is set, sold in [start, end]; by staff, a line's Item is its staff member's name.</summary>
    public List<SaleItem> SaleItemsBy(string item, Guid company, DateTimeOffset start, DateTimeOffset end)
    {
        lock (gate)
            return Rows<SaleItem>().Where(s => s.IsActive && s.Company == company && typeof(SaleItem).GetProperty(item).GetValue(s) != null)
                .Select(s => (SaleItem)Fill(Clone(s), 2))
                .Where(s => s.SaleNavigation is { IsActive: true, Date: { } d } && d >= start && d <= end)
                .Select(s => { if (item == "Staff") s.Item = s.StaffNavigation?.Name; return s; }).ToList();
    }

    /// <summary>The point-of-sale catalogue: active products (1), services (2; HasStock when it uses products), packages (3) and vouchers (4).</summary>
    public List<ItemDTO> Items(Guid company)
    {
        lock (gate)
        {
            Tax Tax(Guid? oid) => oid is { } o ? Find(typeof(Tax), o) as Tax : null;
            return Rows<Product>().Where(p => p.IsActive && p.Company == company)
                    .Select(p => new ItemDTO { ItemType = 1, Oid = p.Oid, Name = p.Name, Barcode = p.Barcode, Price = p.SellPrice, PriceType = p.PriceType, HasStock = p.HasStock })
                .Concat(Rows<Service>().Where(s => s.IsActive && s.Company == company)
                    .Select(s => new ItemDTO { ItemType = 2, Oid = s.Oid, Name = s.Name, Price = s.SellPrice, PriceType = s.PriceType,
                        HasStock = Rows<ServiceProduct>().Any(p => p.IsActive && p.Service == s.Oid) }))
                .Concat(Rows<Package>().Where(p => p.IsActive && p.Company == company)
                    .Select(p => new ItemDTO { ItemType = 3, Oid = p.Oid, Name = p.Name, Price = p.SellPrice, PriceType = p.PriceType, Expiry = p.Expiry, Tax = Tax(p.Tax),
                        SpecialItems = p.SpecialItems, HasChild = Rows<PackageService>().Any(s => s.IsActive && s.Package == p.Oid) }))
                .Concat(Rows<Voucher>().Where(v => v.IsActive && v.Company == company)
                    .Select(v => new ItemDTO { ItemType = 4, Oid = v.Oid, Name = v.Name, Price = v.SellPrice, PriceType = v.PriceType, Expiry = v.Expiry, Tax = Tax(v.Tax), SpecialItems = v.SpecialItems }))
                .OrderBy(i => i.Name).ToList();
        }
    }
}
