/*
 * Reads and updates the signed-in user's company and its location through the web API. Each write
 * stamps RecordedOn with UTC time and marks the operation as an update before the PUT.
 * CloseAccount first sends a close-account notification and then writes the closed state to the
 * company record.
 */
using NorroLor;
using System.Collections.Generic;
using Dorrimex.Maui.Helpers;
using System.Threading.Tasks;
using System.Linq;
using System;
using Dorrimex.Maui.Resources.Strings;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.ViewModels
{
    public class CompanyViewModel : BaseViewModel
    {
        public Company Company { get; set; }

        public NorroLor.Location Location { get; set; }

        public CompanyViewModel()
        {
            Title = AppResources.CompanyAccount;
        }

        public static async Task<Company> GetCompanyData()
        {
            try
            {
                // Returns null without calling the API when no user is signed in.
                return AuthenticationService.AuthenticatedUser != null ?
                    await WebApiService.Client.GetCompanyAsync(AuthenticationService.AuthenticatedUser.Company) :
                    null;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<NorroLor.Location> GetLocationData()
        {
            try
            {
                // Only the first location returned is used, and an empty result gives null. Unlike
                // GetCompanyData, this requires a signed-in user.
                return (await WebApiService.Client.GetLocationsAsync(AuthenticationService.AuthenticatedUser.Company, false, true)).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> UpdateCompany(Company company)
        {
            try
            {
                company.RecordedOn = DateTime.UtcNow;
                company.Operation = (int)OperationEnum.Update;
                await WebApiService.Client.PutCompanyAsync(company.Oid, company);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> CloseAccount(Company company)
        {
            try
            {
                // The notification is awaited first, so if it throws, the company record is left
                // unchanged. A missing country on the user is sent as 0.
                await NotificationService.Notification(NotificationEnum.SuscriptionCloseAccount, AuthenticationService.AuthenticatedUser.Email,
                   AuthenticationService.AuthenticatedUser.Country.GetValueOrDefault(), "CloseAccount", String.Empty, String.Empty, null);

                // The PUT below stores Status -1 and a cleared subscription navigation for the
                // closed account.
                company.Status = -1;
                company.SubscriptionNavigation = null;
                company.Operation = (int)OperationEnum.Update;
                company.RecordedOn = DateTime.UtcNow;

                await WebApiService.Client.PutCompanyAsync(company.Oid, company);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> UpdateLocation(NorroLor.Location location)
        {
            try
            {
                location.RecordedOn = DateTime.UtcNow;
                location.Operation = (int)OperationEnum.Update;
                await WebApiService.Client.PutLocationAsync(location.Oid, location);

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
