/*
 * Process-wide static lists of items, staff, vacations, services, customers, working hours, closed
 * dates and discounts; each stays null until some code assigns it.
 */
using NorroLor;

namespace Dorrimex.Maui
{
    public static class InMemoryDataService
    {
        public static List<ItemDTO> Items { get; set; }
        public static List<Staff> Staffs { get; set; }
        public static List<Vacation> Vacations { get; set; }
        public static List<Service> Services { get; set; }
        public static List<Customer> Customers { get; set; }
        public static List<WorkingHourStaff> WorkingHourStaffs { get; set; }
        public static List<ClosedDate> ClosedDates { get; set; }
        public static List<Discount> Discounts { get; set; }
    }
}
