/*
 * Code-behind for a product detail page. It checks the name and price entries, then saves or
 * deletes the ProductDetailViewModel product bound to the page, shows alerts and navigates back.
 * Both toolbar handlers ignore taps while IsBusy is set. They route exceptions through
 * AppHelper.CheckError into an error alert. Saving creates a product when its Oid is empty and
 * updates it otherwise.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Text;

namespace Dorrimex.Maui.Views.Product;


public partial class ProductDetailPage : ContentPage
{
	public ProductDetailPage()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Returns an empty string when the input is valid; otherwise it returns one line per failed
    /// rule. For example, a blank name and a price of 0 yield NameRequired followed by PriceMore0.
    /// </summary>
    public string IsValid()
    {
        StringBuilder builder = new StringBuilder();

        // IsNullOrWhiteSpace also covers null and empty text, so spaces alone count as a missing
        // name.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {
            builder.AppendLine( AppResources.NameRequired);
        }
        // A missing price reports only PriceRequired; the positive check applies only once a value
        // exists.
        if (NumericEntryPrice.Value == null)
        {
            builder.AppendLine( AppResources.PriceRequired);
        }
        else if (NumericEntryPrice.Value == null || NumericEntryPrice.Value <= 0)
        {
            builder.AppendLine( AppResources.PriceMore0);
        }
        return builder.ToString();
    }

    /// <summary>
    /// Asks for confirmation, deletes the product through the view model, writes an audit entry and
    /// returns to the previous page. On a successful delete, IsBusy is left set while the page
    /// navigates away.
    /// </summary>
    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    ProductDetailViewModel vModel = this.BindingContext as ProductDetailViewModel;
                    // A product with an empty Oid, or a failed Delete check for Product entities,
                    // skips deletion and navigates back without asking.
                    if (vModel.Product.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.Product))
                    {
                        bool answer = await DisplayAlert( AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);
                        if (answer)
                        {
                            BusyIndicator1.IsRunning = true;
                            // The audit entry is written only after Delete completes, so a
                            // throwing delete records no audit.
                            await ProductDetailViewModel.Delete(vModel.Product);
                            await AuthenticationService.Audit( AppResources.Product, 3, vModel.Product.Oid, "");
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert( AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            // Declining clears the busy state so the toolbar responds again.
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
                    await DisplayAlert( AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert( AppResources.Error, message, AppResources.OK);
        }
    }

  /// <summary>
  /// Runs validation, fills defaults, then creates or updates the product and navigates back after
  /// a success alert.
  /// </summary>
  private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // IsValid runs after IsBusy is set, so a repeated tap during the validation alert
                // is ignored.
                string validationMessage = IsValid();
                if (string.IsNullOrEmpty(validationMessage))
                {
                    
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning=true;
                        ProductDetailViewModel vModel = this.BindingContext as ProductDetailViewModel;
                        // The navigation object is cleared before sending; new products get their
                        // Company id assigned separately below.
                        vModel.Product.CompanyNavigation = null;
                        // The entry value is copied in directly; IsValid has already required it
                        // to be non-null and above zero.
                        vModel.Product.SellPrice = NumericEntryPrice.Value;
                        // Null or empty text fields are stored as empty strings before the product
                        // is sent.
                        if (string.IsNullOrEmpty(vModel.Product.Name))
                        {
                            vModel.Product.Name = string.Empty;
                        }
                        if (string.IsNullOrEmpty(vModel.Product.Description))
                        {
                            vModel.Product.Description = string.Empty;
                        }
                        if (string.IsNullOrEmpty(vModel.Product.Note))
                        {
                            vModel.Product.Note = string.Empty;
                        }
                        if (string.IsNullOrEmpty(vModel.Product.Barcode))
                        {
                            vModel.Product.Barcode = string.Empty;
                        }
                        // An empty Oid marks a new product. It gets defaults for stock and
                        // supplier flags, lookups for price type code 2 and online item setting 0,
                        // the signed-in user's company, and a client-generated Oid before New is
                        // called.
                        if (vModel.Product.Oid == Guid.Empty)
                        {
                            vModel.Product.HasStock = false;
                            vModel.Product.HasSupplier = false;
                            vModel.Product.PriceType = JsonFileService.GetPriceTypeByCode(2).Oid;
                            vModel.Product.OnlineItemSetting = JsonFileService.GetOnlineItemSetting(0).Oid;
                            vModel.Product.IsActive = true;
                            vModel.Product.Company = AuthenticationService.AuthenticatedUser.Company;
                            vModel.Product.Oid = Guid.NewGuid();
                           
                            await vModel.New(vModel.Product);
                        }
                        else
                        {
                            // A product that already has an Oid is sent to Update unchanged apart
                            // from the fields set above.
                            await ProductDetailViewModel.Update(vModel.Product);
                        }
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert( AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                       

                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert( AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert( AppResources.AppName, validationMessage, AppResources.OK);
                }
                // Reached after a successful save, a missing connection and failed validation
                // alike, so each of these outcomes clears the busy flag.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Any exception from the lookups, the save or navigation lands here and clears both
            // busy indicators before the alert.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert( AppResources.Error, message, AppResources.OK);
        }
    }
}
