/*
 * Supports sign-up. Two commands open the privacy and terms documents through the platform
 * launcher, CheckEmailInUse asks the web API whether an address is already taken, and
 * CreateAccount builds a NewAccountDTO and posts it.
 */
using DorleVo.Data.Enums;
using NorroLor;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Dorrimex.Maui.ViewModels
{
    public class NewAccountViewModel : BaseViewModel
    {
        public ICommand OpenPrivacyCommand { get; }

        public ICommand OpenTermsCommand { get; }

        public NewAccountViewModel()
        {
            OpenPrivacyCommand = new Command(() => Launcher.OpenAsync(new System.Uri("https://www.vendor.example/documents/privacy")));

            OpenTermsCommand = new Command(() => Launcher.OpenAsync(new System.Uri("https://www.vendor.example/documents/terms")));
        }

        public static async Task<bool?> CheckEmailInUse(string email)
        {
            try
            {
                // Surrounding whitespace is trimmed before the lookup, and a null email throws
                // before any request is made.
                var result = await WebApiService.Client.ExistEmailAsync(email.Trim());

                return result;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> CreateAccount(string email, string name, string company, string password)
        {
            try
            {
                // Any platform other than Android is reported as iOS.
                DeviceTypeEnum device = DeviceTypeEnum.iOS;

                if (DeviceInfo.Platform == DevicePlatform.Android)
                    device = DeviceTypeEnum.Android;

               // The email has surrounding and inner spaces removed, while name and company are
               // sent unchanged. The password is sent only as the hash from
               // UserHelper.GenerateHash.
               var account = new NewAccountDTO
               {
                   Email = email.Trim().Replace(" ", ""),
                   Name = name,
                   CompanyName = company,
                   Password = UserHelper.GenerateHash(password, "<PASSWORD_SALT>"),
                   Culture = AppResources.CultureApp,
                   Country = 226,
                   App = (int)DorrimexApp.Business,
                   Device = (int)device,
                   Key = "<NEW_ACCOUNT_API_KEY>"
               };

                // Returns true once the request completes; any failure propagates to the caller
                // instead of returning false.
                await WebApiService.Client.NewAccountAsync(account);

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
