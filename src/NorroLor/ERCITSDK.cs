namespace NorroLor
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Unit 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("bedroom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Bedroom { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("bathroom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Bathroom { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("parkingSpace", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ParkingSpace { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("yearBuilt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? YearBuilt { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("notes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Notes { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("parkingType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ParkingType { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("unitStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int UnitStatus { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("ownerProperty", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid OwnerProperty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("ownerPropertyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OwnerProperty OwnerPropertyNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("parkingTypeNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ParkingType ParkingTypeNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("unitStatusNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UnitStatus UnitStatusNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("appliances", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Appliance> Appliances { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("expenses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Expense> Expenses { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("leases", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Lease> Leases { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("taskStaffs", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TaskStaff> TaskStaffs { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("unitAmenities", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<UnitAmenity> UnitAmenities { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class UnitAmenity 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("balcony", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Balcony { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("sportCourt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SportCourt { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("guestGarage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? GuestGarage { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("spa", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Spa { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("sauna", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Sauna { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("playground", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Playground { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("furnished", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Furnished { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("internet", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Internet { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("pool", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Pool { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("cableTelevision", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CableTelevision { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("washingMachine", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? WashingMachine { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("dryer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Dryer { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("centralHeating", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CentralHeating { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("dishwasher", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Dishwasher { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("microwave", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Microwave { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("garden", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Garden { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("fridge", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Fridge { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("freezer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Freezer { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("businessCenter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? BusinessCenter { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("fitnessCenter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? FitnessCenter { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("securedEntry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SecuredEntry { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("wheelchairAcess", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? WheelchairAcess { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("grill", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Grill { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("laundryOnSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? LaundryOnSite { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("storageSpace", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? StorageSpace { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("alarm", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Alarm { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("unit", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Unit { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("fireplace", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Fireplace { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("patio", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Patio { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("stove", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Stove { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("clubhouse", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Clubhouse { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("elevator", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Elevator { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("gatedProperty", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? GatedProperty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("unitNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Unit UnitNavigation { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class UnitStatus 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("code", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Code { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Culture { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("units", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Unit> Units { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Vacation 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("start", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset Start { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("end", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset End { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Staff StaffNavigation { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Vaccination 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("date", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset Date { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("expiry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? Expiry { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("note", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Note { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("pet", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Pet { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("customer", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Customer { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("location", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Location { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("staff", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Staff { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("vaccine", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Vaccine { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid Company { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("companyNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Company CompanyNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("customerNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Customer CustomerNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("locationNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Location LocationNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("petNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Pet PetNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("staffNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Staff StaffNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("vaccineNavigation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Vaccine VaccineNavigation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("messages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Message> Messages { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Vaccine 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Oid { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("isActive", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsActive { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("code", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Code { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("culture", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Culture { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("recordedOn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset RecordedOn { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("operation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Operation { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("vaccinations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Vaccination> Vaccinations { get; set; }
    
    }

}
