/*
 * Builds a reports menu that shows each report only when AuthenticationService.View allows its
 * entity, and turns a tap on an entry into Shell navigation to the matching page. The constructor
 * fills the list and registers a Shell route for every report page, named after the page type, so
 * that NavigateFromMenu can reach each page by that name. A selection in the CollectionView passes
 * the entry's MenuItemType, cast to int, to NavigateFromMenu, whose switch maps each id to one
 * route. IsBusy and clearing the selection stop a second tap from starting another navigation
 * while one is pending, and let the same entry be picked again.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Appointment;
using Dorrimex.Maui.Views.Audit;
using Dorrimex.Maui.Views.CashFlow;
using Dorrimex.Maui.Views.Customer;
using Dorrimex.Maui.Views.Expense;
using Dorrimex.Maui.Views.FormOfPayment;
using Dorrimex.Maui.Views.PointOfSale;
using Dorrimex.Maui.Views.Product;
using Dorrimex.Maui.Views.Service;
using Dorrimex.Maui.Views.Staff;
using Dorrimex.Maui.Views.TaskStaff;
using MenuItem = Dorrimex.Maui.Models.MenuItem;

namespace Dorrimex.Maui.Views.Reports;

public partial class ReportsPage : ContentPage
{
	/// <summary>
	/// NavigateFromMenu navigates only for ids that are not keys in this dictionary.
	/// </summary>
	private readonly Dictionary<int, NavigationPage> MenuPages = [];

	public ReportsPage()
	{
		// This must run before LoadMenu, because LoadMenu assigns to CollectionView1, a control
		// that only exists once the XAML has been loaded.
		InitializeComponent();

		LoadMenu();
		RegisterRoutes();
	}

	/// <summary>
	/// Each route name is the page's type name, the same string NavigateFromMenu passes to
	/// GoToAsync, so nameof keeps both sides matched if a page class is renamed. A page added to
	/// the menu needs an entry here as well as a case in the switch, or GoToAsync has no route to
	/// resolve.
	/// </summary>
	private void RegisterRoutes()
	{
        Routing.RegisterRoute(nameof(ExpenseSummaryPage), typeof(ExpenseSummaryPage));
        Routing.RegisterRoute(nameof(FormOfPaymentSummaryPage), typeof(FormOfPaymentSummaryPage));
        Routing.RegisterRoute(nameof(CashFlowPage), typeof(CashFlowPage));
        Routing.RegisterRoute(nameof(AuditPage), typeof(AuditPage));
        Routing.RegisterRoute(nameof(TaskSummaryPage), typeof(TaskSummaryPage));
        Routing.RegisterRoute(nameof(AppointmentStatusPage), typeof(AppointmentStatusPage));
        Routing.RegisterRoute(nameof(AppointmentDayPage), typeof(AppointmentDayPage));
        Routing.RegisterRoute(nameof(CustomerAppointmentPage), typeof(CustomerAppointmentPage));
        Routing.RegisterRoute(nameof(ServiceAppointmentPage), typeof(ServiceAppointmentPage));
        Routing.RegisterRoute(nameof(StaffAppointmentPage), typeof(StaffAppointmentPage));
        Routing.RegisterRoute(nameof(PointOfSaleDayPage), typeof(PointOfSaleDayPage));
        Routing.RegisterRoute(nameof(PointOfSaleHistoryPage), typeof(PointOfSaleHistoryPage));
        Routing.RegisterRoute(nameof(AppointmentHistoryPage), typeof(AppointmentHistoryPage));
        Routing.RegisterRoute(nameof(AppointmentMonthPage), typeof(AppointmentMonthPage));
        Routing.RegisterRoute(nameof(PointOfSaleMonthPage), typeof(PointOfSaleMonthPage));
        Routing.RegisterRoute(nameof(CustomerSalePage), typeof(CustomerSalePage));
        Routing.RegisterRoute(nameof(ServiceSalePage), typeof(ServiceSalePage));
        Routing.RegisterRoute(nameof(StaffSalePage), typeof(StaffSalePage));
        Routing.RegisterRoute(nameof(ProductSalePage), typeof(ProductSalePage));
        // MainPage is registered as well because the Dashboard entry navigates to it rather than
        // to a report page of its own.
        Routing.RegisterRoute(nameof(MainPage), typeof(MainPage));
    }

	/// <summary>
	/// Each report is added only when AuthenticationService.View returns true for its entity.
	/// Entries appear in the order the checks run, not in enum order. If no check passes, the list
	/// stays empty and the menu shows nothing. All entries share one icon and take their titles
	/// from AppResources.
	/// </summary>
	private void LoadMenu()
	{
		List<MenuItem> Items = [];

		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.dashboardReports))
		{
			MenuItem item = new()
			{
				Title = AppResources.Dashboard,
				Id = MenuItemType.Dashboard,
				Icon = "report_black.png"
			};

			Items.Add(item);
		}
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.appointmentHistory))
        {
            MenuItem item = new()
            {
                Title = AppResources.AppointmentHistory,
                Id = MenuItemType.AppointmentHistory,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.appointmentStatus))
        {
            MenuItem item = new()
            {
                Title = AppResources.AppointmentStatus,
                Id = MenuItemType.AppointmentStatus,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.appointmentMonth))
        {
            MenuItem item = new()
            {
                Title = AppResources.AppointmentMonth,
                Id = MenuItemType.AppointmentMonth,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.appointmentDay))
        {
            MenuItem item = new()
            {
                Title = AppResources.AppointmentDay,
                Id = MenuItemType.AppointmentDay,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
        if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.saleHistory))
        {
            MenuItem item = new()
            {
                Title = AppResources.SaleHistory,
                Id = MenuItemType.SaleHistory,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.saleMonth))
        {
            MenuItem item = new()
            {
                Title = AppResources.SaleMonth,
                Id = MenuItemType.SaleMonth,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.saleDay))
        {
            MenuItem item = new()
            {
                Title = AppResources.SaleDay,
                Id = MenuItemType.SaleDay,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.customerAppointment))
        {
            MenuItem item = new()
            {
                Title = AppResources.CustomerAppointment,
                Id = MenuItemType.CustomerAppointment,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.customerSale))
        {
            MenuItem item = new()
            {
                Title = AppResources.CustomerSale,
                Id = MenuItemType.CustomerSale,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }

		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.serviceAppointment))
        {
            MenuItem item = new()
            {
                Title = AppResources.ServiceAppointment,
                Id = MenuItemType.ServiceAppointment,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.serviceSale))
        {
            MenuItem item = new()
            {
                Title = AppResources.ServiceSale,
                Id = MenuItemType.ServiceSale,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.productSale))
        {
            MenuItem item = new()
            {
                Title = AppResources.ProductSale,
                Id = MenuItemType.ProductSale,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.staffAppointment))
        {
            MenuItem item = new()
            {
                Title = AppResources.StaffAppointment,
                Id = MenuItemType.StaffAppointment,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.staffSale))
        {
            MenuItem item = new()
            {
                Title = AppResources.StaffSale,
                Id = MenuItemType.StaffSale,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
		
		if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.expenseSummary))
        {
            MenuItem item = new()
            {
                Title = AppResources.ExpenseSummary,
                Id = MenuItemType.ExpenseSummary,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }

        if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.taskSummary))
        {
            MenuItem item = new()
            {
                Title = AppResources.TaskSummary,
                Id = MenuItemType.TaskSummary,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }

        // This entry and the cash flow entry below need both the view right and
        // AppHelper.IncludeNow set to true. With IncludeNow false they are left out even for a
        // user who may view them, while their routes stay registered.
        if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.formOfPaymentSummary) && AppHelper.IncludeNow == true)
        {
            MenuItem item = new()
            {
                Title = AppResources.FormOfPaymentSummary,
                Id = MenuItemType.FormOfPaymentSummary,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.cashFlow) && AppHelper.IncludeNow == true)
        {
            MenuItem item = new()
            {
                Title = AppResources.CashFlow,
                Id = MenuItemType.CashFlow,
                Icon = "report_black.png"
            };

            Items.Add(item);
        }
        
        if (AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.audit))
		{
			MenuItem item = new()
			{
				Title = AppResources.Audit,
				Id = MenuItemType.Audit,
				Icon = "report_black.png"
			};

			Items.Add(item);
		}

		// The list is assigned once, and List<T> raises no change notifications, so the menu
		// reflects the view rights as they were when the page was constructed.
		CollectionView1.ItemsSource = Items;
	}

	/// <summary>
	/// Takes the int value of a MenuItemType and navigates to the matching page by route name.
	/// Several ids map to pages with different names: SaleDay goes to PointOfSaleDayPage,
	/// SaleHistory to PointOfSaleHistoryPage, SaleMonth to PointOfSaleMonthPage and Dashboard to
	/// MainPage. An id with no case, or one already present as a key in MenuPages, returns without
	/// navigating. The returned task completes once GoToAsync finishes, which lets the caller keep
	/// IsBusy set until then.
	/// </summary>
	public async Task NavigateFromMenu(int id)
	{
		if (!MenuPages.ContainsKey(id))
		{
			switch (id)
			{
				case (int)MenuItemType.Dashboard:
					await Shell.Current.GoToAsync(nameof(MainPage));
                    break;
                case (int)MenuItemType.ExpenseSummary:
					await Shell.Current.GoToAsync(nameof(ExpenseSummaryPage));
					break;
                case (int)MenuItemType.FormOfPaymentSummary:
                    await Shell.Current.GoToAsync(nameof(FormOfPaymentSummaryPage));
                    break;
                case (int)MenuItemType.CashFlow:
                    await Shell.Current.GoToAsync(nameof(CashFlowPage));
                    break;
                case (int)MenuItemType.Audit:
					await Shell.Current.GoToAsync(nameof(AuditPage));
					break;
                case (int)MenuItemType.TaskSummary:
                    await Shell.Current.GoToAsync(nameof(TaskSummaryPage));
                    break;
                case (int)MenuItemType.AppointmentStatus:
                    await Shell.Current.GoToAsync(nameof(AppointmentStatusPage));
                    break;
                case (int)MenuItemType.AppointmentDay:
                    await Shell.Current.GoToAsync(nameof(AppointmentDayPage));
                    break;
                case (int)MenuItemType.CustomerAppointment:
                    await Shell.Current.GoToAsync(nameof(CustomerAppointmentPage));
                    break;
                case (int)MenuItemType.ServiceAppointment:
                    await Shell.Current.GoToAsync(nameof(ServiceAppointmentPage));
                    break;
                case (int)MenuItemType.StaffAppointment:
                    await Shell.Current.GoToAsync(nameof(StaffAppointmentPage));
                    break;
                case (int)MenuItemType.SaleDay:
                    await Shell.Current.GoToAsync(nameof(PointOfSaleDayPage));
                    break;
                case (int)MenuItemType.SaleHistory:
                    await Shell.Current.GoToAsync(nameof(PointOfSaleHistoryPage));
                    break;
                case (int)MenuItemType.AppointmentHistory:
                    await Shell.Current.GoToAsync(nameof(AppointmentHistoryPage));
                    break;
                case (int)MenuItemType.AppointmentMonth:
                    await Shell.Current.GoToAsync(nameof(AppointmentMonthPage));
                    break;
                case (int)MenuItemType.SaleMonth:
                    await Shell.Current.GoToAsync(nameof(PointOfSaleMonthPage));
                    break;
                case (int)MenuItemType.CustomerSale:
                    await Shell.Current.GoToAsync(nameof(CustomerSalePage));
                    break;
                case (int)MenuItemType.ServiceSale:
                    await Shell.Current.GoToAsync(nameof(ServiceSalePage));
                    break;
                case (int)MenuItemType.StaffSale:
                    await Shell.Current.GoToAsync(nameof(StaffSalePage));
                    break;
                case (int)MenuItemType.ProductSale:
                    await Shell.Current.GoToAsync(nameof(ProductSalePage));
                    break;
				default:
					break;
            }
		}
	}

    /// <summary>
    /// Turns a tap on a menu entry into a call to NavigateFromMenu, then resets the busy flag and
    /// the selection. Because this is an async void handler, no caller could observe an exception
    /// thrown from it, so every failure is handled inside.
    /// </summary>
    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // On any exception, the catch clears IsBusy and the selection so the menu stays usable.
        // The exception itself is not reported.
        try
        {
            // IsBusy is the page's own property. Any selection that arrives while a navigation is
            // still awaited is ignored, so rapid taps open only one page.
            if (!IsBusy)
            {
                IsBusy = true;
                // An empty selection occurs when this handler sets SelectedItem to null below.
                // That raises SelectionChanged again with no current item, and because IsBusy has
                // already been reset, the call reaches this early return, which clears the flag
                // again.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }
                // If the selected object is not a MenuItem, the as cast yields null and the !
                // dereference throws a NullReferenceException. The catch then resets state without
                // navigating.
                var menuItem = e.CurrentSelection[0] as MenuItem;            
                // MenuItemType is passed on as an int because NavigateFromMenu compares against
                // the enum values cast to int.
                int id = (int)menuItem!.Id;

                // Awaiting here keeps IsBusy set until Shell has finished navigating, which is
                // what makes the guard above effective.
                await NavigateFromMenu(id);

                IsBusy = false;
                // Clearing the selection lets the user tap the same entry again later.
                // CollectionView raises SelectionChanged only when the selection actually changes,
                // so tapping an entry that is still selected would do nothing.
                CollectionView1.SelectedItem = null;
            }
        }
        catch { IsBusy = false; CollectionView1.SelectedItem = null; }

    }
}
