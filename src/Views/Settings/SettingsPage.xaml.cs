/*
 * Builds the settings menu for a CollectionView, adding an entry for each area the current user
 * may view according to AuthenticationService.View, and always adding an About entry last. The
 * constructor fills the menu and then registers Shell routes for the destination pages. When the
 * user selects an entry, the selection handler reads its MenuItemType id, and NavigateFromMenu
 * maps that id to the matching route name and navigates with Shell. IsBusy blocks overlapping
 * navigations, and the selection is cleared afterwards so the same entry can be tapped again.
 */
using DorleVo.Data.Enums;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Views.About;
using Dorrimex.Maui.Views.City;
using Dorrimex.Maui.Views.Company;
using Dorrimex.Maui.Views.FormOfPayment;
using Dorrimex.Maui.Views.Role;
using Dorrimex.Maui.Views.Staff;
using Dorrimex.Maui.Views.State;
using Dorrimex.Maui.Views.Supplier;
using Dorrimex.Maui.Views.NotificationSettings;
using Dorrimex.Maui.Views.Discount;
using Dorrimex.Maui.Views.CancellationReason;
using Dorrimex.Maui.Views.Note;
using Dorrimex.Maui.Views.Message;
using MenuItem = Dorrimex.Maui.Models.MenuItem;

namespace Dorrimex.Maui.Views.Settings;

