namespace NorroLor
{
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Appointment
	{
		[Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("start", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset Start { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("end", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset End { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("dateUtc", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset DateUtc { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Note { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("appointmentStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int AppointmentStatus { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("reminder", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Reminder { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("customer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Customer { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Staff { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("service", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Service { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("cancellationReason", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? CancellationReason { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("resource", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Resource { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("packageCustomer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? PackageCustomer { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("pet", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Pet { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("recurrence", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Recurrence { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("location", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Location { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("channel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Channel { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("appointmentStatusNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AppointmentStatus AppointmentStatusNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("cancellationReasonNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public CancellationReason CancellationReasonNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("channelNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Channel ChannelNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("customerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Customer CustomerNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("locationNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Location LocationNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("packageCustomerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public PackageCustomer PackageCustomerNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("petNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Pet PetNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("recurrenceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Recurrence RecurrenceNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("reminderNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Interval ReminderNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("resourceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Resource ResourceNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("serviceNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Service ServiceNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Staff StaffNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("messages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Message>? Messages { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("sales", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Sale>? Sales { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AppointmentColorSource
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
		
		[Newtonsoft.Json.JsonPropertyAttribute("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Setting>? Settings { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AppointmentDTO
	{
		[Newtonsoft.Json.JsonPropertyAttribute("start", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset? Start { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("end", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset? End { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Company { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Staff { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("staffName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? StaffName { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("staffEmail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? StaffEmail { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("service", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Service { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("serviceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? ServiceName { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? Location { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Email { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Password { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AppointmentStatus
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
		
		[Newtonsoft.Json.JsonPropertyAttribute("color", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Color { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("appointments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Appointment>? Appointments { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AppointmentView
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
		
		[Newtonsoft.Json.JsonPropertyAttribute("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Setting>? Settings { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class Audit
	{
		[Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool IsActive { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Note { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("date", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset Date { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("entity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Entity { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("objectOid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? ObjectOid { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Staff { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("auditEvent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int AuditEvent { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("deviceType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int DeviceType { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTimeOffset RecordedOn { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int Operation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("auditEventNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AuditEvent AuditEventNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Company CompanyNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("deviceTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public DeviceType DeviceTypeNavigation { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Staff StaffNavigation { get; set; } = default!;
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AuditEvent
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
		
		[Newtonsoft.Json.JsonPropertyAttribute("audits", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<Audit>? Audits { get; set; }
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AuthenticationCustomerDTO
	{
		[Newtonsoft.Json.JsonPropertyAttribute("email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Email { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Password { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("companyOid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid CompanyOid { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("companyCode", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid CompanyCode { get; set; } = default!;
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AuthenticationCustomerResponseDTO
	{
		[Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Oid { get; set; } = default!;
		
		[Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Name { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Email { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Password { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Company { get; set; } = default!;
	
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
	public partial class AuthenticationDTO
	{
		[Newtonsoft.Json.JsonPropertyAttribute("email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Email { get; set; }
		
		[Newtonsoft.Json.JsonPropertyAttribute("password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string? Password { get; set; }
	}
}
