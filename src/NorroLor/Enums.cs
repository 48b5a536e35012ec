// Codes the app compares with lookup Codes/Oids (Entity.json Oid = EntityEnum; Interval/MessageType/NotificationType/... Code = the enums below).
namespace DorleVo.Data.Enums
{
    /// <summary>
    /// Implicit numbering runs on from Appointment = 1, so Calendar is 3 and Task is 28. Inserting
    /// or reordering a member shifts every later value and breaks matches against stored Oids.
    /// </summary>
    public enum EntityEnum
    {
        Appointment = 1, Audit, Calendar, CancellationReason, CashFlowList, City, Company, Customer, CustomerNote, Discounts, Expense,
        FormOfPayment, FormOfPaymentSummary, Message, Note, NotificationSetting, Pet, PetNote, Product, Report, Role, Sale, SaleItem,
        /// <summary>
        /// Names that differ only by case are separate members: Audit is 2 while audit is 33.
        /// </summary>
        Service, Staff, State, Supplier, Task, appointmentDay, appointmentHistory, appointmentMonth, appointmentStatus, audit, cashFlow,
        customerAppointment, customerSale, dashboardReports, expenseSummary, productSale, saleDay, saleHistory, saleMonth,
        serviceAppointment, serviceSale, staffAppointment, staffSale, taskSummary,
        /// <summary>
        /// These aliases add names, not values: PetEntity equals Pet (17). ToString on a value with
        /// several names may return any of them.
        /// </summary>
        NotificationSettings = NotificationSetting, OrdersDiscount = Discounts, PaginaCliente = Customer, PetEntity = Pet, Sales = Sale,
        StateEntity = State, TaskStaff = Task, formOfPaymentSummary = FormOfPaymentSummary
    }

    public enum IntervalEnum
    {
        /// <summary>
        /// Values count minutes: _1Hour15Minute is 60 + 15 = 75 and AllDay is 24 × 60 = 1440.
        /// </summary>
        NoReminder = 0, _15 = 15, _20 = 20, _30 = 30, _45 = 45, _1Hour = 60, _1Hour15Minute = 75, _1Hour30Minute = 90, _1Hour45Minute = 105,
        _2Hours = 120, _2Hours30Minute = 150, _3Hours = 180, _4Hours = 240, _6Hours = 360, AllDay = 1440
    }

    public enum MessageStatusEnum { Send = 0, Schedule = 1, Error = 3 }
    public enum MessageTypeEnum { EMAIL = 1, SMS = 2, TODOS = 3, Email = EMAIL, Sms = SMS }
    public enum NotificationEnum { App = 1, Comms, Reader, SuscriptionCloseAccount }

    public enum NotificationTypeEnum
    {
        /// <summary>
        /// Reminder = 1 counts up to Receipt = 10. SalesReceipt aliases 10, so Appointment needs
        /// its explicit 12, and 11 has no name.
        /// </summary>
        Reminder = 1, Confirmation, Cancelation, Reschedule, ThankYou, Birthday, CustomerBirthday, PasswordReset, Welcome, Receipt,
        SalesReceipt = Receipt, Appointment = 12, AppointmentCanceled, AppointmentUpdated
    }

    /// <summary>
    /// Delete is 3 here, as in AuditEnum, ActionEnum, AuditActionEnum and ActionCodeEnum, but 2 in
    /// OperationTypeEnum, so casting between these types changes meaning.
    /// </summary>
    public enum OperationEnum { New = 0, None = 0, Update = 1, Delete = 3 }
    public enum OperationTypeEnum { Add = 0, Document = 0, Update = 1, Delete = 2 }
    public enum AuditTypeEnum { Insert = 1, Update = 2 }
    public enum DeviceTypeEnum { Android = 1, iOS = 2, Desktop = 3 }
    /// <summary>
    /// A const int compares with raw integers and serves as a case label without a cast.
    /// </summary>
    public static class AuditEnum { public const int Delete = 3; }
    public enum FrequenciesEnum { Daily = 1, Weekly, Monthly, Annual }
    public enum ActionEnum { DELETE = 3 }
    public enum Status { Paid = 0, Pending = 1 }
    public enum SaleStatusEnum { All = -1, Canceled = 0 }
    public enum Auditing { Void = 4 }
    public enum AuditActionEnum { Delete = 3 }
    public enum ServiceTypeResourceEnum { None = 0 }
    public enum PriceTypeEnum { PerItem = 2 }
    public enum OnlineItemSettingEnum { Active = 0 }
    public enum ErccAppointmentStatus { Pendent = 0 }
    public enum DorrimexApp { Business = 1 }
    public enum ChannelEnum { Mobile = 1 }
    public enum AppointmentStatusEnum { Completed = 5 }
    public enum ActionCodeEnum { delete = 3 }
}

namespace ErcIT.Data.Enums
{
    public static class AlertTypeEnum { public const int Nincs = 0; }
}

namespace NorroLor
{
    public enum TaskPriority { Normal = 1 }
    public enum ObjectState { New = 0, Modified = 1 }
    public enum DBOperation { Added = 1, Modified = 2 }
    public static class Operation { public const int New = 0, Update = 1; }
    /// <summary>
    /// New and Insert share 1, matching AuditTypeEnum.Insert, and Update is 2.
    /// </summary>
    public static class AuditOperation { public const int New = 1, Insert = 1, Update = 2; }
    public enum TaskStatusEnum { New = 0, Completed = 1, Cancelled = 2 }
    public enum Operations { NONE = 0, UPDATE = 1 }
    /// <summary>
    /// The values are powers of two, but without a Flags attribute a combined value such as 5
    /// prints as the bare number.
    /// </summary>
    public enum MessageTypes { EMAIL = 1, TEXTUEL = 2, HTML = 4 }
    public static class PetTypeCode { public const int Cat = 0, Dog = 1; }
}

namespace Dorrimex.Maui.Helpers
{
    public enum StatusEnum { Inactive = 0, Active = 1, Suspended = 2, UpdateMandatory = 3 }
    public enum SubscriptionEnum { Lifelong = 7 }
}
