/*
 * Turns lists of domain entities into flat report row objects whose fields are mostly strings,
 * ready to be laid out as report tables. Every method is static and independent: it builds a new
 * list, copies plain fields, replaces each related entity with its Name, formats numbers with
 * ToString under the current culture, and turns date offsets into local short date strings. No
 * state is shared and call order does not matter. The first four converters take a non-nullable
 * list and throw on null; all the others return an empty list for null input.
 */
using NorroLor;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Models.Report;
using Syncfusion.Pdf;

namespace Dorrimex.Maui
{
    public class ReportService
    {
        #region Classes

        /// <summary>
        /// Copies only the Name of each discount. An empty list gives an empty result; a null list
        /// throws in the foreach because nothing checks it.
        /// </summary>
        public static List<ReportDiscount> ConvertDiscountData(List<Discount> listConvert)
        {
            List<ReportDiscount> listReport = new List<ReportDiscount>();

            foreach (Discount item in listConvert)
            {
                ReportDiscount itemReport = new ReportDiscount
                {
                    Name = item.Name,
                };
                listReport.Add(itemReport);
            }

            return listReport;
        }


        /// <summary>
        /// Replaces each pet's owner with the owner's name, so every Pet must arrive with
        /// CustomerNavigation loaded, or reading Name throws NullReferenceException.
        /// </summary>
        public static List<ReportPet> ConvertPetData(List<Pet> listConvert)
        {
            List<ReportPet> listReport = new List<ReportPet>();

            foreach (Pet item in listConvert)
            {
                ReportPet itemReport = new ReportPet
                {
                    Name = item.Name,
                    Customer = item.CustomerNavigation.Name,
                };
                listReport.Add(itemReport);
            }

            return listReport;
        }

        /// <summary>
        /// Copies only Name; it has the same null and empty behaviour as the discount converter.
        /// </summary>
        public static List<ReportCancellationReason> ConvertCancellationReasonData(List<CancellationReason> listConvert)
        {
            List<ReportCancellationReason> listReport = new List<ReportCancellationReason>();

            foreach (CancellationReason item in listConvert)
            {
                ReportCancellationReason itemReport = new ReportCancellationReason
                {
                    Name = item.Name,
                };
                listReport.Add(itemReport);
            }

            return listReport;
        }


        /// <summary>
        /// Reads pre-aggregated ReportData rows: Description becomes the payment label, and Sum,
        /// Quantity and Average become strings in the current culture, so a Sum of 1234.5 prints as
        /// "1234.5" under en-US but "1234,5" under pt-BR.
        /// </summary>
        public static List<ReportFormOfPaymentSummary> ConvertFormOfPaymentSummaryData(List<ReportData> listConvert)
        {
            List<ReportFormOfPaymentSummary> listReport = new List<ReportFormOfPaymentSummary>();

            foreach (ReportData item in listConvert)
            {
                ReportFormOfPaymentSummary itemReport = new ReportFormOfPaymentSummary
                {
                    FormOfPayment = item.Description,
                    Total = item.Sum.ToString(),
                    Quantity = item.Quantity.ToString(),
                    Average = item.Average.ToString()
                };
                listReport.Add(itemReport);
            }

            return listReport;
        }

