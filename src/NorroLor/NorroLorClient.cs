// Stands in for the generated NorroLor web API client (not in the repository), written from its callers.
// Contract with the server: GET api/{Class} lists (non-null arguments as query parameters), GET api/{Class}/{oid},
// POST api/{Class}, PUT api/{Class}/{oid}; account and report calls have their own routes under api/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace NorroLor
{

	/// <summary>A non-success answer: its status code and text.</summary>
	public class ApiException : System.Exception
	{
		/// <summary>
		/// Numeric HTTP status of the failed response, cast from the response's status code in
		/// SendAsync.
		/// </summary>
		public int StatusCode { get; }
		/// <summary>
		/// Raw body text of the failed response, read before the status check; it can be an empty
		/// string when the server sent no body.
		/// </summary>
		public string Response { get; }

		/// <summary>
		/// The base message joins both values, so a 404 with body "Not found" reads "HTTP 404: Not
		/// found".
		/// </summary>
		public ApiException(int statusCode, string response)
			: base($"HTTP {statusCode}: {response}")
		{
			StatusCode = statusCode;
			Response = response;
		}
	}

	public partial class NorroLorClient
	{
		/// <summary>
		/// Ends in "/api/", so every route below is appended directly with no leading slash; it is
		/// fixed once in the constructor.
		/// </summary>
		private readonly string _baseUrl;
		/// <summary>
		/// Supplied by the caller and shared by every request; this class never disposes it, so its
		/// lifetime stays with the caller.
		/// </summary>
		private readonly HttpClient _httpClient;

		/// <summary>
		/// All trailing slashes are trimmed before "/api/" is added, so a base of "host", "host/"
		/// or "host//" all yield "host/api/". A null baseUrl throws on TrimEnd.
		/// </summary>
		public NorroLorClient(string baseUrl, HttpClient httpClient)
		{
			_baseUrl = baseUrl.TrimEnd('/') + "/api/";
			_httpClient = httpClient;
		}

		/// <summary>
		/// Single path for every call: it builds the URL from route and query, serializes body as
		/// JSON, sends, throws ApiException on a non-success status and otherwise deserializes the
		/// body into T.
		/// </summary>
		private async Task<T> SendAsync<T>(HttpMethod method, string route, object query = null, object body = null)
		{
			// Each public property of the anonymous query object becomes name=value, and null
			// properties are skipped. So unset nullable arguments never reach the server, and a
			// parameter's C# name is its wire name. DateTimeOffset (including a boxed
			// DateTimeOffset?) uses the round-trip "o" format. Other values use invariant culture,
			// so true becomes "True" and decimals use a dot. Only values are escaped, so an
			// offset's "+" travels as %2B. If every property is null, the route ends in a bare
			// "?".
			if (query != null)
				route += "?" + string.Join("&", query.GetType().GetProperties().Select(p => (p.Name, Value: p.GetValue(query))).Where(p => p.Value != null)
					.Select(p => p.Name + "=" + System.Uri.EscapeDataString(p.Value is DateTimeOffset d ? d.ToString("o") : System.Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
			// The route is not escaped here, so values placed in the path, such as oids, go in as
			// their plain text.
			using var request = new HttpRequestMessage(method, _baseUrl + route);
			// A null body sends no content, which is how every GET here goes out; bodies use
			// Newtonsoft's default serializer settings.
			if (body != null)
				request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
			// ConfigureAwait(false) keeps continuations off the caller's synchronization context;
			// the response is disposed when the method returns.
			using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
			// The body is read before the status check so that a failure's text can be carried in
			// the ApiException.
			var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			// Any status outside 200–299 throws, so callers see either a value or an ApiException,
			// never a failed response.
			if (!response.IsSuccessStatusCode)
				throw new ApiException((int)response.StatusCode, text);
			// An empty body yields default(T), which is null for classes and false for bool, so an
			// empty ExistEmail answer reads as false. Post and Put calls use object and discard
			// the result.
			return string.IsNullOrEmpty(text) ? default : JsonConvert.DeserializeObject<T>(text);
		}

		/// <summary>
		/// The route is the simple name of T, so ListAsync&lt;Customer&gt; with new { companyOid }
		/// requests "api/Customer?companyOid=&lt;guid&gt;".
		/// </summary>
		private Task<ICollection<T>> ListAsync<T>(object query) => SendAsync<ICollection<T>>(HttpMethod.Get, typeof(T).Name, query);
		/// <summary>
		/// oid is typed object so both Guid and int ids fit; string concatenation formats a Guid in
		/// its hyphenated form.
		/// </summary>
		private Task<T> GetAsync<T>(object oid) => SendAsync<T>(HttpMethod.Get, typeof(T).Name + "/" + oid);
		/// <summary>
		/// T is inferred from the argument's compile-time type, so the route follows the declared
		/// type, not the runtime type of the object passed.
		/// </summary>
		private Task PostAsync<T>(T body) => SendAsync<object>(HttpMethod.Post, typeof(T).Name, null, body);
		/// <summary>
		/// The oid goes into the path and the same entity is serialized as the body; nothing here
		/// checks that the two agree.
		/// </summary>
		private Task PutAsync<T>(Guid oid, T body) => SendAsync<object>(HttpMethod.Put, typeof(T).Name + "/" + oid, null, body);

		/// <summary>
		/// Account and report calls use fixed route names instead of a type name, since their DTO
		/// names do not match their routes.
		/// </summary>
		public Task<AuthenticationResponseDTO> AuthenticationAsync(AuthenticationDTO body) => SendAsync<AuthenticationResponseDTO>(HttpMethod.Post, "Authentication", null, body);
		/// <summary>
		/// A null email is dropped from the query and leaves "ExistEmail?"; an empty response body
		/// reads as false.
		/// </summary>
		public Task<bool> ExistEmailAsync(string email) => SendAsync<bool>(HttpMethod.Get, "ExistEmail", new { email });
		public Task ForgotPasswordAsync(ForgotPasswordDTO body) => SendAsync<object>(HttpMethod.Post, "ForgotPassword", null, body);
		public Task NewAccountAsync(NewAccountDTO body) => SendAsync<object>(HttpMethod.Post, "NewAccount", null, body);
		/// <summary>
		/// start and end are non-nullable here, so every report request sends companyOid, start and
		/// end.
		/// </summary>
		public Task<ICollection<SaleItem>> GetAllSaleItemsByProductAsync(Guid companyOid, DateTimeOffset start, DateTimeOffset end) => SendAsync<ICollection<SaleItem>>(HttpMethod.Get, "SaleItemsByProduct", new { companyOid, start, end });
		public Task<ICollection<SaleItem>> GetAllSaleItemsByServiceAsync(Guid companyOid, DateTimeOffset start, DateTimeOffset end) => SendAsync<ICollection<SaleItem>>(HttpMethod.Get, "SaleItemsByService", new { companyOid, start, end });
		public Task<ICollection<SaleItem>> GetAllSaleItemsByStaffAsync(Guid companyOid, DateTimeOffset start, DateTimeOffset end) => SendAsync<ICollection<SaleItem>>(HttpMethod.Get, "SaleItemsByStaff", new { companyOid, start, end });
		/// <summary>
		/// Nullable start and end are omitted when null, while the two bools are always sent as
		/// "True" or "False".
		/// </summary>
		public Task<ICollection<Appointment>> GetAppointmentsByStaffAsync(Guid companyOid, Guid staffOid, DateTimeOffset? start, DateTimeOffset? end, bool flag5, bool flag6) => SendAsync<ICollection<Appointment>>(HttpMethod.Get, "AppointmentsByStaff", new { companyOid, staffOid, start, end, flag5, flag6 });
		public Task<ICollection<ItemDTO>> GetItemsAsync(Guid companyOid) => SendAsync<ICollection<ItemDTO>>(HttpMethod.Get, "Items", new { companyOid });

		/// <summary>
		/// Each single-entity read resolves to GET api/{type name}/{oid} through GetAsync.
		/// </summary>
		public Task<Appointment> GetAppointmentAsync(Guid oid) => GetAsync<Appointment>(oid);
		public Task<CashFlow> GetCashFlowAsync(Guid oid) => GetAsync<CashFlow>(oid);
		public Task<Company> GetCompanyAsync(Guid oid) => GetAsync<Company>(oid);
		public Task<Customer> GetCustomerAsync(Guid oid) => GetAsync<Customer>(oid);
		public Task<PackageCustomer> GetPackageCustomerAsync(Guid oid) => GetAsync<PackageCustomer>(oid);
		public Task<Pet> GetPetAsync(Guid oid) => GetAsync<Pet>(oid);
		public Task<Staff> GetStaffAsync(Guid oid) => GetAsync<Staff>(oid);
		/// <summary>
		/// Subscription is read by an int id; the path text is that number, such as
		/// "Subscription/42".
		/// </summary>
		public Task<Subscription> GetSubscriptionAsync(int oid) => GetAsync<Subscription>(oid);

		/// <summary>
		/// All filters after end default to null, so a call giving only companyOid, start and end
		/// sends just those that are non-null.
		/// </summary>
		public Task<ICollection<Appointment>> GetAppointmentsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? p4 = null, bool? flag5 = null, bool? flag6 = null, bool? flag7 = null, bool? flag8 = null) => ListAsync<Appointment>(new { companyOid, start, end, p4, flag5, flag6, flag7, flag8 });
		/// <summary>
		/// flag4 is a plain bool, so it is always sent, unlike the nullable arguments.
		/// </summary>
		public Task<ICollection<Audit>> GetAuditsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, bool flag4) => ListAsync<Audit>(new { companyOid, start, end, flag4 });
		public Task<ICollection<CancellationReason>> GetCancellationReasonsAsync(Guid companyOid, bool active) => ListAsync<CancellationReason>(new { companyOid, active });
		public Task<ICollection<CashFlow>> GetCashFlowsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? objectOid, bool flag5, bool flag6) => ListAsync<CashFlow>(new { companyOid, start, end, objectOid, flag5, flag6 });
		public Task<ICollection<City>> GetCitiesAsync(Guid companyOid, Guid? stateOid, bool flag3, bool flag4) => ListAsync<City>(new { companyOid, stateOid, flag3, flag4 });
		public Task<ICollection<CustomerNote>> GetCustomerNotesAsync(Guid companyOid, Guid? customerOid, Guid? p3, Guid? p4, bool flag5, bool flag6) => ListAsync<CustomerNote>(new { companyOid, customerOid, p3, p4, flag5, flag6 });
		/// <summary>
		/// With only companyOid given, the request carries that single query parameter.
		/// </summary>
		public Task<ICollection<Customer>> GetCustomersAsync(Guid companyOid, Guid? p2 = null, Guid? p3 = null, Guid? p4 = null, bool? flag5 = null, bool? flag6 = null, bool? flag7 = null) => ListAsync<Customer>(new { companyOid, p2, p3, p4, flag5, flag6, flag7 });
		public Task<ICollection<Discount>> GetDiscountsAsync(Guid companyOid, bool flag2, bool flag3, bool flag4, Guid? p5) => ListAsync<Discount>(new { companyOid, flag2, flag3, flag4, p5 });
		/// <summary>
		/// page and pageSize are omitted when null, so the server's own paging rules apply in that
		/// case; the two include switches are always sent.
		/// </summary>
		public Task<ICollection<Expense>> GetExpensesAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, int? page, int? pageSize, bool? ending, int? expenseStatusOid, int? expenseCategoryOid, bool? financialEffort, bool includeRelations, bool includeExpenseAttachments) => ListAsync<Expense>(new { companyOid, start, end, page, pageSize, ending, expenseStatusOid, expenseCategoryOid, financialEffort, includeRelations, includeExpenseAttachments });
		public Task<ICollection<FormOfPayment>> GetFormOfPaymentsAsync(Guid companyOid, bool flag2, bool flag3) => ListAsync<FormOfPayment>(new { companyOid, flag2, flag3 });
		public Task<ICollection<Location>> GetLocationsAsync(Guid companyOid, bool flag2, bool flag3) => ListAsync<Location>(new { companyOid, flag2, flag3 });
		/// <summary>
		/// Each of the many nullable Guid filters appears in the query only when set, under its own
		/// parameter name.
		/// </summary>
		public Task<ICollection<Message>> GetMessagesAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? p4, bool flag5, bool flag6, Guid? p7, Guid? p8, Guid? p9, Guid? p10, Guid? p11, Guid? p12, Guid? p13) => ListAsync<Message>(new { companyOid, start, end, p4, flag5, flag6, p7, p8, p9, p10, p11, p12, p13 });
		public Task<ICollection<Note>> GetNotesAsync(Guid companyOid, Guid? userOid, bool includeRelations, bool includeNoteImages) => ListAsync<Note>(new { companyOid, userOid, includeRelations, includeNoteImages });
		public Task<ICollection<NotificationSetting>> GetNotificationSettingsAsync(Guid companyOid, int? notificationTypeOid, int? notificationTypeCode, bool flag4, bool flag5) => ListAsync<NotificationSetting>(new { companyOid, notificationTypeOid, notificationTypeCode, flag4, flag5 });
		public Task<ICollection<PackageService>> GetPackageServicesAsync(Guid companyOid, Guid? packageOid, Guid? p3, bool flag4, bool flag5) => ListAsync<PackageService>(new { companyOid, packageOid, p3, flag4, flag5 });
		public Task<ICollection<Permission>> GetPermissionsAsync(Guid companyOid, Guid? roleOid, int? p3, bool flag4, bool flag5) => ListAsync<Permission>(new { companyOid, roleOid, p3, flag4, flag5 });
		public Task<ICollection<PetNote>> GetPetNotesAsync(Guid companyOid, Guid? petOid, bool flag3, bool flag4) => ListAsync<PetNote>(new { companyOid, petOid, flag3, flag4 });
		/// <summary>
		/// The parameter named customer is sent as "customer=", not "customerOid=", because the
		/// anonymous property name is the query name.
		/// </summary>
		public Task<ICollection<Pet>> GetPetsAsync(Guid companyOid, Guid? p2 = null, Guid? p3 = null, Guid? customer = null, bool? flag5 = null, bool? flag6 = null) => ListAsync<Pet>(new { companyOid, p2, p3, customer, flag5, flag6 });
		public Task<ICollection<ProductStock>> GetProductStocksAsync(Guid companyOid, Guid? productOid, Guid? locationOid, bool flag4, bool flag5, bool flag6) => ListAsync<ProductStock>(new { companyOid, productOid, locationOid, flag4, flag5, flag6 });
		public Task<ICollection<Product>> GetProductsAsync(Guid companyOid, Guid? p2, Guid? p3, Guid? p4, Guid? p5, bool flag6, bool flag7, bool flag8, bool flag9) => ListAsync<Product>(new { companyOid, p2, p3, p4, p5, flag6, flag7, flag8, flag9 });
		public Task<ICollection<Role>> GetRolesAsync(Guid companyOid, bool active) => ListAsync<Role>(new { companyOid, active });
		public Task<ICollection<SaleItem>> GetSaleItemsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? saleOid, bool flag5, bool flag6, bool flag7) => ListAsync<SaleItem>(new { companyOid, start, end, saleOid, flag5, flag6, flag7 });
		/// <summary>
		/// posOid and formOfPaymentOid narrow the list only when set; includeRelations and
		/// includeSale are always sent.
		/// </summary>
		public Task<ICollection<SalePayment>> GetSalePaymentsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? posOid, Guid? formOfPaymentOid, bool includeRelations, bool includeSale) => ListAsync<SalePayment>(new { companyOid, start, end, posOid, formOfPaymentOid, includeRelations, includeSale });
		public Task<ICollection<Sale>> GetSalesAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? saleOid, bool flag5, bool flag6, bool flag7) => ListAsync<Sale>(new { companyOid, start, end, saleOid, flag5, flag6, flag7 });
		public Task<ICollection<ServiceProduct>> GetServiceProductsAsync(Guid companyOid, Guid? serviceOid, Guid? p3, bool flag4, bool flag5) => ListAsync<ServiceProduct>(new { companyOid, serviceOid, p3, flag4, flag5 });
		public Task<ICollection<Service>> GetServicesAsync(Guid companyOid, Guid? p2 = null, Guid? p3 = null, bool? flag4 = null, bool? flag5 = null, bool? flag6 = null, bool? flag7 = null) => ListAsync<Service>(new { companyOid, p2, p3, flag4, flag5, flag6, flag7 });
		public Task<ICollection<Setting>> GetSettingsAsync(Guid companyOid, bool active) => ListAsync<Setting>(new { companyOid, active });
		/// <summary>
		/// Every filter is optional here, so the shortest call sends companyOid alone.
		/// </summary>
		public Task<ICollection<Staff>> GetStaffsAsync(Guid companyOid, Guid? p2 = null, Guid? p3 = null, Guid? p4 = null, Guid? p5 = null, Guid? p6 = null, bool? flag7 = null, bool? flag8 = null) => ListAsync<Staff>(new { companyOid, p2, p3, p4, p5, p6, flag7, flag8 });
		public Task<ICollection<State>> GetStatesAsync(Guid companyOid, bool flag2, bool flag3) => ListAsync<State>(new { companyOid, flag2, flag3 });
		public Task<ICollection<Supplier>> GetSuppliersAsync(Guid companyOid, Guid? cityOid, bool flag3, bool flag4) => ListAsync<Supplier>(new { companyOid, cityOid, flag3, flag4 });
		/// <summary>
		/// Same shape as the other date-ranged lists: null bounds are left out of the query.
		/// </summary>
		public Task<ICollection<TaskStaff>> GetTaskStaffsAsync(Guid companyOid, DateTimeOffset? start, DateTimeOffset? end, Guid? p4, bool flag5, bool flag6) => ListAsync<TaskStaff>(new { companyOid, start, end, p4, flag5, flag6 });


		/// <summary>
		/// Each create wrapper posts the entity to api/{type name} through PostAsync, with T taken
		/// from the parameter's declared type.
		/// </summary>
		public Task PostAppointmentAsync(Appointment body) => PostAsync(body);
		public Task PostAuditAsync(Audit body) => PostAsync(body);
		public Task PostCancellationReasonAsync(CancellationReason body) => PostAsync(body);
		public Task PostCashFlowAsync(CashFlow body) => PostAsync(body);
		public Task PostCityAsync(City body) => PostAsync(body);
		public Task PostCommissionStaffAsync(CommissionStaff body) => PostAsync(body);
		public Task PostCustomerAsync(Customer body) => PostAsync(body);
		public Task PostCustomerNoteAsync(CustomerNote body) => PostAsync(body);
		public Task PostDiscountAsync(Discount body) => PostAsync(body);
		public Task PostExpenseAsync(Expense body) => PostAsync(body);
		public Task PostFormOfPaymentAsync(FormOfPayment body) => PostAsync(body);
		public Task PostMessageAsync(Message body) => PostAsync(body);
		public Task PostNoteAsync(Note body) => PostAsync(body);
		/// <summary>
		/// Notification posts a DTO to a fixed route, because the DTO's type name would not give
		/// the right route.
		/// </summary>
		public Task PostNotificationAsync(NotificationDTO body) => SendAsync<object>(HttpMethod.Post, "Notification", null, body);
		/// <summary>
		/// Back to the type-name convention: this posts to api/NotificationSetting.
		/// </summary>
		public Task PostNotificationSettingAsync(NotificationSetting body) => PostAsync(body);
		public Task PostPackageCustomerAsync(PackageCustomer body) => PostAsync(body);
		public Task PostPermissionAsync(Permission body) => PostAsync(body);
		public Task PostPetAsync(Pet body) => PostAsync(body);
		public Task PostPetNoteAsync(PetNote body) => PostAsync(body);
		public Task PostProductAsync(Product body) => PostAsync(body);
		public Task PostProductStockAsync(ProductStock body) => PostAsync(body);
		public Task PostRecurrenceAsync(Recurrence body) => PostAsync(body);
		public Task PostRoleAsync(Role body) => PostAsync(body);
		public Task PostSaleAsync(Sale body) => PostAsync(body);
		public Task PostSaleItemAsync(SaleItem body) => PostAsync(body);
		public Task PostSalePaymentAsync(SalePayment body) => PostAsync(body);
		public Task PostServiceAsync(Service body) => PostAsync(body);
		public Task PostStaffAsync(Staff body) => PostAsync(body);
		public Task PostStaffLocationAsync(StaffLocation body) => PostAsync(body);
		public Task PostStateAsync(State body) => PostAsync(body);
		public Task PostSupplierAsync(Supplier body) => PostAsync(body);
		public Task PostTaskStaffAsync(TaskStaff body) => PostAsync(body);
		public Task PostVoucherItemAsync(VoucherItem body) => PostAsync(body);
		/// <summary>
		/// Each update wrapper PUTs to api/{type name}/{oid} with the full entity as the JSON body.
		/// </summary>
		public Task PutAppointmentAsync(Guid oid, Appointment body) => PutAsync(oid, body);
		public Task PutCancellationReasonAsync(Guid oid, CancellationReason body) => PutAsync(oid, body);
		public Task PutCashFlowAsync(Guid oid, CashFlow body) => PutAsync(oid, body);
		public Task PutCityAsync(Guid oid, City body) => PutAsync(oid, body);
		/// <summary>
		/// Company can be updated here, though it has no create call in this client.
		/// </summary>
		public Task PutCompanyAsync(Guid oid, Company body) => PutAsync(oid, body);
		public Task PutCustomerAsync(Guid oid, Customer body) => PutAsync(oid, body);
		public Task PutCustomerNoteAsync(Guid oid, CustomerNote body) => PutAsync(oid, body);
		public Task PutDiscountAsync(Guid oid, Discount body) => PutAsync(oid, body);
		public Task PutExpenseAsync(Guid oid, Expense body) => PutAsync(oid, body);
		public Task PutFormOfPaymentAsync(Guid oid, FormOfPayment body) => PutAsync(oid, body);
		public Task PutLocationAsync(Guid oid, Location body) => PutAsync(oid, body);
		public Task PutMessageAsync(Guid oid, Message body) => PutAsync(oid, body);
		public Task PutNoteAsync(Guid oid, Note body) => PutAsync(oid, body);
		public Task PutNotificationSettingAsync(Guid oid, NotificationSetting body) => PutAsync(oid, body);
		public Task PutPackageCustomerAsync(Guid oid, PackageCustomer body) => PutAsync(oid, body);
		public Task PutPermissionAsync(Guid oid, Permission body) => PutAsync(oid, body);
		public Task PutPetAsync(Guid oid, Pet body) => PutAsync(oid, body);
		public Task PutPetNoteAsync(Guid oid, PetNote body) => PutAsync(oid, body);
		public Task PutProductAsync(Guid oid, Product body) => PutAsync(oid, body);
		public Task PutProductStockAsync(Guid oid, ProductStock body) => PutAsync(oid, body);
		public Task PutRoleAsync(Guid oid, Role body) => PutAsync(oid, body);
		public Task PutSaleAsync(Guid oid, Sale body) => PutAsync(oid, body);
		public Task PutSaleItemAsync(Guid oid, SaleItem body) => PutAsync(oid, body);
		public Task PutSalePaymentAsync(Guid oid, SalePayment body) => PutAsync(oid, body);
		public Task PutServiceAsync(Guid oid, Service body) => PutAsync(oid, body);
		public Task PutSettingAsync(Guid oid, Setting body) => PutAsync(oid, body);
		public Task PutStaffAsync(Guid oid, Staff body) => PutAsync(oid, body);
		public Task PutStateAsync(Guid oid, State body) => PutAsync(oid, body);
		public Task PutSupplierAsync(Guid oid, Supplier body) => PutAsync(oid, body);
		/// <summary>
		/// Like every call here, a non-success status surfaces as an ApiException carrying the code
		/// and body text.
		/// </summary>
		public Task PutTaskStaffAsync(Guid oid, TaskStaff body) => PutAsync(oid, body);
	}
}
