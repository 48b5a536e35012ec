/*
 * Drives the last checkout step of a sale. On its first appearance it loads the forms of payment
 * through the view model, fills the total, paid, tip and change labels, and puts the sale total in
 * the value entry. Choosing a form of payment records a payment for the entered amount, adds it to
 * Sale.Paid, saves the sale and refreshes the labels; once Paid covers Total the sale can be
 * finished. Finishing sets the sale status, records cash flow, updates the appointment and opens
 * the summary page. isLoaded and isLoading limit reloads, and IsBusy keeps the handlers from
 * overlapping.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleFinishPage : ContentPage
{
    /// <summary>
    /// Set once a load has run. It is cleared by the payments toolbar item, by a finish and by a
    /// load failure, so the next OnAppearing loads again.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// True while a load is awaiting, so a second OnAppearing in that time does not start a
    /// parallel load.
    /// </summary>
    private bool isLoading;

    public PointOfSaleFinishPage()
    {
        InitializeComponent();

        // Registers the two routes that the GoToAsync calls below navigate to.
        RegisterRoutes();
    }
    
    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(PointOfSaleFinishSummaryPage), typeof(PointOfSaleFinishSummaryPage));
        Routing.RegisterRoute(nameof(PointOfSalePaymentsPage), typeof(PointOfSalePaymentsPage));
    }

    protected override async void OnAppearing()
    {
        try
        {
            // base.OnAppearing runs only inside this guard, so it is skipped on appearances that
            // do not reload.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                
                // Without a connection the page is still marked loaded further down, so later
                // appearances skip the load until isLoaded is cleared.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    var viewModel = BindingContext as PointOfSaleFinishViewModel;
                    viewModel.SearchType = JsonFileService.GetSearchType(AuthenticationService.AuthenticatedUser.Settings.DefaultSearchType);
                    await viewModel.GetFormOfPayments();
                    // LoadPaid reads viewModel.Sale, so it runs after the view model is in place
                    // and before the entry is filled.
                    LoadPaid();

                    if (viewModel.Sale.Total.HasValue)
                    {
                        NumericEntryValue.Value = viewModel.Sale.Total;
                    }

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                
                isLoading = false;
                isLoaded = true;
            }
        }
        catch (Exception ex)
        { 
            // Both flags are reset so the next appearance tries the whole load again.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    /// <summary>
    /// Returns true whenever it completes, including after a handled error. No caller reads the
    /// result.
    /// </summary>
    async Task<bool> Finish()
    {
        try
        {
            // The check below uses lifted nullable comparison: if Total or Paid is null it is
            // false and the SaleLess alert shows. For example, Total 50 and Paid 60 passes.
            var viewModel = BindingContext as PointOfSaleFinishViewModel;

            // Verificar se o total da venda foi efetuado
            if (viewModel.Sale.Total <=  viewModel.Sale.Paid)
            {
                BusyIndicator1.IsRunning = true;

                // The status is looked up with key 2 from the local status list. The navigation
                // object is cleared next to the new Oid before the sale is saved.
                viewModel.Sale.SaleStatus = JsonFileService.GetSaleStatus(2).Oid;
                viewModel.Sale.SaleStatusNavigation = null;
                await PointOfSaleFinishViewModel.Update(viewModel.Sale);

                await PointOfSaleService.CashFlow(viewModel.Sale.Oid, 0, viewModel.Sale.Total);

                await viewModel.UpdateAppointment(viewModel.Sale.Appointment);
                
                string message = AppResources.SaveSuccess;

                // Change is set by LoadPaid only when Paid exceeds Total. For example, Paid 100
                // and Total 80 gives " 20.00" in the culture's currency format.
                if (viewModel.Sale != null && viewModel.Sale.Change > 0)
                    message += $" {AppResources.ChangeIs} {viewModel.Sale.Change:C}";

                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                // Disables the payment list and the value input, so no payment can be added to a
                // finished sale.
                CollectionViewPayment.IsEnabled = false;
                InputLayoutValue.IsEnabled = false;
                // Cleared so the page reloads if the user navigates back to it.
                isLoaded = false;

                var keyValuePair = new Dictionary<string, object>
                {
                    { "Sale", viewModel.Sale },
                    { "SaleItems", viewModel.SaleItems }
                };

                // Sends the sale and its items as navigation parameters keyed "Sale" and
                // "SaleItems".
                await Shell.Current.GoToAsync(nameof(PointOfSaleFinishSummaryPage), keyValuePair);
            }
            else
            {
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.SaleLess, AppResources.OK);
            }

            viewModel = null;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
            // After an error the page goes back one level instead of staying on the half-finished
            // sale.
            await Shell.Current.GoToAsync("..");
        }

        return true;
    }

    /// <summary>
    /// Each amount is formatted as currency followed by its label. A missing Paid or Tip shows as
    /// 0.
    /// </summary>
    private void LoadPaid()
    {
        var viewModel = BindingContext as PointOfSaleFinishViewModel;

        LabelTotalValue.Text = string.Format(
            "{0:C} {1}",
            viewModel.Sale.Total,
            AppResources.Total
        );

        if (viewModel.Sale.Paid.HasValue)
        {
            LabelPaidValue.Text = string.Format(
                "{0:C} {1}",
                viewModel.Sale.Paid,
                AppResources.Paid
            );
        }
        else
        {
            LabelPaidValue.Text = string.Format(
                "{0:C} {1}",
                0,
                AppResources.Paid
            );
        }

        if (viewModel.Sale.Tip.HasValue)
        {
            LabelTipValue.Text = string.Format(
                "{0:C} {1}",
                viewModel.Sale.Tip,
                AppResources.Tip
            );
        }
        else
        {
            LabelTipValue.Text = string.Format(
                "{0:C} {1}",
                0,
                AppResources.Tip
            );
        }

        // Change is computed only when both values exist and Paid is greater than Total. Otherwise
        // the label shows 0, but Sale.Change keeps whatever value it had before.
        if (viewModel.Sale.Total < viewModel.Sale.Paid && viewModel.Sale.Total.HasValue && viewModel.Sale.Paid.HasValue)
        {
            viewModel.Sale.Change = viewModel.Sale.Paid - viewModel.Sale.Total;

            LabelChangeValue.Text = string.Format(
                "{0:C} {1}",
                viewModel.Sale.Change,
                AppResources.Change
            );
        }
        else
        {
            LabelChangeValue.Text = string.Format(
                "{0:C} {1}",
                0,
                AppResources.Change
            );
        }
    }

    private async void ToolbarItemPayments_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Cleared so that returning from the payments page reloads the labels and the forms of
            // payment.
            isLoaded = false;
            var viewModel = BindingContext as PointOfSaleFinishViewModel;
           
            var keyValuePair = new Dictionary<string, object>
            {
                { "Sale", viewModel.Sale }
            };

            await Shell.Current.GoToAsync(nameof(PointOfSalePaymentsPage), keyValuePair);
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    private async void ToolbarItemFinish_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Finish sets IsBusy to false on its own paths. The reset below also covers the case
            // where Finish returns early.
            if (!IsBusy)
            {
                IsBusy = true;

                await Finish();

                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    /// <summary>
    /// Does the same as the finish toolbar item, but is raised by a tap gesture.
    /// </summary>
    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                await Finish();

                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    private async void CollectionViewFormOfPayment_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Setting SelectedItem to null at the end raises this event again with an empty
                // selection, and this branch ends that second call.
                if (e.CurrentSelection.Any() == false)
                {
                    IsBusy = false;
                    return;
                }

                var viewModel = BindingContext as PointOfSaleFinishViewModel;
                // A payment is recorded only when this call returns true.
                if (AuthenticationService.Update(EntityEnum.Sale))
                {
                    if (viewModel.Sale?.Oid != Guid.Empty)
                    {
                        if (viewModel.Sale?.Oid != Guid.Empty)
                        {
                            NorroLor.FormOfPayment formOfPayment = (NorroLor.FormOfPayment)e.CurrentSelection[0];
                            // The amount comes from the entry, and an empty entry gives 0. The
                            // payment Oid is created on the client before it is saved.
                            NorroLor.SalePayment salePayment = new()
                            {
                                Sale = viewModel.Sale.Oid,
                                FormOfPayment = formOfPayment.Oid,
                                Value = NumericEntryValue.Value.GetValueOrDefault(),
                                IsActive = true,
                                Company = AuthenticationService.AuthenticatedUser.Company,
                                Oid = Guid.NewGuid()
                            };

                            await PointOfSaleFinishViewModel.AddPayment(salePayment);

                            // Payments add up. For example, Paid 30 plus a 20 payment gives 50,
                            // and a null Paid becomes the payment value.
                            if (viewModel.Sale.Paid.HasValue)
                            {
                                viewModel.Sale.Paid += salePayment.Value;
                            }
                            else
                            {
                                viewModel.Sale.Paid = salePayment.Value;
                            }

                            // Saves the new Paid total before LoadPaid shows it and before the
                            // Total <= Paid check.
                            await PointOfSaleFinishViewModel.Update(viewModel.Sale);

                            LoadPaid();

                            if (viewModel.Sale.Total <= viewModel.Sale.Paid)
                            {
                                // Finish runs only if the user confirms, while IsBusy is still
                                // true.
                                if (await DisplayAlert(AppResources.AppName, AppResources.PaymentFinishSale, AppResources.Yes, AppResources.No))
                                {
                                    await Finish();
                                }
                            }
                            else
                            {
                                IsBusy = false;
                                BusyIndicator1.IsRunning = false;
                                await DisplayAlert(AppResources.AppName, AppResources.PaymentFinish, AppResources.OK);
                            }
                        }
                    }
                }

                IsBusy = false;
                // Clears the selection so the same form of payment can be chosen again for another
                // payment.
                CollectionViewPayment.SelectedItem = null;
            }
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            CollectionViewPayment.SelectedItem = null;
            IsBusy = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