        /// <summary>
        /// A null list returns an empty list instead of throwing, and every converter from here on
        /// follows this pattern.
        /// </summary>
        public static List<ReportRole> ConvertRoleData(List<Role>? listConvert)
        {
            List<ReportRole> listReport = new List<ReportRole>();

            if (listConvert is not null)
            {
                foreach (Role item in listConvert)
                {
                    ReportRole itemReport = new ReportRole
                    {
                        Name = item.Name,
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Type comes from CashFlowTypeNavigation, which must be loaded. Date is converted from its
        /// stored offset to the device's local zone before formatting, so an instant near midnight
        /// can show a different day than the one stored.
        /// </summary>
        public static List<ReportCashFlow> ConvertCashFlowData(List<CashFlow>? listConvert)
        {
            List<ReportCashFlow> listReport = new List<ReportCashFlow>();

            if (listConvert is not null)
            {
                foreach (CashFlow item in listConvert)
                {
                    ReportCashFlow itemReport = new ReportCashFlow
                    {
                        Type = item.CashFlowTypeNavigation.Name,
                        Value = item.Value.ToString(),
                        Date = item.Date.LocalDateTime.ToShortDateString()
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Both StaffNavigation and AuditEventNavigation are read without null checks, so both must
        /// be populated for every audit. Entity is copied as it is.
        /// </summary>
        public static List<ReportAudit> ConvertAuditData(List<Audit>? listConvert)
        {
            List<ReportAudit> listReport = new List<ReportAudit>();

            if (listConvert is not null)
            {
                foreach (Audit item in listConvert)
                {
                    ReportAudit itemReport = new ReportAudit
                    {
                        User = item.StaffNavigation.Name,
                        Entity = item.Entity,
                        Event = item.AuditEventNavigation.Name,
                        Date = item.Date.LocalDateTime.ToShortDateString()
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// The row date comes from DateCreated, and both the status and type navigations must be
        /// loaded.
        /// </summary>
        public static List<ReportMessage> ConvertMessageData(List<Message>? listConvert)
        {
            List<ReportMessage> listReport = new List<ReportMessage>();

            if (listConvert is not null)
            {
                foreach (Message item in listConvert)
                {
                    ReportMessage itemReport = new ReportMessage
                    {
                        Status = item.MessageStatusNavigation.Name,
                        Type = item.MessageTypeNavigation.Name,
                        Date = item.DateCreated.LocalDateTime.ToShortDateString()
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// The staff navigation must be loaded. Message text is copied unchanged.
        /// </summary>
        public static List<ReportNote> ConvertNoteData(List<Note>? listConvert)
        {
            List<ReportNote> listReport = new List<ReportNote>();

            if (listConvert is not null)
            {
                foreach (Note item in listConvert)
                {
                    ReportNote itemReport = new ReportNote
                    {
                        User = item.StaffNavigation.Name,
                        Message = item.Message,
                        Date = item.Date.LocalDateTime.ToShortDateString()
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// The contact fields are copied as they are, so a missing email or phone stays null in the
        /// row.
        /// </summary>
        public static List<ReportSupplier> ConvertSupplierData(List<Supplier>? listConvert)
        {
            List<ReportSupplier> listReport = new List<ReportSupplier>();

            if (listConvert is not null)
            {
                foreach (Supplier item in listConvert)
                {
                    ReportSupplier itemReport = new ReportSupplier
                    {
                        Name = item.Name,
                        Email = item.Email,
                        Mobile = item.Mobile,
                        Phone = item.Phone
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Lists payment methods by name only; the per-method totals are built by
        /// ConvertFormOfPaymentSummaryData from ReportData.
        /// </summary>
        public static List<ReportFormOfPayment> ConvertFormOfPaymentData(List<FormOfPayment>? listConvert)
        {
            List<ReportFormOfPayment> listReport = new List<ReportFormOfPayment>();

            if (listConvert is not null)
            {
                foreach (FormOfPayment item in listConvert)
                {
                    ReportFormOfPayment itemReport = new ReportFormOfPayment
                    {
                        Name = item.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// The status, staff and priority navigations are all read without null checks, so each
        /// task must carry all three.
        /// </summary>
        public static List<ReportTask> ConvertTaskData(List<TaskStaff>? listConvert)
        {
            List<ReportTask> listReport = new List<ReportTask>();

            if (listConvert is not null)
            {
                foreach (TaskStaff item in listConvert)
                {
                    ReportTask itemReport = new ReportTask
                    {
                        Status = item.TaskStatusNavigation.Name,
                        User = item.StaffNavigation.Name,
                        Description = item.Description,
                        Priority = item.PriorityNavigation.Name,
                        Date = item.Date.LocalDateTime.ToShortDateString()
                    };

                    // Deadline is optional. A missing one becomes an empty string rather than
                    // null, so the report cell is blank and the field always holds a string.
                    if (item.Deadline.HasValue)
                    {
                        itemReport.Deadline = item.Deadline.Value.LocalDateTime.ToShortDateString();
                    }
                    else
                    {
                        itemReport.Deadline = string.Empty;
                    }

                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        public static List<ReportSale> ConvertSaleData(List<Sale>? listConvert)
        {
            List<ReportSale> listReport = new List<ReportSale>();

            if (listConvert is not null)
            {
                foreach (Sale item in listConvert)
                {
                    // A sale without a customer gets a null Customer through ?. in the
                    // initializer. Date is nullable and read through .Value, so every sale passed
                    // in must have it set, or InvalidOperationException is thrown.
                    ReportSale itemReport = new ReportSale
                    {
                        Status = item.SaleStatusNavigation.Name,
                        Customer = item.CustomerNavigation?.Name,
                        Total = item.Total.ToString(),
                        Date = item.Date.Value.LocalDateTime.ToShortDateString()
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }


        /// <summary>
        /// RoleNavigation is optional, so staff without a role get a null Role; the other fields
        /// are copied as they are.
        /// </summary>
        public static List<ReportStaff> ConvertStaffData(List<Staff>? listConvert)
        {
            List<ReportStaff> listReport = new List<ReportStaff>();

            if (listConvert is not null)
            {
                foreach (Staff item in listConvert)
                {
                    ReportStaff itemReport = new ReportStaff
                    {
                        Name = item.Name,
                        Role = item.RoleNavigation?.Name,
                        Email = item.Email,
                        Mobile = item.Mobile,
                        Phone = item.Phone
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Copies name and contact fields unchanged; null fields stay null.
        /// </summary>
        public static List<ReportCustomer> ConvertCustomerData(List<Customer>? listConvert)
        {
            List<ReportCustomer> listReport = new List<ReportCustomer>();

            if (listConvert is not null)
            {
                foreach (Customer item in listConvert)
                {
                    ReportCustomer itemReport = new ReportCustomer
                    {
                        Name = item.Name,
                        Email = item.Email,
                        Mobile = item.Mobile,
                        Phone = item.Phone
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Inside this class the plain name ReportService binds to the enclosing class, so the row
        /// type has to be written as Models.Report.ReportService.
        /// </summary>
        public static List<Models.Report.ReportService> ConvertServiceData(List<NorroLor.Service>? listConvert)
        {
            List<Models.Report.ReportService> listReport = new List<Models.Report.ReportService>();

            if (listConvert is not null)
            {
                foreach (NorroLor.Service item in listConvert)
                {
                    Models.Report.ReportService itemReport = new Models.Report.ReportService
                    {
                        Name = item.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Copies only Name per product.
        /// </summary>
        public static List<ReportProduct> ConvertProductData(List<Product>? listConvert)
        {
            List<ReportProduct> listReport = new List<ReportProduct>();

            if (listConvert is not null)
            {
                foreach (Product item in listConvert)
                {
                    ReportProduct itemReport = new ReportProduct
                    {
                        Name = item.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Copies only Name per city.
        /// </summary>
        public static List<ReportCity> ConvertCityData(List<City>? listConvert)
        {
            List<ReportCity> listReport = new List<ReportCity>();

            if (listConvert is not null)
            {
                foreach (City item in listConvert)
                {
                    ReportCity itemReport = new ReportCity
                    {
                        Name = item.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        /// <summary>
        /// Copies only Name per state.
        /// </summary>
        public static List<ReportState> ConvertStateData(List<State>? listConvert)
        {
            List<ReportState> listReport = new List<ReportState>();

            if (listConvert is not null)
            {
                foreach (State item in listConvert)
                {
                    ReportState itemReport = new ReportState
                    {
                        Name = item.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        #endregion

        #region Schedule

        /// <summary>
        /// The status and category navigations are required, and Supplier is optional through ?..
        /// DueDate is nullable and read through .Value, so each expense must have one set, or
        /// InvalidOperationException is thrown.
        /// </summary>
        public static List<ReportExpense> ConvertExpenseData(List<Expense>? listConvert)
        {
            List<ReportExpense> listReport = new List<ReportExpense>();

            if (listConvert is not null)
            {
                foreach (Expense item in listConvert)
                {
                    ReportExpense itemReport = new ReportExpense
                    {
                        Status = item.ExpenseStatusNavigation.Name,
                        Category = item.ExpenseCategoryNavigation.Name,
                        Description = item.Description,
                        DueDate = item.DueDate.Value.LocalDateTime.ToShortDateString(),
                        Value = item.Value.ToString(),
                        Supplier = item.SupplierNavigation?.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }


        /// <summary>
        /// Start and End are both reduced to a local short date, so the time of day is dropped. An
        /// appointment inside one day shows the same text in both columns. Customer may be null.
        /// </summary>
        public static List<ReportAppointment> ConvertAppointmentData(List<Appointment>? listConvert)
        {
            List<ReportAppointment> listReport = new List<ReportAppointment>();

            if (listConvert is not null)
            {
                foreach (Appointment item in listConvert)
                {
                    ReportAppointment itemReport = new ReportAppointment
                    {
                        Status = item.AppointmentStatusNavigation.Name,
                        Staff = item.StaffNavigation.Name,
                        Start = item.Start.LocalDateTime.ToShortDateString(),
                        End = item.End.LocalDateTime.ToShortDateString(),
                        Customer = item.CustomerNavigation?.Name
                    };
                    listReport.Add(itemReport);
                }
            }

            return listReport;
        }

        #endregion

    }
}
