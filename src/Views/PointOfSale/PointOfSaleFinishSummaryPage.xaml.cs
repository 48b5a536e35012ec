/*
 * Shows the totals of a finished sale and lets the user export, email or share its PDF receipt, or
 * go back to the sale screen. On its first appearance, and only while the internet is reachable,
 * the page waits for the view model to fetch the sale data, then fills the total, paid, tip and
 * change labels. The receipt actions all build the PDF through PdfExport.CreatePdf from the view
 * model's SaleItems and SaleExport. The page's IsBusy flag stops a second action from starting
 * while one is still running, and the close action skips that check.
 */
using NorroLor;
using Newtonsoft.Json;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;
using ZXing.Net.Maui;

namespace Dorrimex.Maui.Views.PointOfSale
{
    public partial class PointOfSaleFinishSummaryPage : ContentPage
    {
        #region "Declarations"

        /// <summary>
        /// Set after the first load pass, online or offline, so later appearances skip loading. It
        /// is cleared on an exception so the next appearance retries.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Stops a second OnAppearing from starting a load while the first is still awaiting the
        /// view model.
        /// </summary>
        private bool isLoading = false;

        #endregion

        #region "Constructors"

        public PointOfSaleFinishSummaryPage()
        {
            InitializeComponent();
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Calls base.OnAppearing only inside the guard, so later appearances don't call it. Any
        /// exception resets both flags and is shown through AppHelper.CheckError.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                if (!this.isLoading && !this.isLoaded)
                {
                    this.isLoading = true;

                    base.OnAppearing();

                    if (AppHelper.IsInternetAvalaible())
                    {
                        this.BusyIndicator1.IsRunning = true;

                        // LoadPaid runs only after this completes, because it reads
                        // viewModel.Sale.
                        await (this.BindingContext as PointOfSaleFinishSummaryViewModel).GetSalesToExport();
                        this.LoadPaid();

                        this.BusyIndicator1.IsRunning = false;
                    }
                    else
                    {
                        this.BusyIndicator1.IsRunning = false;
                        // The page is still marked loaded after this alert, so the sale data is
                        // not fetched on a later appearance.
                        await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }

                    this.isLoading = false;
                    this.isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                this.isLoaded = false;
                this.isLoading = false;
                this.BusyIndicator1.IsRunning = false;

                string message = await AppHelper.CheckError(ex);
                await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
            }
        }

        /// <summary>
        /// Writes each amount with the "C" currency format of the current culture, followed by its
        /// localized label. A null Paid or Tip is shown as zero.
        /// </summary>
        private void LoadPaid()
        {
            #region "CreateAndAssignValues"

            PointOfSaleFinishSummaryViewModel? viewModel = (this.BindingContext as PointOfSaleFinishSummaryViewModel);

            // Total is not checked for null here, and string.Format writes a null argument as an
            // empty string.
            this.LabelTotalValue.Text = string.Format("{0:C} {1}", viewModel!.Sale.Total, AppResources.Total);

            if (viewModel.Sale.Paid is not null)
            {
                this.LabelPaidValue.Text = string.Format("{0:C} {1}", viewModel.Sale.Paid, AppResources.Paid);
            }
            else
            {
                this.LabelPaidValue.Text = string.Format("{0:C} {1}", 0, AppResources.Paid);
            }

            if (viewModel.Sale.Tip is not null)
            {
                this.LabelTipValue.Text = string.Format("{0:C} {1}", viewModel.Sale.Tip, AppResources.Tip);
            }
            else
            {
                this.LabelTipValue.Text = string.Format("{0:C} {1}", 0, AppResources.Tip);
            }

            // Change is computed only when more was paid than the total. For example, Total 40 and
            // Paid 50 store 10 in Sale.Change and show it. Paid 40 shows 0 and leaves Sale.Change
            // unchanged. A null on either side makes the lifted comparison false.
            if (viewModel.Sale.Total < viewModel.Sale.Paid
                && viewModel.Sale.Total is not null
                && viewModel.Sale.Paid is not null)
            {
                viewModel.Sale.Change = viewModel.Sale.Paid - viewModel.Sale.Total;
                this.LabelChangeValue.Text = string.Format("{0:C} {1}", viewModel.Sale.Change, AppResources.Change);
            }
            else
            {
                this.LabelChangeValue.Text = string.Format("{0:C} {1}", 0, AppResources.Change);
            }

            #endregion
        }

        /// <summary>
        /// Passes true as the last CreatePdf argument, where the other callers pass false, and
        /// discards the result. A failure only stops the indicator, without telling the user.
        /// </summary>
        private void ExportReceipt(Sale saleExport)
        {
            try
            {
                PdfExport.CreatePdf(((this.BindingContext as PointOfSaleFinishSummaryViewModel).SaleItems).ToList(), saleExport, true);
            }
            catch
            {
                this.BusyIndicator1.IsRunning = false;
            }
        }

