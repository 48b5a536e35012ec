/*
 * Code-behind for a page that edits one State record held by the StateDetailViewModel set as
 * BindingContext. On first appearance it asks the view model for countries and preselects the
 * state's country in ComboBoxCountry. The Save and Delete toolbar handlers use the page's IsBusy
 * as a re-entry guard and check connectivity through AppHelper.IsInternetAvalaible. After a
 * successful save or delete they show a localized alert and navigate back with Shell "..".
 * Exceptions in either handler become an error alert whose text comes from AppHelper.CheckError.
 */
using NorroLor;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;

using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

using System;

namespace Dorrimex.Maui.Views.State;

public partial class StateDetailPage : ContentPage
{
   /// <summary>
   /// OnAppearing runs every time the page becomes visible, so these flags make the load run once
   /// per page instance, and isLoading blocks a second entry while the first is still awaiting.
   /// </summary>
   private bool isLoaded;
   private bool isLoading;

   public StateDetailPage()
   {
      InitializeComponent();
   }

   protected override async void OnAppearing()
   {
      try
      {
         if (!(isLoading || isLoaded))
         {
            isLoading = true;
            base.OnAppearing();

            if (AppHelper.IsInternetAvalaible())
            {
               BusyIndicator1.IsRunning = true;

               var vm = BindingContext as StateDetailViewModel;
               // If BindingContext is not a StateDetailViewModel, vm is null and this throws; the
               // catch below then clears both flags.
               vm!.GetCountries();

               ComboBoxCountry.SelectedItem = vm.GetCountry();

               BusyIndicator1.IsRunning = false;
            }
            else
            {
               BusyIndicator1.IsRunning = false;

               await DisplayAlert(AppResources.AppName,
                                  AppResources.NoInternet,
                                  AppResources.OK);
            }

            isLoading = false;
            // The offline branch also reaches this line, so an offline first appearance is not
            // retried on later appearances.
            isLoaded = true;
         }
      }
      catch 
      {
         // Clearing both flags after a failure lets the next appearance attempt the load again.
         isLoaded = false;
         isLoading = false;
      }
   }

   /// <summary>
   /// Returns the collected messages, one per line; an empty string means valid. For example, a
   /// name of "   " passes IsNullOrEmpty but fails IsNullOrWhiteSpace, so NameRequired plus a
   /// newline is returned.
   /// </summary>
   public string IsValid()
   {
      var isValid = new System.Text.StringBuilder();

      if (string.IsNullOrEmpty(EntryName!.Text) ||
          string.IsNullOrWhiteSpace(EntryName!.Text))
      {
         isValid!.AppendLine(AppResources.NameRequired);
      }

      return isValid.ToString();
   }

   private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
   {
      try
      {
         // A second tap while an earlier handler is still awaiting sees IsBusy true and does
         // nothing.
         if (IsBusy == false)
         {
            IsBusy = true;

            if (AppHelper.IsInternetAvalaible())
            {
               var viewModel = BindingContext as StateDetailViewModel;

               // A record with an empty Oid, or a false result from AuthenticationService.Delete,
               // skips the confirmation and just navigates back.
               if (viewModel!.State.Oid != Guid.Empty &&
                   AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.StateEntity))
               {
                  bool action = await DisplayAlert(AppResources.AppName,
                                                   AppResources.DeleteText,
                                                   AppResources.Yes,
                                                   AppResources.No);

                  if (action == true)
                  {
                     BusyIndicator1.IsRunning = true;

                     await StateDetailViewModel.Delete(viewModel.State);
                     // The audit entry uses the same Oid and runs only after Delete completes
                     // without throwing.
                     await AuthenticationService.Audit(AppResources.State,
                                                       DorleVo.Data.Enums.AuditEnum.Delete,
                                                       viewModel.State.Oid);

                     BusyIndicator1.IsRunning = false;

                     await DisplayAlert(AppResources.AppName,
                                        AppResources.DeleteSuccess,
                                        AppResources.OK);

                     await Shell.Current.GoToAsync("..");
                  }
                  else
                  {
                     IsBusy = false;
                     BusyIndicator1.IsRunning = false;
                  }
               }
               else
               {
                  IsBusy = false;
                  BusyIndicator1.IsRunning = false;

                  await Shell.Current.GoToAsync("..");
               }
            }
            else
            {
               IsBusy = false;
               BusyIndicator1.IsRunning = false;

               await DisplayAlert(AppResources.AppName,
                                  AppResources.NoInternet,
                                  AppResources.OK);
            }
         }
      }
      catch (Exception err)
      {
         IsBusy = false;
         BusyIndicator1.IsRunning = false;

         var ex = err as Exception;
         string message = await AppHelper.CheckError(ex!);

         await DisplayAlert(AppResources.Error,
                            message,
                            AppResources.OK);
      }
   }

   private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
   {
      try
      {
         if (IsBusy == false)
         {
            IsBusy = true;

            string isValid = IsValid();

            // Validation runs before the connectivity check, so an invalid name is reported even
            // when offline.
            if (string.IsNullOrEmpty(isValid))
            {
               if (AppHelper.IsInternetAvalaible())
               {
                  BusyIndicator1.IsRunning = true;

                  var viewModel = BindingContext as StateDetailViewModel;

                  // The navigation object is cleared before New or Update receives the State.
                  viewModel!.State.CompanyNavigation = null;

                  // This checks the view model's State.Name, not EntryName.Text, so a null name is
                  // stored as an empty string.
                  if (string.IsNullOrEmpty(viewModel!.State.Name))
                  {
                     viewModel!.State.Name = string.Empty;
                  }

                  var country = ComboBoxCountry!.SelectedItem as Country;

                  // With no selection, the State keeps its existing Country value.
                  if (country is not null)
                  {
                     viewModel!.State.Country = country.Oid;
                  }

                  // An empty Oid marks a new record. It becomes active, takes the authenticated
                  // user's company and a fresh Guid, and then goes to New. Existing records go to
                  // the static Update.
                  if (viewModel!.State.Oid == Guid.Empty)
                  {
                     viewModel!.State.IsActive = true;
                     viewModel!.State.Company = AuthenticationService.AuthenticatedUser!.Company;
                     viewModel!.State.Oid = Guid.NewGuid();

                     await viewModel.New(viewModel.State);
                  }
                  else
                  {
                     await StateDetailViewModel.Update(viewModel!.State);
                  }

                  BusyIndicator1.IsRunning = false;

                  await DisplayAlert(AppResources.AppName, 
                     AppResources.SaveSuccess, 
                     AppResources.OK);

                  await Shell.Current.GoToAsync("..");
               }
               else
               {
                  BusyIndicator1.IsRunning = false;

                  await DisplayAlert(AppResources.AppName,
                                     AppResources.NoInternet,
                                     AppResources.OK);
               }
            }
            else
            {
               BusyIndicator1.IsRunning = false;

               await DisplayAlert(AppResources.AppName,
                                  isValid,
                                  AppResources.OK);
            }

            // Both the validation-failure and offline branches reach this line, so the user can
            // correct the input and save again.
            IsBusy = false;
         }
      }
      catch (Exception err)
      {
         // Resetting IsBusy and the indicator here lets the user retry after an error.
         IsBusy = false;
         BusyIndicator1.IsRunning = false;

         var ex = err as Exception;
         string message = await AppHelper.CheckError(ex!);

         await DisplayAlert(AppResources.Error,
                            message,
                            AppResources.OK);
      }
   }
}
