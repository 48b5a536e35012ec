/*
 * Code-behind for a page that edits one discount held by a DiscountDetailViewModel binding
 * context. On its first appearance it loads the calculation types and preselects the discount's
 * current type in the combo box. The delete and save toolbar handlers then act on that same
 * discount. Save checks the form through IsValid, copies the entered value and chosen type onto
 * the discount, and creates or updates it depending on whether its Oid is empty. Both handlers use
 * the page's IsBusy flag to ignore repeated taps, and navigate back after success.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System;
using System.Text;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;

namespace Dorrimex.Maui.Views.Discount;

public partial class DiscountDetailPage : ContentPage
{
	/// <summary>
	/// Set once a load attempt finishes, even when there was no internet, so later appearances skip
	/// reloading; the catch block clears it so the next appearance retries.
	/// </summary>
	private bool isLoaded;

	/// <summary>
	/// Blocks a second load from starting while the awaited work of the first is still pending.
	/// </summary>
	private bool isLoading;

	public DiscountDetailPage()
	{
		InitializeComponent();
	}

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
					DiscountDetailViewModel obj = base.BindingContext as DiscountDetailViewModel;
					// The type list is fetched before the current type is read and assigned to the
					// combo box.
					obj.GetCalculationTypes();
					ComboBoxType.SelectedItem = obj.GetCalculationType();
					BusyIndicator1.IsRunning = false;
				}
				else
				{
					BusyIndicator1.IsRunning = false;
					await base.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
				}
				isLoading = false;
				isLoaded = true;
			}
		}
		catch (Exception ex)
		{
			isLoaded = false;
			isLoading = false;
			BusyIndicator1.IsRunning = false;
			string text = await AppHelper.CheckError(ex);
			await base.DisplayAlert(AppResources.Error, text, AppResources.OK);
		}
	}

	/// <summary>
	/// Returns an empty string when the form is valid, otherwise one line per problem; for example,
	/// a blank name with a value of 0 yields the NameRequired and ValueMore0 lines.
	/// </summary>
	public string IsValid()
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
		{
			stringBuilder.AppendLine(AppResources.NameRequired);
		}
		if (ComboBoxType.SelectedItem == null)
		{
			stringBuilder.AppendLine(AppResources.TypeRequired);
		}
		// A missing value reports only ValueRequired; the positive check runs only when a value
		// exists.
		if (!NumericEntryValue.Value.HasValue)
		{
			stringBuilder.AppendLine(AppResources.ValueRequired);
		}
		else if (NumericEntryValue.Value <= 0.0)
		{
			stringBuilder.AppendLine(AppResources.ValueMore0);
		}
		return stringBuilder.ToString();
	}

	private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
	{
		try
		{
			if (base.IsBusy)
			{
				return;
			}
			base.IsBusy = true;
			if (!AppHelper.IsInternetAvalaible())
			{
				base.IsBusy = false;
				BusyIndicator1.IsRunning = false;
				await base.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
				return;
			}
			// Deletion is offered only for a discount that already has an Oid and only when
			// AuthenticationService.Delete allows it for discounts; otherwise the page just
			// navigates back.
			if (!((DiscountDetailViewModel)base.BindingContext).Discount.Oid.Equals(Guid.Empty) && AuthenticationService.Delete(EntityEnum.Discounts))
			{
				if (await base.DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
				{
					BusyIndicator1.IsRunning = true;
					await DiscountDetailViewModel.Delete(((DiscountDetailViewModel)base.BindingContext).Discount);
					// The audit entry is written after the delete, using the discount's Oid.
					await AuthenticationService.Audit(AppResources.Discount, 3, ((DiscountDetailViewModel)base.BindingContext).Discount.Oid, "");
					BusyIndicator1.IsRunning = false;
					await base.DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
					await Shell.Current.GoToAsync("..");
				}
				else
				{
					base.IsBusy = false;
					BusyIndicator1.IsRunning = false;
				}
			}
			else
			{
				base.IsBusy = false;
				BusyIndicator1.IsRunning = false;
				await Shell.Current.GoToAsync("..");
			}
		}
		catch (Exception ex)
		{
			base.IsBusy = false;
			BusyIndicator1.IsRunning = false;
			string text = await AppHelper.CheckError(ex);
			await base.DisplayAlert(AppResources.Error, text, AppResources.OK);
		}
	}

	private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
	{
		try
		{
			if (base.IsBusy)
			{
				return;
			}
			base.IsBusy = true;
			string text = IsValid();
			if (string.IsNullOrEmpty(text))
			{
				if (AppHelper.IsInternetAvalaible())
				{
					BusyIndicator1.IsRunning = true;
					DiscountDetailViewModel discountDetailViewModel = base.BindingContext as DiscountDetailViewModel;
					// Navigation objects are cleared; the type is carried instead by the
					// DiscountType Oid assigned below.
					discountDetailViewModel.Discount.DiscountTypeNavigation = null;
					discountDetailViewModel.Discount.CompanyNavigation = null;
					// IsValid has already required a value, so the zero fallback does not apply
					// here.
					discountDetailViewModel.Discount.Value = NumericEntryValue.Value ?? 0.0;
					if (string.IsNullOrEmpty(discountDetailViewModel.Discount.Name))
					{
						discountDetailViewModel.Discount.Name = string.Empty;
					}
					if (ComboBoxType.SelectedItem is CalculationType calculationType)
					{
						discountDetailViewModel.Discount.DiscountType = calculationType.Oid;
						// Code 2 shows the value as currency in the current culture, e.g. 5
						// becomes "$5.00" under en-US; any other code shows it as a percentage,
						// "5%".
						if (calculationType.Code == 2)
						{
							discountDetailViewModel.Discount.Display = discountDetailViewModel.Discount.Value.ToString("C");
						}
						else
						{
							discountDetailViewModel.Discount.Display = $"{discountDetailViewModel.Discount.Value}%";
						}
					}
					// An empty Oid marks a new discount: it is made active, tied to the signed-in
					// user's company and given a fresh Guid before New is called.
					if (discountDetailViewModel.Discount.Oid.Equals(Guid.Empty))
					{
						discountDetailViewModel.Discount.IsActive = true;
						discountDetailViewModel.Discount.Company = AuthenticationService.AuthenticatedUser.Company;
						discountDetailViewModel.Discount.Oid = Guid.NewGuid();
						await discountDetailViewModel.New(discountDetailViewModel.Discount);
					}
					else
					{
						await DiscountDetailViewModel.Update(discountDetailViewModel.Discount);
					}
					BusyIndicator1.IsRunning = false;
					await base.DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
					await Shell.Current.GoToAsync("..");
				}
				else
				{
					BusyIndicator1.IsRunning = false;
					await base.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
				}
			}
			else
			{
				BusyIndicator1.IsRunning = false;
				await base.DisplayAlert(AppResources.AppName, text, AppResources.OK);
			}
			// Reached after success, no internet or a failed validation, so the next tap is
			// accepted again.
			base.IsBusy = false;
		}
		catch (Exception ex)
		{
			base.IsBusy = false;
			BusyIndicator1.IsRunning = false;
			string text2 = await AppHelper.CheckError(ex);
			await base.DisplayAlert(AppResources.Error, text2, AppResources.OK);
		}
	}
}
