/*
 * Code-behind for a point-of-sale page. On first appearance while online it loads the item
 * catalogue, the customer list and the current sale's lines. Picking an item opens the new-item
 * page for the current sale, first creating and saving a sale if none is stored. The summary and
 * toolbar lead to payment, line review, history or voiding. Navigating away clears isLoaded so the
 * next OnAppearing reloads everything and recomputes totals, and IsBusy keeps handlers from
 * running twice on repeated taps.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Barcode;
using Dorrimex.Maui.Views.Customer;
using Dorrimex.Maui.Models;
using CommunityToolkit.Maui.Views;
using DorleVo.Data.Enums;
using System.Text;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSalePage : ContentPage
{
    #region Constructor
    /// <summary>
    /// Set true only after a full successful load. It is cleared before each navigation to another
    /// page, so returning reloads the data. It also keeps the search box from querying while the
    /// page is still loading.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Stops a second OnAppearing from starting a load while an earlier one is still awaiting.
    /// </summary>
    private bool isLoading = false;

    public PointOfSalePage()
    {
        InitializeComponent();
        RegisterRoutes();
    }

    /// <summary>
    /// Registers Shell routes under each page's type name, so the GoToAsync(nameof(...)) calls in
    /// this page resolve to these pages.
    /// </summary>
    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(PointOfSaleNewItemPage), typeof(PointOfSaleNewItemPage));
        Routing.RegisterRoute(nameof(PointOfSaleHistoryPage), typeof(PointOfSaleHistoryPage));
        Routing.RegisterRoute(nameof(PointOfSaleItemPage), typeof(PointOfSaleItemPage));
        Routing.RegisterRoute(nameof(CustomerNewPage), typeof(CustomerNewPage));
        Routing.RegisterRoute(nameof(PointOfSaleFinishPage), typeof(PointOfSaleFinishPage));
    }
    #endregion

    #region Events
    /// <summary>
    /// Loading runs in this order: catalogue, then customers, then the selected customer, then sale
    /// lines and totals. Because the method is async void, failures are caught here, and both flags
    /// are cleared so the next appearance tries again.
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

                    StartValue();

                    var viewModel = BindingContext as PointOfSaleViewModel;

                    await LoadData(viewModel);

                    await viewModel.GetCustomers();

                    // Runs after GetCustomers has filled the list, and selects the entry the view
                    // model returns for a null argument.
                    ComboBoxCustomer.SelectedItem = viewModel.GetCustomer(null);

                    // Passing false means totals are persisted only when GetSaleItems finds the
                    // sale has no stored Total yet.
                    await GetSaleItems(false);

                    BusyIndicator1.IsRunning = false;
                    // With no internet this flag stays false, so the next appearance retries the
                    // load after showing the alert.
                    isLoaded = true;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
            }
        }
        catch
        {
            isLoaded = false;
            isLoading = false;
        }
    }

    /// <summary>
    /// Voiding needs a stored sale with a non-empty Oid and delete permission for sales. The sale
    /// check is repeated after the user confirms. Declining the prompt leaves the sale untouched.
    /// </summary>
    private async void ToolbarItemVoid_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                var viewModel = BindingContext as PointOfSaleViewModel;
                if (viewModel.Sale != null && viewModel.Sale?.Oid != null && viewModel.Sale?.Oid != Guid.Empty)
                {
                    if (AuthenticationService.Delete(EntityEnum.Sale))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.SaleVoid, AppResources.Yes, AppResources.No) && viewModel.Sale != null && viewModel.Sale?.Oid != null && viewModel.Sale?.Oid != Guid.Empty)
                        {
                            BusyIndicator1.IsRunning = true;
                            await PointOfSaleService.SaleVoid(viewModel.Sale);

                            // Replaces the sale and its lines with empty ones, so the next item
                            // selection asks to create a new sale.
                            Clear();
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.CancelSuccess, AppResources.OK);
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.SaleNoItem, AppResources.OK);
                }
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Clearing isLoaded here means returning from history runs the full reload in OnAppearing.
    /// </summary>
    private async void ToolbarItemHistory_Clicked(object sender, EventArgs e)
    {
        try
        {
            isLoaded = false;

            await Shell.Current.GoToAsync(nameof(PointOfSaleHistoryPage));
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Payment needs a stored sale with at least one line. Both objects travel as Shell navigation
    /// parameters keyed "Sale" and "SaleItems", since nameof yields the property names.
    /// </summary>
    private async void ToolbarItemPayment_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                var viewModel = BindingContext as PointOfSaleViewModel;

                if (viewModel.Sale != null && viewModel.Sale?.Oid != null && viewModel.Sale?.Oid != Guid.Empty)
                {
                    if (viewModel.SaleItems != null && viewModel.SaleItems.Count > 0)
                    {
                        IsBusy = false;
                        isLoaded = false;

                        var param = new Dictionary<string, object>
                        {
                            { nameof(viewModel.Sale), viewModel.Sale },
                            { nameof(viewModel.SaleItems), viewModel.SaleItems }
                        };

                        await Shell.Current.GoToAsync(nameof(PointOfSaleFinishPage), param);
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.SaleNoItem, AppResources.OK);
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.SaleNoItem, AppResources.OK);
                }
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Reloads the sale's lines and sets Subtotal and Total to the sums over the lines, or to 0
    /// when there are none. Values are rounded to two decimals, optionally saved, and the labels
    /// are updated. Example: line totals 3.333 and 1.111 give Total 4.44. With no stored sale
    /// nothing changes and it returns true. An exception clears IsBusy and returns false.
    /// </summary>
    private async Task<bool> GetSaleItems(bool save)
    {
        try
        {
            var viewModel = BindingContext as PointOfSaleViewModel;
            if (viewModel.Sale != null && viewModel.Sale?.Oid != null && viewModel.Sale?.Oid != Guid.Empty)
            {
                await viewModel.GetSaleItems();
                if (viewModel.SaleItems.Count > 0)
                {
                    // A sale with lines but no Total yet is saved, so its first computed totals
                    // are stored even when the caller passed false.
                    if (!viewModel.Sale.Total.HasValue) save = true;
                    viewModel.Sale.Subtotal = viewModel.SaleItems.Sum(ct => ct.Subtotal);
                    viewModel.Sale.Total = viewModel.SaleItems.Sum(ct => ct.Total);
                }
                else
                {
                    viewModel.Sale.Subtotal = 0;
                    viewModel.Sale.Total = 0;
                }

                viewModel.Sale.Subtotal = Math.Round((double)viewModel.Sale.Subtotal, 2);
                viewModel.Sale.Total = Math.Round((double)viewModel.Sale.Total, 2);

                if (save) await Save();

                // Picks the singular label for exactly one line and the plural for zero or
                // several.
                if (viewModel.SaleItems.Count == 1)
                {
                    LabelItems.Text = $"{viewModel.SaleItems.Count} {AppResources.Item}";
                }
                else
                {
                    LabelItems.Text = $"{viewModel.SaleItems.Count} {AppResources.Items}";
                }

                LabelTotal.Text = $"{viewModel.Sale.Total:C} {AppResources.Total}";
            }
            return true;
        }
        catch
        {
            IsBusy = false;
            return false;
        }
    }

    /// <summary>
    /// Returns the validation messages one per line, and an empty string means valid. The only
    /// rule: a customer must be selected when the user's settings require one.
    /// </summary>
    private string IsValid()
    {
        var messages = new StringBuilder();

        if (AuthenticationService.AuthenticatedUser.Settings.CustomerRequired == true && ComboBoxCustomer.SelectedItem == null)
        {
            messages.AppendLine(AppResources.CustomerRequired);
        }
        return messages.ToString();
    }

    /// <summary>
    /// Resets the view model's sale and lines, the labels and the customer selection. Errors are
    /// reported in a dialog because this method is async void.
    /// </summary>
    private async void Clear()
    {
        try
        {
            var viewModel = BindingContext as PointOfSaleViewModel;
            viewModel.Sale = new();
            viewModel.SaleItems = new List<SaleItem>();

            StartValue();
            ComboBoxCustomer.SelectedItem = null;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Resets the labels to zero items and a zero total; {0:C} formats the 0 in the current
    /// culture's currency.
    /// </summary>
    private void StartValue()
    {
        LabelItems.Text = "0 " + AppResources.Items;
        LabelTotal.Text = string.Format("{0:C} " + AppResources.Total, 0);
    }

    /// <summary>
    /// Validates, then creates or updates the sale. Returns true after storing it, or false after
    /// showing the validation messages. Exceptions from the view model propagate to the caller.
    /// </summary>
    private async Task<bool> Save()
    {
        var error = IsValid();

        if (string.IsNullOrEmpty(error))
        {
            IsBusy = true;

            PointOfSaleViewModel viewmodel = BindingContext as PointOfSaleViewModel;

            // Creates a sale only when there is none. Location is assigned again below, because a
            // sale reset by Clear exists but has no location.
            viewmodel.Sale ??= new Sale()
            {
                Location = AuthenticationService.AuthenticatedUser.Location
            };

            var customer = ComboBoxCustomer.SelectedItem as NorroLor.Customer;

            // The customer is only overwritten when one is selected; an empty selection keeps
            // whatever the sale already holds.
            if (customer != null)
            {
                viewmodel.Sale.Customer = customer.Oid;
            }

            // An empty Oid marks a sale not yet stored. It gets location, status, a new Guid, the
            // current time and the company before New; otherwise the static Update is used.
            if (viewmodel.Sale.Oid == Guid.Empty)
            {
                viewmodel.Sale.Location = AuthenticationService.AuthenticatedUser.Location;
                viewmodel.Sale.SaleStatus = JsonFileService.GetSaleStatus(1).Oid;
                viewmodel.Sale.Oid = Guid.NewGuid();
                viewmodel.Sale.Date = DateTime.Now;
                viewmodel.Sale.Company = AuthenticationService.AuthenticatedUser.Company;
                await viewmodel.New(viewmodel.Sale);
            }
            else
            {
                await PointOfSaleViewModel.Update(viewmodel.Sale);
            }

            IsBusy = false;

            return true;
        }
        else
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName, error, AppResources.OK);
        }
        return false;
    }

    /// <summary>
    /// Opens the new-item page with the sale and the chosen item, the latter under the literal key
    /// "Item". The method is async void, so callers continue without waiting for the navigation.
    /// </summary>
    private async void AddItem(ItemDTO item)
    {
        try
        {
            PointOfSaleViewModel viewmodel = BindingContext as PointOfSaleViewModel;

            if (item != null && viewmodel.Sale != null)
            {
                var param = new Dictionary<string, object>
                {
                    { nameof(viewmodel.Sale), viewmodel.Sale },
                    { "Item", item }
                };

                await Shell.Current.GoToAsync(nameof(PointOfSaleNewItemPage), param);
            }
        }
        catch
        {
            BusyIndicator1.IsRunning = false;
        }
    }

    /// <summary>
    /// Swallows load errors and reports them only as a false result.
    /// </summary>
    private static async Task<bool> LoadData(PointOfSaleViewModel viewModel)
    {
        try
        {
            await viewModel.GetItems();
            return true;
        }
        catch
        {
            return false;
        }
    }

    private void Search(string search)
    {
        var viewModel = BindingContext as PointOfSaleViewModel;
        viewModel.DoQuery(search);
    }
    #endregion

    #region Controls

    /// <summary>
    /// Selecting an item needs create permission. If there is no stored sale, the user is asked to
    /// create one, and the item is added only when Save succeeds.
    /// </summary>
    private async void CollectionItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (e.CurrentSelection.Any())
                {
                    IsBusy = false;

                    if (AuthenticationService.Create(EntityEnum.Sale))
                    {
                        // Cleared because AddItem navigates away, so the page reloads on return.
                        isLoaded = false;
                        var item = e.CurrentSelection[0] as ItemDTO;

                        var viewmodel = BindingContext as PointOfSaleViewModel;

                        if (viewmodel.Sale == null ||
                            (viewmodel.Sale?.Oid == null || viewmodel.Sale?.Oid == Guid.Empty))
                        {
                            if (await DisplayAlert(AppResources.AppName, AppResources.CreateSaleText, AppResources.Yes, AppResources.No))
                            {
                                if (await Save())
                                {
                                    AddItem(item);
                                }
                            }
                        }
                        else
                        {
                            AddItem(item);
                        }

                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
                    }
                    // Clearing the selection lets the same item be picked again. It raises this
                    // handler again with an empty selection, which the else branch handles.
                    CollectionViewItems.SelectedItem = null;
                }
                else
                {
                    IsBusy = false;
                }
            }
        }
        catch
        {
            IsBusy = false;
        }
    }
    /// <summary>
    /// Searches only after loading, for text longer than three characters or for empty text, which
    /// resets the query. For example "abc" does nothing and "abcd" runs a search.
    /// </summary>
    private void EntrySearch_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (isLoaded)
        {
            if (EntrySearch.Text.Length > 3)
            {
                Search(EntrySearch.Text);
            }
            else if (EntrySearch.Text.Length == 0)
            {
                Search(EntrySearch.Text);
            }
        }
    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            var viewmodel = BindingContext as PointOfSaleViewModel;

            if (viewmodel.SaleItems?.Any() == true && viewmodel.Sale?.Oid != Guid.Empty)
            {
                // Accept means Payment and cancel means See items. The payment handler is reused
                // with null arguments, which it does not read.
                if (await DisplayAlert(AppResources.AppName, AppResources.SelectOption, AppResources.Payment, AppResources.SeeItems))
                {
                    ToolbarItemPayment_Clicked(null, null);
                }
                else
                {
                    isLoaded = false;

                    var param = new Dictionary<string, object>
                    {
                        { nameof(viewmodel.Sale), viewmodel.Sale }
                    };

                    await Shell.Current.GoToAsync(nameof(PointOfSaleItemPage), param);
                }
            }
            else
            {
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.SaleNoItem, AppResources.OK);
            }

        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
    /// <summary>
    /// Shows the barcode popup sized for the device. A returned value is written into the search
    /// box, which raises EntrySearch_TextChanged, so a code longer than three characters starts a
    /// search.
    /// </summary>
    private async void TapGestureRecognizerBarcode_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            var popup = new BarcodePage(new PopupSizeConstants(DeviceDisplay.Current));
            var value = await this.ShowPopupAsync(popup);

            if (value != null)
            {
                EntrySearch.Text = (string)value;
            }
        }
        catch
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
        }
    }
    /// <summary>
    /// Clears isLoaded so the customer list is reloaded after returning from the new-customer page.
    /// </summary>
    private async void TapGestureRecognizerNewCustomer_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            isLoaded = false;

            await Shell.Current.GoToAsync(nameof(CustomerNewPage));
        }
        catch
        {
            BusyIndicator1.IsRunning = false;
        }
    }
    #endregion
}
