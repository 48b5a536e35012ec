/*
 * A .NET MAUI page for viewing and editing one expense, held by an ExpenseDetailViewModel set as
 * its binding context. On first appearance it loads the lookup lists through the view model,
 * preselects the current values in the combo boxes, and locks inputs depending on the expense's
 * status and whether it already exists. Saving checks the controls and copies their values into
 * the expense. It then creates or updates the expense through the view model, records a cash flow
 * entry for a status with code 0, and navigates back. Two flags guard the one-time load, and
 * IsBusy guards saving against reentry.
 */
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Text;
using System.Net.Http.Headers;
using System.Runtime;
using NorroLor;
using System.Collections.Generic;

namespace Dorrimex.Maui.Views.Expense;

public partial class ExpenseDetailPage : ContentPage
{
  /// <summary>
  /// Set once a load attempt finishes without throwing, including the no-internet branch, so later
  /// appearances skip the load; the catch clears it so the next appearance retries.
  /// </summary>
  private bool isLoaded;
  /// <summary>
  /// Stops a second appearance from starting another load while the awaited lookups are still in
  /// progress.
  /// </summary>
  private bool isLoading;

  public ExpenseDetailPage()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Being async void, nothing can catch its exceptions from outside, so every failure is handled
  /// in the catch below.
  /// </summary>
  protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // Default due date, replaced at the check below when the expense already has
                    // one.
                    DatePickerDueDate.Date = DateTime.Now;

                    var context = this.BindingContext as ExpenseDetailViewModel;
                    // Suppliers are awaited and the other lookups are filled synchronously, all
                    // before the selections below are read back from the view model.
                    await context.GetSuppliers();
                    context.GetRepeats();
                    context.GetFrequencies();
                    context.GetExpenseCategories();
                    context.GetExpenseStatus();

