/*
 * Drives the payment step of a sale. Navigation hands in the sale and its items, and
 * GetFormOfPayments loads the payment methods, which the refresh command also reloads. The static
 * Update and AddPayment write the sale and each payment to the web API. UpdateAppointment marks a
 * linked appointment completed, sends its notification and, if a customer package is attached,
 * updates that package.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleFinishViewModel : BaseViewModel, IQueryAttributable
    {
        public List<FormOfPayment> FormOfPayments { get; set; }
        public IList<SaleItem> SaleItems { get; set; }
        public Sale Sale { get; set; }
        public SearchType SearchType { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public PointOfSaleFinishViewModel()
        {
            Title = AppResources.Payment;
            // RefreshCommand comes from BaseViewModel. ExecuteRefreshItemsCommand clears
            // IsRefreshing in a finally block, so the flag is reset even when the load throws.
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // A non-empty query must hold both keys, or the indexer throws. Missing or mistyped
            // values end up as an empty Sale and an empty item list.
            if (query != null && query.Any())
            {
                Sale = query["Sale"] as Sale;
                SaleItems = query["SaleItems"] as IList<SaleItem>;
            }
            if (this.Sale == null) this.Sale = new Sale();
            if (this.SaleItems == null) this.SaleItems = new List<SaleItem>();
            OnPropertyChanged(nameof(Sale));
            OnPropertyChanged(nameof(SaleItems));
        }

        public async Task<bool> GetFormOfPayments()
        {
            try
            {
                ColorHelper.ResetColor();
                var formOfPayments = await WebApiService.Client.GetFormOfPaymentsAsync(AuthenticationService.AuthenticatedUser.Company, false, true);
                var listFormOfPayments = new List<FormOfPayment>();
                // Payment methods are kept in the order they were recorded. The property has no
                // change notification of its own, so OnPropertyChanged is raised by hand after the
                // assignment.
                listFormOfPayments.AddRange(formOfPayments.OrderBy(p => p.RecordedOn));
                FormOfPayments = listFormOfPayments;
                OnPropertyChanged(nameof(FormOfPayments));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task ExecuteRefreshItemsCommand()
        {
            try
            {
                await GetFormOfPayments();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public async static Task<bool> Update(Sale sale)
        {
            try
            {
                // RecordedOn is stamped in UTC and Operation set to Update before the PUT. The
                // audit entry is written only after the PUT succeeds, and an exception from either
                // call reaches the caller.
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = (int)OperationTypeEnum.Update;
                await WebApiService.Client.PutSaleAsync(sale.Oid, sale);
                await AuthenticationService.Audit(AppResources.Sale, 2, sale.Oid, "");
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async static Task<bool> AddPayment(SalePayment salePayment)
        {
            try
            {
                // A new payment is sent as active with an Add operation. The object passed in is
                // changed in place before the POST.
                salePayment.RecordedOn = DateTime.UtcNow;
                salePayment.Operation = (int)OperationTypeEnum.Add;
                salePayment.IsActive = true;
                await WebApiService.Client.PostSalePaymentAsync(salePayment);
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> UpdateAppointment(Guid? appointmentOid)
        {
            try
            {
                // Without an appointment Oid or a Sale nothing is read or written, and the method
                // still returns true.
                if (appointmentOid.HasValue && Sale != null)
                {
                    var appointment = await WebApiService.Client.GetAppointmentAsync(((Guid)appointmentOid));
                    // The Completed status Oid comes from the locally loaded status list. The
                    // loaded status object is cleared so that it is not sent alongside the new
                    // Oid.
                    appointment.AppointmentStatus = JsonFileService.GetAppointmentStatus((int)AppointmentStatusEnum.Completed).Oid;
                    appointment.AppointmentStatusNavigation = null;
                    appointment.RecordedOn = DateTime.UtcNow;
                    appointment.Operation = (int)OperationTypeEnum.Update;
                    await WebApiService.Client.PutAppointmentAsync(appointment.Oid, appointment);                    
                    // The notification goes out only after the appointment PUT has succeeded. It
                    // uses the navigation objects loaded with the appointment and an empty
                    // address.
                    await NotificationService.Send(NotificationTypeEnum.Appointment, string.Empty, appointment,
                        appointment.CustomerNavigation, appointment.StaffNavigation,
                        appointment.ServiceNavigation, appointment.LocationNavigation, null, string.Empty, false);
                    // A null or empty PackageCustomer skips the package update.
                    if ((appointment.PackageCustomer ?? Guid.Empty) != Guid.Empty)
                        await PointOfSaleService.UpdatePackageSold((Guid)appointment.PackageCustomer);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
