/*
 * Shows the details form for adding one item to a point-of-sale sale, prices that line, and saves
 * it with the records that its item type needs. OnAppearing loads the form once, setting which
 * fields show from the view model's Item and filling the staff, discount, special and pet lists.
 * Each quantity, price, discount or special change runs CalculateTotal, which calls
 * CalculateDiscount and writes Subtotal and Total back to the shared view model. Saving runs
 * IsValid first, then copies the form into SaleItem and posts it. It then adjusts stock, creates
 * package sessions or a voucher, records commission and returns to the sale page.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Inputs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorroLor;
using Dorrimex.Maui.DTOs;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleNewItemPage : ContentPage
{
	/// <summary>
	/// Set only after a full load with internet access, so a later appearance does not reload the
	/// lists and reset the user's entries.
	/// </summary>
	bool isLoaded = false;
	/// <summary>
	/// Blocks a second load from starting while an earlier OnAppearing is still awaiting its web
	/// calls.
	/// </summary>
	bool isLoading = false;
	public PointOfSaleNewItemPage()
	{
		InitializeComponent();
	}

	protected override async void OnAppearing()
    {
        try
        {
            // When there is no internet, isLoaded stays false, so the next appearance tries the
            // whole load again.
            if (!isLoading && !isLoaded)
			{
				isLoading = true;
				base.OnAppearing();
				if (AppHelper.IsInternetAvalaible())
				{
					BusyIndicator1.IsRunning = true;

					PointOfSaleNewItemViewModel viewModel = BindingContext as PointOfSaleNewItemViewModel;

					// Item type 4 is the one saved as a voucher (see the save handler), so it asks
					// for recipient details instead of a quantity.
					if (viewModel.Item.ItemType != 4)
					{
						InputLayoutQuantity.IsVisible = true;

						InputLayoutRecipientName.IsVisible = false;
						InputLayoutRecipientEmail.IsVisible = false;
						InputLayoutRecipientMobile.IsVisible = false;
					}
					else
					{
						InputLayoutQuantity.IsVisible = false;

						InputLayoutRecipientName.IsVisible = true;
						InputLayoutRecipientEmail.IsVisible = true;
						InputLayoutRecipientMobile.IsVisible = true;
					}

					NumericEntryQuantity.Value = 1;

					NumericEntryPrice.Value = viewModel.Item.Price;

					TextBlockTotal.Text = String.Format("{0:C}", Math.Round(NumericEntryPrice.Value.GetValueOrDefault() * NumericEntryQuantity.Value.GetValueOrDefault(), 2));

					// Clears totals left from an earlier item on the shared view model before they
					// are recalculated below.
					viewModel.Total = 0;
					viewModel.Subtotal = 0;

					// Items that already carry special items cannot take a further discount or
					// special, so both pickers are hidden.
					if (viewModel.Item.SpecialItems != null && viewModel.Item.SpecialItems.Any())
					{
						InputLayoutDiscount.IsVisible = false;
						InputLayoutSpecial.IsVisible = false;
					}
					else
					{
						InputLayoutDiscount.IsVisible = true;
						InputLayoutSpecial.IsVisible = true;
					}

					// For price types whose code is 0 or 1 the item's own price is kept and cannot
					// be edited.
					if (JsonFileService.GetPriceTypeByOid(viewModel.Item.PriceType)?.Code == 0 || JsonFileService.GetPriceTypeByOid(viewModel.Item.PriceType)?.Code == 1)
					{
						InputLayoutPrice.IsEnabled = false;
					}
					else
					{
						InputLayoutPrice.IsEnabled = true;
					}

					CalculateTotal();

					// The lists must be filled before the saved staff, discount and special can be
					// selected below.
					viewModel.GetSpecials();
					await viewModel.GetDiscounts();
					await viewModel.GetStaffs();
					await viewModel.GetPets();

                    ComboBoxStaff.SelectedItem = viewModel.GetStaff();

					ComboBoxDiscount.SelectedItem = viewModel.GetDiscount();

					ComboBoxSpecial.SelectedItem = viewModel.GetSpecial();

					BusyIndicator1.IsRunning = false;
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
			// Clearing both flags lets the next appearance start the load again after a failure.
			isLoaded = false;
			isLoading = false;
		}
	}

    /// <summary>
    /// Collects every failed rule as one line of text, so the user sees all problems at once. An
    /// empty string means the form is valid and saving may go ahead.
    /// </summary>
    public string IsValid()
	{
		//Initialize a StringBuilder
		StringBuilder error = new StringBuilder();

		PointOfSaleNewItemViewModel viewModel = BindingContext as PointOfSaleNewItemViewModel;

		//Validate Staff
		if (ComboBoxStaff.SelectedItem == null)
		{
			error.AppendLine(AppResources.StaffRequired);
		}

		if (NumericEntryQuantity.Value == null)
		{
			error.AppendLine(AppResources.ValueRequired);
		}
		else if (NumericEntryQuantity.Value <= 0)
		{
			error.AppendLine(AppResources.ValueMore0);
		}

		// Subtotal is price times quantity as last computed by CalculateTotal, so a zero price
		// fails here even when quantity is valid.
		if (viewModel.Subtotal == null || viewModel.Subtotal == 0)
		{
			error.AppendLine(AppResources.TotalMore0);
		}

		if (ComboBoxDiscount.SelectedItem != null)
		{
			NorroLor.Discount discount = ComboBoxDiscount.SelectedItem as NorroLor.Discount;

			// The entry whose Oid equals AppHelper.DefaultGuid stands for no discount and is not
			// checked.
			if (discount.Oid != AppHelper.DefaultGuid)
			{
				// A discount passes only if its flag for this item's type is true. Item types
				// outside 1 to 4 match no flag, so any real discount is refused for them.
				bool valid = false;

				if (viewModel.Item.ItemType == 1)
				{
					if (discount.Product == true)
					{
						valid = true;
					}
				}

				if (viewModel.Item.ItemType == 2)
				{
					if (discount.Service == true)
					{
						valid = true;
					}
				}

				if (viewModel.Item.ItemType == 3)
				{
					if (discount.Package == true)
					{
						valid = true;
					}
				}

				if (viewModel.Item.ItemType == 4)
				{
					if (discount.Voucher == true)
					{
						valid = true;
					}
				}

				if (!valid)
				{
					error.AppendLine(AppResources.DiscountNotAllowed);
				}

				if (discount.Expiry != null && discount.Expiry < DateTime.Now)
				{
					error.AppendLine(AppResources.DiscountExpired);
				}
			}
		}

		if (ComboBoxSpecial.SelectedItem != null)
		{
			NorroLor.Special special = ComboBoxSpecial.SelectedItem as NorroLor.Special;

			if (special.Oid != AppHelper.DefaultGuid)
			{
				// The end date is stretched to 23:59:59 of that day, so a special stays usable for
				// the whole of its last day.
				if (special.End != null && new DateTime(special.End.Value.Year, special.End.Value.Month, special.End.Value.Day, 23, 59, 59) < DateTime.Now)
				{
					error.AppendLine(AppResources.SpecialExpired);
				}
			}
		}

		if (viewModel.Item.ItemType == 4)
		{
			// Checks for a name that is missing, empty or whitespace only. The email is optional
			// but must be valid when given.
			if (string.IsNullOrEmpty(EntryRecipientName.Text) || string.IsNullOrWhiteSpace(EntryRecipientName.Text))
			{
				error.AppendLine(AppResources.Recipient + " - " + AppResources.NameRequired);
			}

			if (!string.IsNullOrEmpty(EntryRecipientEmail.Text) && !AppHelper.IsValidEmail(EntryRecipientEmail.Text))
			{
				error.AppendLine(AppResources.Recipient + " - " + AppResources.EmailNotValid);
			}
		}

		return error.ToString();
	}

    /// <summary>
    /// Rounds price times quantity to two places, then subtracts the discount. Example: price 25.50
    /// and quantity 3 give subtotal 76.50, and a 10 percent special gives 7.65 off and a total of
    /// 68.85.
    /// </summary>
    void CalculateTotal()
    {
		PointOfSaleNewItemViewModel viewModel = BindingContext as PointOfSaleNewItemViewModel;

		if (viewModel.Item != null)
		{
			viewModel.Subtotal = Math.Round(NumericEntryPrice.Value.GetValueOrDefault() * NumericEntryQuantity.Value.GetValueOrDefault(), 2);

			double? discount = CalculateDiscount();

			if (discount != null && discount != 0)
			{
				viewModel.Total = Math.Round((viewModel.Subtotal.Value - discount.Value), 2);
			}
			else
			{
				// With no discount the total equals the subtotal.
				viewModel.Total = viewModel.Subtotal;
			}
			TextBlockTotal.Text = String.Format("{0:C}", Math.Round(viewModel.Total.Value, 2));
		}
	}

	/// <summary>
	/// Returns the amount to take off the subtotal and sets the saving message. A special is
	/// checked before a discount, so when a special applies the selected discount is ignored.
	/// Returns 0 when nothing applies.
	/// </summary>
	double? CalculateDiscount()
	{
		PointOfSaleNewItemViewModel viewModel = BindingContext as PointOfSaleNewItemViewModel;

		if (viewModel.Item != null)
		{
			// Recomputes Subtotal itself, because the save handler calls this method directly as
			// well as through CalculateTotal.
			viewModel.Subtotal = Math.Round(NumericEntryPrice.Value.GetValueOrDefault() * NumericEntryQuantity.Value.GetValueOrDefault(), 2);

			TextBlockMessage.Text = String.Empty;

			// Reads the combo box's own IsVisible, not the visibility of its InputLayoutSpecial
			// container.
			if (ComboBoxSpecial.SelectedItem is NorroLor.Special special && ComboBoxSpecial.IsVisible == true)
			{
				if (special.Oid != AppHelper.DefaultGuid)
				{
					SpecialDTO dto = PointOfSaleService.GetSpecial(special);

					if (dto.Value != null && dto.Value > 0)
					{
						// Type 1 is a percentage of the subtotal, for example 76.50 at 20 gives
						// 15.30. Type 2 takes off the value as a fixed amount. Other types fall
						// through to the discount check.
						if (dto.Type == 1)
						{
							double? discountRate = (viewModel.Subtotal * dto.Value) / 100;

							TextBlockMessage.Text = $"{AppResources.Special}. {AppResources.Saving} {discountRate:C}";

							return discountRate;
						}
						else if (dto.Type == 2)
						{
							TextBlockMessage.Text = $"{AppResources.Special}. {AppResources.Saving} {dto.Value.Value:C}";

							return dto.Value.Value;
						}
					}
				}
			}
			if (ComboBoxDiscount.SelectedItem is NorroLor.Discount discount && ComboBoxDiscount.IsVisible == true)
			{
				if (discount.Oid != AppHelper.DefaultGuid)
				{
					// Discount type code 1 works like a percentage, code 2 like a fixed amount,
					// the same as for specials.
					if (discount.DiscountTypeNavigation.Code == 1)
					{
						double? discountRate = (viewModel.Subtotal * discount.Value) / 100;

						TextBlockMessage.Text = $"{AppResources.Saving} {discountRate:C}";

						return discountRate;
					}
					else if (discount.DiscountTypeNavigation.Code == 2)
					{
						TextBlockMessage.Text = $"{AppResources.Saving} {discount.Value:C}";

						return discount.Value;
					}
				}
			}
		}

		return 0;
	}

	private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
	{
		try
		{
			// IsBusy stops a second tap from saving the same item twice while this save is still
			// running.
			if (!IsBusy)
			{
				IsBusy = true;

				string error = IsValid();

				if (String.IsNullOrEmpty(error))
				{
					if (AppHelper.IsInternetAvalaible())
					{
						BusyIndicator1.IsRunning = true;

						PointOfSaleNewItemViewModel viewModel = BindingContext as PointOfSaleNewItemViewModel;

                        // The navigation object is cleared so that only the Company key is sent
                        // with the sale item.
                        viewModel.SaleItem.CompanyNavigation = null;

						NorroLor.Staff staff = ComboBoxStaff.SelectedItem as NorroLor.Staff;

                        viewModel.SaleItem.Staff = staff.Oid;
						viewModel.SaleItem.Sale = viewModel.Sale.Oid;
						viewModel.SaleItem.Item = viewModel.Item.Name;

						viewModel.SaleItem.Quantity = NumericEntryQuantity.Value;
						viewModel.SaleItem.Price = NumericEntryPrice.Value;
						// Recalculated here so the stored discount matches the pickers at the
						// moment of saving, which also refreshes the saving message.
						viewModel.SaleItem.Discount = CalculateDiscount();
						viewModel.SaleItem.Subtotal = viewModel.Subtotal;
						viewModel.SaleItem.Total = viewModel.Total;

						viewModel.SaleItem.Company = AuthenticationService.AuthenticatedUser.Company;

						// A new Oid is given before posting, because the package and voucher
						// records created below refer to this sale item by its Oid.
						viewModel.SaleItem.Oid = Guid.NewGuid();

						NorroLor.Pet pet = ComboBoxPet.SelectedItem as NorroLor.Pet;

						if (pet != null)
						{
							viewModel.SaleItem.Pet = pet.Oid;
						}

						// Only the field matching the item type is set, which links the sale item
						// to a product, service, package or voucher.
						switch (viewModel.Item.ItemType)
						{
							case 1:
								viewModel.SaleItem.Product = viewModel.Item.Oid;
								break;

							case 2:
								viewModel.SaleItem.Service = viewModel.Item.Oid;
								break;

							case 3:
								viewModel.SaleItem.Package = viewModel.Item.Oid;
								break;

							case 4:
								viewModel.SaleItem.Voucher = viewModel.Item.Oid;
								break;
						}

						if (viewModel.Item.Tax != null)
						{
							viewModel.SaleItem.Tax = viewModel.Item.Tax.Oid;
                            // The tax amount is worked out on the discounted total. When the
                            // authenticated tax calculation code is 0, that amount is added to
                            // Total before saving.
                            viewModel.SaleItem.TaxRate = PointOfSaleService.TaxRate(viewModel.Item.Tax, viewModel.SaleItem.Total);
							viewModel.SaleItem.TaxCalculation = AuthenticationService.AuthenticatedUser.Settings.TaxCalculation;

                            if (AuthenticationService.TaxCalculation.Code == 0)
                            {
                                viewModel.SaleItem.Total = viewModel.SaleItem.Total + viewModel.SaleItem.TaxRate;
                            }
						}

						await viewModel.New(viewModel.SaleItem);

						switch (viewModel.Item.ItemType)
						{
							case 1:
								// Products adjust stock at the sale's location by the quantity
								// entered on the form.
								await PointOfSaleService.ProductStock((Guid)viewModel.Sale.Location, viewModel.Item.Oid, 1, NumericEntryQuantity.Value, viewModel.Item.HasStock);
								break;
							case 2:
								// Services adjust stock only when they have stock, once for each
								// linked product, by that product's configured quantity.
								if (viewModel.Item.HasStock == true)
								{
									ICollection<ServiceProduct> serviceProducts = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, viewModel.Item.Oid, null, false, true);

									foreach (ServiceProduct serviceProduct in serviceProducts)
									{
										await PointOfSaleService.ProductStock((Guid)viewModel.Sale.Location, serviceProduct.Product, 1, serviceProduct.Quantity, serviceProduct.ProductNavigation.HasStock);
									}
								}
								break;
							case 3:
								// Package sessions are only created when the sale has a customer,
								// since each PackageCustomer record is tied to one.
								if (viewModel.Item.HasChild == true && viewModel.Sale.Customer != null)
								{
									ICollection<PackageService> packageServices = await WebApiService.Client.GetPackageServicesAsync(AuthenticationService.AuthenticatedUser.Company, viewModel.Item.Oid, null, false, true);

									foreach (PackageService packageService in packageServices)
									{
										ICollection<ServiceProduct> serviceProducts = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, packageService.Service, null, false, true);

										foreach (ServiceProduct serviceProduct in serviceProducts)
										{
											await PointOfSaleService.ProductStock(viewModel.Sale.Location, serviceProduct.Product, 1, serviceProduct.Quantity, serviceProduct.ProductNavigation.HasStock);
										}

										// Only services with at least one session get a customer
										// record, which starts with nothing performed or
										// scheduled.
										if (packageService != null && packageService.Session > 0)
										{
											PackageCustomer packageCustomer = new PackageCustomer
											{
												Oid = Guid.NewGuid(),
                                                Date = DateTime.Now,
												PackageService = packageService.Oid,
												IsActive = true,
												Performed = 0,
												Scheduled = 0,
												Session = packageService.Session,
												Customer = viewModel.Sale.Customer,
												SaleItem = viewModel.SaleItem.Oid,
												Location = AuthenticationService.AuthenticatedUser.Location,
												Company = AuthenticationService.AuthenticatedUser.Company,
                                                RecordedOn = DateTime.UtcNow,
                                                Operation = 0
                                            };

											// Expiry codes 1, 2 and 3 give 3 months, 6 months and
											// 1 year from now. Any other value leaves the expiry
											// unset.
											switch (viewModel.Item.Expiry)
											{
												case 1:
                                                    packageCustomer.Expiry = DateTime.Now.AddMonths(3);
													break;

												case 2:
                                                    packageCustomer.Expiry = DateTime.Now.AddMonths(6);
													break;

												case 3:
                                                    packageCustomer.Expiry = DateTime.Now.AddYears(1);
													break;
											}

											await WebApiService.Client.PostPackageCustomerAsync(packageCustomer);
										}
									}
								}
								break;
							case 4:
                                // Each sold voucher gets a code built from a fresh GUID, and its
                                // value and remaining balance both start at the item price. A
                                // missing recipient phone or email is stored as "Not Set".
                                NorroLor.VoucherItem customerVoucher = new NorroLor.VoucherItem
                                {
                                    IsActive = true,
									Voucher = viewModel.Item.Oid,
									Company = AuthenticationService.AuthenticatedUser.Company,
                                    Code = AppHelper.GuidToBase64(Guid.NewGuid()),
									Oid = Guid.NewGuid(),
									DateCreate = DateTime.Now,
									Redeemed = 0,
									Staff = staff.Oid,
                                    Value = viewModel.Item.Price,
									VoucherStatus = JsonFileService.GetVoucherStatus(1).Oid,
                                    Remaining = viewModel.Item.Price,
									SaleItem = viewModel.SaleItem.Oid,
									DateSold = DateTime.Now,

									RecipientName = EntryRecipientName.Text,
									RecipientPhone = string.IsNullOrEmpty(EntryRecipientMobile.Text) ? "Not Set" : EntryRecipientMobile.Text,
									RecipientEmail = string.IsNullOrEmpty(EntryRecipientEmail.Text) ? "Not Set" : EntryRecipientEmail.Text,
									EmailSent = false,
                                    RecordedOn = DateTime.UtcNow,
                                    Operation = 0
                                };

								switch (viewModel.Item.Expiry)
								{
									case 1:
										customerVoucher.Expiry = DateTime.Now.AddMonths(3);
										break;

									case 2:
										customerVoucher.Expiry = DateTime.Now.AddMonths(6);
										break;

									case 3:
										customerVoucher.Expiry = DateTime.Now.AddYears(1);
										break;
								}

								await WebApiService.Client.PostVoucherItemAsync(customerVoucher);
								break;
						}

						// Runs after the sale item is posted, so the commission call can find the
						// item by its Oid.
						if (staff.CommissionGroup != null)
						{
							await PointOfSaleService.Commission(viewModel.SaleItem.Oid);
						}

						// A sale item without an Oid is saved as new with a fresh Oid. Otherwise
						// the stored record is updated with the values set above, including any
						// tax-adjusted total.
						if (viewModel.SaleItem.Oid == Guid.Empty)
						{
							viewModel.SaleItem.IsActive = true;
							viewModel.SaleItem.Company = AuthenticationService.AuthenticatedUser.Company;
							viewModel.SaleItem.Oid = Guid.NewGuid();

							await viewModel.New(viewModel.SaleItem);
						}
						else
						{
							await PointOfSaleNewItemViewModel.Update(viewModel.SaleItem);
						}

						BusyIndicator1.IsRunning = false;

						await DisplayAlert(AppResources.AppName, AppResources.ItemSuccess, AppResources.OK);

						// The sale is passed through route data so the sale page can show the same
						// sale with the new item.
						var routeData = new Dictionary<string, object>
						{
							{ "Sale", viewModel.Sale }
						};

						await Shell.Current.GoToAsync($"//sale", routeData);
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

					await DisplayAlert(AppResources.AppName, error, AppResources.OK);
				}

				IsBusy = false;
			}
		}
		catch (Exception ex)
		{
			// Both busy flags are reset first so the user can retry the save after the error is
			// shown.
			IsBusy = false;
			BusyIndicator1.IsRunning = false;
			string error = await AppHelper.CheckError(ex);
			await DisplayAlert(AppResources.Error, error, AppResources.OK);
		}
	}

	/// <summary>
	/// Every change to quantity, price, discount or special recomputes the subtotal, discount,
	/// total and saving message.
	/// </summary>
	private void NumericEntryQuantity_ValueChanged(object sender, Syncfusion.Maui.Inputs.NumericEntryValueChangedEventArgs e)
	{
		CalculateTotal();
	}

	private void NumericEntryPrice_ValueChanged(object sender, Syncfusion.Maui.Inputs.NumericEntryValueChangedEventArgs e)
	{
		CalculateTotal();
	}

	private void ComboBoxDiscount_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
	{
		CalculateTotal();
	}

	private void ComboBoxSpecial_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
	{
		CalculateTotal();
	}
}