        /// <summary>
        /// Builds the PDF before checking the address, and returns true on every path, success,
        /// failure or no address. Only a successful send shows a message.
        /// </summary>
        private async Task<bool> SendReceiptByEmail(Sale saleExport, bool showMessage, string email)
        {
            try
            {
                this.BusyIndicator1.IsRunning = true;

                PointOfSaleFinishSummaryViewModel viewModel = (this.BindingContext as PointOfSaleFinishSummaryViewModel);

                MemoryStream pdf = PdfExport.CreatePdf(viewModel.SaleItems.ToList(), saleExport, false);
                bool send = false;

                // Covers a cancelled prompt as well, because DisplayPromptAsync returns null on
                // cancel.
                if (!string.IsNullOrEmpty(email))
                {
                    send = await viewModel.SendReceipt(viewModel.Sale, email, pdf);
                }
                else
                {
                    this.IsBusy = false;
                    this.BusyIndicator1.IsRunning = false;
                    if (showMessage)
                    {
                        await this.DisplayAlert(AppResources.AppName, AppResources.EmailRequired, AppResources.OK);
                    }
                }

                if (send)
                {
                    this.IsBusy = false;
                    this.BusyIndicator1.IsRunning = false;

                    await this.DisplayAlert(AppResources.AppName, AppResources.Sent, AppResources.OK);
                }
                else
                {
                    // A failed send shows no message. It only stops the indicator.
                    this.BusyIndicator1.IsRunning = false;
                }
            }
            catch
            {
                this.BusyIndicator1.IsRunning = false;
            }

            return true;
        }

        #endregion

        #region "UX Events"

        private async void ButtonExportReceipt_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Uses the page's IsBusy as a lock against repeated taps. Each exit path resets it
                // so later taps work again.
                if (!this.IsBusy)
                {
                    this.IsBusy = true;

                    PointOfSaleFinishSummaryViewModel viewModel = (this.BindingContext as PointOfSaleFinishSummaryViewModel);

                    // With no SaleExport the tap does nothing.
                    if (viewModel.SaleExport != null)
                    {
                        this.ExportReceipt(viewModel.SaleExport);
                    }

                    this.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                this.BusyIndicator1.IsRunning = false;

                string message = await AppHelper.CheckError(ex);
                await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
            }
        }

        private async void ButtonSendReceiptByEmail_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsBusy)
                {
                    this.IsBusy = true;

                    PointOfSaleFinishSummaryViewModel viewModel = (this.BindingContext as PointOfSaleFinishSummaryViewModel);

                    if (viewModel.SaleExport != null)
                    {
                        string defaultEmail = string.Empty;

                        // Prefills the prompt with the customer's stored email when there is one.
                        // Otherwise the field starts empty.
                        if (viewModel.SaleExport.CustomerNavigation != null
                            && !string.IsNullOrEmpty(viewModel.SaleExport.CustomerNavigation.Email))
                        {
                            defaultEmail = viewModel.SaleExport.CustomerNavigation.Email;
                        }

                        // Input is limited to 100 characters and uses the email keyboard.
                        string email = await this.DisplayPromptAsync(AppResources.SendReceiptByEmail,
                                                            AppResources.Email,
                                                            AppResources.OK,
                                                            AppResources.Cancel,
                                                            string.Empty,
                                                            100, Keyboard.Email, defaultEmail);

                        // The returned bool is ignored. Messages and the indicator are handled
                        // inside SendReceiptByEmail.
                        await this.SendReceiptByEmail(viewModel.SaleExport, true, email);

                    }

                    this.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                this.BusyIndicator1.IsRunning = false;

                string message = await AppHelper.CheckError(ex);
                await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
            }
        }

        /// <summary>
        /// Runs without the IsBusy check, so it works even while another action is running.
        /// </summary>
        private async void ButtonClose_Clicked(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                // Passes a null Sale to the absolute "//sale" route, so the target page receives
                // no sale.
                parameters.Add("Sale", null);

                await Shell.Current.GoToAsync("//sale", parameters);
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                this.BusyIndicator1.IsRunning = false;

                string message = await AppHelper.CheckError(ex);
                await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
            }
        }

        private async void ButtonShare_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsBusy)
                {
                    this.IsBusy = true;

                    PointOfSaleFinishSummaryViewModel viewModel = (this.BindingContext as PointOfSaleFinishSummaryViewModel);

                    if (viewModel.SaleExport != null)
                    {
                        MemoryStream pdf = PdfExport.CreatePdf(viewModel.SaleItems.ToList(), viewModel.SaleExport, false);

                        // The timestamp has one-second resolution, so two shares in the same
                        // second write the same cache file, and the later one replaces the
                        // earlier.
                        string fileName = $"Receipt{DateTime.Now.ToString("yyyyMMddHHmmss")}.pdf";
                        string filePath = System.IO.Path.Combine(FileSystem.CacheDirectory, fileName);

                        // The stream is written to disk because ShareFile takes a file path, not a
                        // stream.
                        File.WriteAllBytes(filePath, pdf.ToArray());

                        await Share.RequestAsync(new ShareFileRequest
                        {
                            Title = this.Title,
                            File = new ShareFile(filePath)
                        });
                    }

                    this.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                this.BusyIndicator1.IsRunning = false;

                string message = await AppHelper.CheckError(ex);
                await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
            }
        }

        #endregion
    }
}