                    // Kept in a variable because its Code decides which inputs get locked below.
                    var iniStatus = context.GetExpenseStatu();
                    ComboBoxStatus.SelectedItem = iniStatus;
                    ComboBoxSupplier.SelectedItem = context.GetSupplier();
                    ComboBoxCategory.SelectedItem = context.GetExpenseCategory();
                    ComboBoxRepeat.SelectedItem = context.GetRepeat();
                    ComboBoxFrequency.SelectedItem = context.GetFrequency();
                    if (context.Expense.DueDate != null)
                    {
                        // DueDate is a nullable DateTimeOffset, converted to local time for the
                        // picker.
                        DatePickerDueDate.Date = context.Expense.DueDate.Value.LocalDateTime;
                    }
                    // Any status code other than 1 locks every input, and so does a null status,
                    // because iniStatus?.Code is then null, which is not equal to 1.
                    if (iniStatus?.Code != 1)
                    {
                        InputLayoutStatus.IsEnabled = false;
                        InputLayoutCategory.IsEnabled = false;
                        InputLayoutDescription.IsEnabled = false;
                        InputLayoutSupplier.IsEnabled = false;
                        InputLayoutValue.IsEnabled = false;
                        InputLayoutDueDate.IsEnabled = false;
                        InputLayoutFrequency.IsEnabled = false;
                        InputLayoutRepeat.IsEnabled = false;
                        InputLayoutNote.IsEnabled = false;
                    }
                    else
                    {
                        // With status code 1, an existing expense (non-empty Oid) still locks
                        // frequency and repeat, because those two values are used only when a new
                        // expense is created on save.
                        if (context.Expense?.Oid != Guid.Empty)
                        {
                            InputLayoutFrequency.IsEnabled = false;
                            InputLayoutRepeat.IsEnabled = false;
                        }
                    }
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                // Both flags are set after either branch, so an attempt without internet also
                // counts as loaded.
                isLoading = false;
                isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            var errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Builds one line per failed check and returns the joined text; an empty string means valid,
    /// which the save handler tests with IsNullOrEmpty.
    /// </summary>
    public string IsValid()
    {
        var message = new StringBuilder();
        if (ComboBoxStatus.SelectedItem == null)
        {
            message.AppendLine(AppResources.StatusRequired);
        }
        if (ComboBoxCategory.SelectedItem == null)
        {
            message.AppendLine(AppResources.CategoryRequired);
        }
        if (this.DatePickerDueDate.Date == DateTime.MinValue)
        {
            message.AppendLine(AppResources.DueDateRequired);
        }
        if(this.NumericEntryValue.Value == null)
        {
            message.AppendLine(AppResources.ValueRequired);
        }
        // A lifted comparison with null is false, so a null value yields only ValueRequired, while
        // -5 yields only ValueMore0.
        if (this.NumericEntryValue.Value <= 0)
        {
            message.AppendLine(AppResources.ValueMore0);
        }
        return message.ToString();
    }
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Repeated taps are ignored while a save runs; the flag is cleared at the end and in
            // the catch.
            if (!IsBusy)
            {
                IsBusy = true;
                string message = this.IsValid();
                if (string.IsNullOrEmpty(message))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        // Values are written and saved only while the status combo box is enabled;
                        // otherwise the page still reports success and navigates back.
                        if (ComboBoxStatus.IsEnabled)
                        {
                            NorroLor.Frequency frequency = this.ComboBoxFrequency.SelectedItem as NorroLor.Frequency;
                            NorroLor.Repeat repeat = this.ComboBoxRepeat.SelectedItem as NorroLor.Repeat;

                            var context = this.BindingContext as ExpenseDetailViewModel;

                            // Related objects are cleared so the expense carries only the key
                            // values assigned below.
                            context.Expense.CompanyNavigation = null;
                            context.Expense.ExpenseCategoryNavigation = null;
                            context.Expense.ExpenseStatusNavigation = null;
                            context.Expense.LocationNavigation = null;
                            context.Expense.RecurrenceNavigation = null;
                            context.Expense.SupplierNavigation = null;
                            context.Expense.TenantNavigation = null;
                              
                            // The cast treats the picker's date as local time when building the
                            // offset.
                            context.Expense.DueDate = (DateTimeOffset)DatePickerDueDate.Date;
                            context.Expense.Value = NumericEntryValue.Value;
                            // Null or empty description and note are stored as empty strings
                            // rather than null.
                            if(string.IsNullOrEmpty(context.Expense.Description))
                            {
                                context.Expense.Description = string.Empty;
                            }
                            if (string.IsNullOrEmpty(context.Expense.Note))
                            {
                                context.Expense.Note = string.Empty;
                            }
                            var expenseStatus = ComboBoxStatus.SelectedItem as NorroLor.ExpenseStatus;
                            if (expenseStatus != null)
                            {
                                context.Expense.ExpenseStatus = expenseStatus.Oid;
                            }
                            var expenseCategory = ComboBoxCategory.SelectedItem as NorroLor.ExpenseCategory;
                            if (expenseCategory != null)
                            {
                                context.Expense.ExpenseCategory = expenseCategory.Oid;
                            }
                            var supplier = ComboBoxSupplier.SelectedItem as NorroLor.Supplier;
                            if (supplier != null)
                            {
                                context.Expense.Supplier = supplier.Oid;
                            }
                            // An empty Oid marks a new expense. It gets a creation date, a fresh
                            // Oid, and the signed-in user's company and location before New, which
                            // also receives the selected repeat and frequency.
                            if (context.Expense.Oid == Guid.Empty)
                            {
                                context.Expense.Date = DateTime.Now;
                                context.Expense.Oid = Guid.NewGuid();
                                context.Expense.Company = AuthenticationService.AuthenticatedUser.Company;
                                context.Expense.Location = AuthenticationService.AuthenticatedUser.Location;
                                await context.New(context.Expense, repeat, frequency);
                            }
                            else
                            {
                                // Existing expenses go through the static Update, which takes no
                                // repeat or frequency.
                                await ExpenseDetailViewModel.Update(context.Expense);
                            }
                            var status = this.ComboBoxStatus.SelectedItem as NorroLor.ExpenseStatus;
                            // A selected status with code 0 triggers the cash flow call with the
                            // expense Oid, the literal 3, and the value, which is 0 when the value
                            // is null.
                            if (status != null && status.Code == 0)
                            {
                                await PointOfSaleService.CashFlow(context.Expense.Oid,3, context.Expense.Value.GetValueOrDefault());
                            }

                        }
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // Pops back to the previous page in the Shell navigation stack.
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, message, AppResources.OK);
                }
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            this.IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Enables Repeat only when the selected frequency has a code above 0; no selection or a code
    /// of 0 or less disables it.
    /// </summary>
    private void ComboBoxFrequency_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        var frequency = this.ComboBoxFrequency.SelectedItem as NorroLor.Frequency;
        if (frequency != null && frequency.Code > 0)
        {
            InputLayoutRepeat.IsEnabled = true;
            return;
        }
        InputLayoutRepeat.IsEnabled = false;
    }
}
