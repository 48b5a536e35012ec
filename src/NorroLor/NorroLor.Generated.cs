namespace NorroLor
{
	using System = global::System;
	
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class CustomerGroup 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("customers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Customer> Customers { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class CustomerNote 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Note { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("customer", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Customer { get; set; }
	
		[Newtonsoft.Json.JsonProperty("alertType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int AlertType { get; set; }
	
		[Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("alertTypeNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AlertType AlertTypeNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("customerNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Customer CustomerNavigation { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class CustomerStaff 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("customer", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Customer { get; set; }
	
		[Newtonsoft.Json.JsonProperty("staff", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Staff { get; set; }
	
		[Newtonsoft.Json.JsonProperty("customerStaffType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int CustomerStaffType { get; set; }
	
		[Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("customerNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Customer CustomerNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("customerStaffTypeNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public CustomerStaffType CustomerStaffTypeNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("staffNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Staff StaffNavigation { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class CustomerStaffType 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("code", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Code { get; set; }
	
		[Newtonsoft.Json.JsonProperty("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Culture { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("customerStaffs", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<CustomerStaff> CustomerStaffs { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class DeviceType 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("audits", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Audit> Audits { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Difficulty 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("code", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Code { get; set; }
	
		[Newtonsoft.Json.JsonProperty("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Culture { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("pets", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Pet> Pets { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Discount 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public double Value { get; set; }
	
		[Newtonsoft.Json.JsonProperty("display", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Display { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("expiry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Expiry { get; set; }
	
		[Newtonsoft.Json.JsonProperty("service", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> Service { get; set; }
	
		[Newtonsoft.Json.JsonProperty("product", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> Product { get; set; }
	
		[Newtonsoft.Json.JsonProperty("package", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> Package { get; set; }
	
		[Newtonsoft.Json.JsonProperty("voucher", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> Voucher { get; set; }
	
		[Newtonsoft.Json.JsonProperty("classCustomer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> ClassCustomer { get; set; }
	
		[Newtonsoft.Json.JsonProperty("discountType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int DiscountType { get; set; }
	
		[Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("discountTypeNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public CalculationType DiscountTypeNavigation { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Entity 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("isReport", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsReport { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isPremium", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsPremium { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isSublime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> IsSublime { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isDorrimex", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> IsDorrimex { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isMaRent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> IsMaRent { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("permissions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Permission> Permissions { get; set; } = default!;
	
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Expense 
	{
	
		[Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; }
	
		[Newtonsoft.Json.JsonProperty("isActive", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; }
	
		[Newtonsoft.Json.JsonProperty("dueDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> DueDate { get; set; }
	
		[Newtonsoft.Json.JsonProperty("date", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> Date { get; set; }
	
		[Newtonsoft.Json.JsonProperty("paymentDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.DateTimeOffset> PaymentDate { get; set; }
	
		[Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Description { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<double> Value { get; set; }
	
		[Newtonsoft.Json.JsonProperty("discount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<double> Discount { get; set; }
	
		[Newtonsoft.Json.JsonProperty("interest", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<double> Interest { get; set; }
	
		[Newtonsoft.Json.JsonProperty("total", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<double> Total { get; set; }
	
		[Newtonsoft.Json.JsonProperty("chargeToTenant", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<bool> ChargeToTenant { get; set; }
	
		[Newtonsoft.Json.JsonProperty("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Note { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Location { get; set; }
	
		[Newtonsoft.Json.JsonProperty("supplier", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Supplier { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recurrence", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Recurrence { get; set; }
	
		[Newtonsoft.Json.JsonProperty("expenseStatus", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int ExpenseStatus { get; set; }
	
		[Newtonsoft.Json.JsonProperty("expenseCategory", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int ExpenseCategory { get; set; }
	
		[Newtonsoft.Json.JsonProperty("tenant", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Tenant { get; set; }
	
		[Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Unit { get; set; }
	
		[Newtonsoft.Json.JsonProperty("owner", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Nullable<System.Guid> Owner { get; set; }
	
		[Newtonsoft.Json.JsonProperty("company", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; }
	
		[Newtonsoft.Json.JsonProperty("recordedOn", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; }
	
		[Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; }
	
		[Newtonsoft.Json.JsonProperty("companyNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("expenseCategoryNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ExpenseCategory ExpenseCategoryNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("expenseStatusNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ExpenseStatus ExpenseStatusNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("locationNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Location LocationNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("ownerNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Owner OwnerNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("recurrenceNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Recurrence RecurrenceNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("supplierNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Supplier SupplierNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("tenantNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Tenant TenantNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("unitNavigation", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Unit UnitNavigation { get; set; } = default!;
	
		[Newtonsoft.Json.JsonProperty("taskStaffs", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<TaskStaff> TaskStaffs { get; set; } = default!;
	
	
	}

}