public partial class SettingsPage : ContentPage
{
    public SettingsPage()
	{
		// Must run before LoadMenu, because LoadMenu assigns CollectionView1.ItemsSource and
		// CollectionView1 is created from the XAML here.
		InitializeComponent();
        LoadMenu();
        // Each route name is the page type name, which is the same string NavigateFromMenu passes
        // to GoToAsync, so a page missing from this list would not resolve when its entry is
        // selected.
        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(AboutPage), typeof(AboutPage));
        Routing.RegisterRoute(nameof(CompanyPage), typeof(CompanyPage));
        Routing.RegisterRoute(nameof(StaffPage), typeof(StaffPage));
        Routing.RegisterRoute(nameof(CityPage), typeof(CityPage));
        Routing.RegisterRoute(nameof(StatePage), typeof(StatePage));
        Routing.RegisterRoute(nameof(FormOfPaymentPage), typeof(FormOfPaymentPage));
        Routing.RegisterRoute(nameof(SupplierPage), typeof(SupplierPage));
        Routing.RegisterRoute(nameof(RolePage), typeof(RolePage));
        Routing.RegisterRoute(nameof(NotificationSettingsPage), typeof(NotificationSettingsPage));
        Routing.RegisterRoute(nameof(DiscountPage), typeof(DiscountPage));
        Routing.RegisterRoute(nameof(CancellationReasonPage), typeof(CancellationReasonPage));
        Routing.RegisterRoute(nameof(CalendarSettingsPage), typeof(CalendarSettingsPage));
        Routing.RegisterRoute(nameof(NotePage), typeof(NotePage));
        Routing.RegisterRoute(nameof(MessagePage), typeof(MessagePage));
    }

    private void LoadMenu()
    {
        // Entries appear in the order they are added, so the display order follows the order of
        // the blocks below, not the MenuItemType values.
        List<MenuItem> MenuItemList = new List<MenuItem>() { };

        //Empresa
        if (AuthenticationService.View(EntityEnum.Company))
        {
            // Each entry is added only when AuthenticationService.View allows the matching entity,
            // so a user without that permission never sees or reaches the page from this menu.
            MenuItem company = new MenuItem { Title = AppResources.CompanyAccount, Id = MenuItemType.Company, Icon = "company_black.png" };
            MenuItemList.Add(company);
        }

        //Configurações de calendário
        if (AuthenticationService.View(EntityEnum.Calendar))
        {
            MenuItem calendarSettings = new MenuItem { Title = AppResources.CalendarSettings, Id = MenuItemType.CalendarSettings, Icon = "calendarsettings_black.png" };
            MenuItemList.Add(calendarSettings);
        }

        //Funcionários
        if (AuthenticationService.View(EntityEnum.Staff))
        {
            MenuItem staff = new MenuItem { Title = AppResources.Staffs, Id = MenuItemType.Staff, Icon = "staff_black.png" };
            MenuItemList.Add(staff);
        }

        //Perfis de acesso
        if (AuthenticationService.View(EntityEnum.Role))
        {
            MenuItem role = new MenuItem { Title = AppResources.Roles, Id = MenuItemType.Role, Icon = "role_black.png" };
            MenuItemList.Add(role);
        }

        // Configurações de notificações
        if (AuthenticationService.View(EntityEnum.NotificationSettings))
        {
            MenuItem notificationSettings = new MenuItem { Title = AppResources.NotificationSettings, Id = MenuItemType.NotificationSettings, Icon = "notificationSettings_black.png" };
            MenuItemList.Add(notificationSettings);
        }

        //Suppliers
        if (AuthenticationService.View(EntityEnum.Supplier))
        {
            MenuItem supplier = new MenuItem { Title = AppResources.Suppliers, Id = MenuItemType.Supplier, Icon = "supplier_black.png" };
            MenuItemList.Add(supplier);
        }

        //Formas de pagamento
        if (AuthenticationService.View(EntityEnum.FormOfPayment))
        {
            MenuItem formOfPayment = new MenuItem { Title = AppResources.FormsOfPayment, Id = MenuItemType.FormOfPayment, Icon = "formOfPayment_black.png" };
            MenuItemList.Add(formOfPayment);
        }

        // Desconto na comanda
        if (AuthenticationService.View(EntityEnum.OrdersDiscount))
        {
            // This entry is gated by the OrdersDiscount entity, while its menu id is
            // MenuItemType.Discount.
            MenuItem discount = new MenuItem { Title = AppResources.Discounts, Id = MenuItemType.Discount, Icon = "discount_black.png" };
            MenuItemList.Add(discount);
        }

        // Motivo de cancelamento de agendamento
        if (AuthenticationService.View(EntityEnum.CancellationReason))
        {
            MenuItem cancellationReason = new MenuItem { Title = AppResources.CancellationReasons, Id = MenuItemType.CancellationReason, Icon = "cancellationReason_black.png" };
            MenuItemList.Add(cancellationReason);
        }

        // CidadeS
        if (AuthenticationService.View(EntityEnum.City))
        {
            MenuItem City = new MenuItem { Title = AppResources.Cities, Id = MenuItemType.City, Icon = "city_black.png" };
            MenuItemList.Add(City);
        }

        // Estados
        if (AuthenticationService.View(EntityEnum.State))
        {
            MenuItem State = new MenuItem { Title = AppResources.States, Id = MenuItemType.State, Icon = "state_black.png" };
            MenuItemList.Add(State);
        }

        // Notes
        if (AuthenticationService.View(EntityEnum.Note))
        {
            MenuItem note = new MenuItem { Title = AppResources.Notes, Id = MenuItemType.Note, Icon = "note_black.png" };
            MenuItemList.Add(note);
        }

        // Messages
        if (AuthenticationService.View(EntityEnum.Message))
        {
            MenuItem message = new MenuItem { Title = AppResources.Messages, Id = MenuItemType.Message, Icon = "message_black.png" };
            MenuItemList.Add(message);
        }

        //Sobre
        MenuItem about = new MenuItem { Title = AppResources.About, Id = MenuItemType.About, Icon = "about_black.png" };
        // About is added without a permission check, so the list always has at least this one
        // entry and it is always last.
        MenuItemList.Add(about);

        // The list is assigned once and is a plain List, so permission changes after construction
        // are not reflected until the menu is rebuilt.
        CollectionView1.ItemsSource = MenuItemList;
    }

    /// <summary>
    /// The id is the int value of a MenuItemType. For example, selecting the Staff entry passes
    /// (int)MenuItemType.Staff, which matches its case and navigates to the "StaffPage" route. An
    /// id with no matching case falls through the switch and returns without navigating.
    /// </summary>
    public async Task NavigateFromMenu(int id)
    {
        switch (id)
        {
            case (int)MenuItemType.About:
                await Shell.Current.GoToAsync(nameof(AboutPage));
                break;
            case (int)MenuItemType.Company:
                await Shell.Current.GoToAsync(nameof(CompanyPage));
                break;
            case (int)MenuItemType.Staff:
                await Shell.Current.GoToAsync(nameof(StaffPage));
                break;
            case (int)MenuItemType.City:
                await Shell.Current.GoToAsync(nameof(CityPage));
                break;
            case (int)MenuItemType.State:
                await Shell.Current.GoToAsync(nameof(StatePage));
                break;
            case (int)MenuItemType.FormOfPayment:
                await Shell.Current.GoToAsync(nameof(FormOfPaymentPage));
                break;
            case (int)MenuItemType.Supplier:
                await Shell.Current.GoToAsync(nameof(SupplierPage));
                break;
            case (int)MenuItemType.Role:
                await Shell.Current.GoToAsync(nameof(RolePage));
                break;
            case (int)MenuItemType.NotificationSettings:
                await Shell.Current.GoToAsync(nameof(NotificationSettingsPage));
                break;
            case (int)MenuItemType.Discount:
                await Shell.Current.GoToAsync(nameof(DiscountPage));
                break;
            case (int)MenuItemType.CancellationReason:
                await Shell.Current.GoToAsync(nameof(CancellationReasonPage));
                break;
            case (int)MenuItemType.CalendarSettings:
                await Shell.Current.GoToAsync(nameof(CalendarSettingsPage));
                break;
            case (int)MenuItemType.Note:
                await Shell.Current.GoToAsync(nameof(NotePage));
                break;
            case (int)MenuItemType.Message:
                await Shell.Current.GoToAsync(nameof(MessagePage));
                break;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy works as a re-entrancy guard: a selection that arrives while a navigation is
            // still awaited is ignored.
            if (IsBusy == false)
            {
                IsBusy = true;

                // This branch is reached when the selection is cleared at the end of a previous
                // run, because clearing raises SelectionChanged again with an empty
                // CurrentSelection. IsBusy must be reset here, or the menu would stay locked.
                if (e.CurrentSelection.Any() == false)
                {
                    IsBusy = false;
                    return;
                }

                // The cast holds because ItemsSource is the MenuItem list built in LoadMenu, and
                // single selection is read from the first element.
                MenuItem selectedMenuItem = (MenuItem)e.CurrentSelection[0];

                var id = (int)selectedMenuItem.Id;

                await NavigateFromMenu(id);

                // IsBusy is reset before the selection is cleared, so the SelectionChanged event
                // raised by clearing passes the guard and exits through the empty-selection
                // branch.
                IsBusy = false;

                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            // Any exception from navigation is swallowed. The guard and the selection are reset
            // anyway, so the menu stays usable and the same entry can be selected again.
            IsBusy = false;
            CollectionView1.SelectedItem = null;
        }
    }
}
