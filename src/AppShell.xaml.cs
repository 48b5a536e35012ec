/*
 * Builds the app's navigation shell and, once a user is signed in, tailors it to that user. The
 * constructor loads the XAML layout and registers two page routes. SetUserData hides the menu
 * entries for entity types the user may not view and shows the user's name. It only ever hides
 * entries and never re-shows them, so a later call cannot restore an entry hidden earlier.
 */
using Dorrimex.Maui.Views.Security;
using Dorrimex.Maui.Views.Pet;

namespace Dorrimex.Maui
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
            // The names must be registered before GoToAsync uses them. TapUser_Tapped passes
            // nameof(ProfilePage), which is the string "ProfilePage" and matches the name
            // registered here.
            RegisterRoutes();
        }
        /// <summary>
        /// Does nothing when no user is authenticated, so all entries keep their XAML visibility.
        /// </summary>
        public void SetUserData()
        {
            if (AuthenticationService.AuthenticatedUser != null)
            {
                SetPermissions();
                SetUserName();
            }
        }
        private void RegisterRoutes()
        {
            Routing.RegisterRoute("ProfilePage", typeof(ProfilePage));
            Routing.RegisterRoute("PetDetailPage", typeof(PetDetailPage));
        }
        private void SetPermissions()
        {
            // Each check covers one entity type. An entry the user may view keeps its visibility
            // from the XAML.
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Report))
            {
                ShellContentReports.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Appointment))
            {
                ShellContentAppointment.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Sale))
            {
                ShellContentSale.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Customer))
            {
                ShellContentCustomer.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Pet))
            {
                ShellContentPet.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Service))
            {
                ShellContentService.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Product))
            {
                ShellContentProduct.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Expense))
            {
                ShellContentExpense.IsVisible = false;
            }
            if (!AuthenticationService.View(DorleVo.Data.Enums.EntityEnum.Task))
            {
                ShellContentTask.IsVisible = false;
            }
        }
        private void SetUserName()
        {
            // Repeats the caller's null check, so this method also works on its own.
            if (AuthenticationService.AuthenticatedUser != null)
            {
                LabelUser.Text = AuthenticationService.AuthenticatedUser.Name;
            }
        }
        private async void TapUser_Tapped(object sender, TappedEventArgs e)
        {
            await Current.GoToAsync(nameof(ProfilePage));
        }
    }
}
