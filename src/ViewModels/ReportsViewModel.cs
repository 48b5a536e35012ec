/*
 * Holds only the localized title for the reports page.
 */
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels;

public class ReportsViewModel : BaseViewModel
{
    public ReportsViewModel() => Title = AppResources.Reports;
}
