/*
 * Holds the expense list shown by the view. GetData loads the company's expenses for a date range
 * from the web API, sorts them by due date and keeps them in AllExpenses. Expenses is the shown
 * list, which DoQuery narrows by status. GetExpenseStatus fills the status list from the JSON file
 * service for the app's culture, and GetExpenseStatu picks from that list, so GetExpenseStatus
 * must run first. Cancel and Finish change one expense's status and send it with a PUT, and Finish
 * also records a cash flow.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels;
public class ExpenseViewModel : BaseViewModel
{
    public List<ExpenseStatus> ExpenseStatus { get; set; }
    public List<Expense> Expenses { get; set; }
    /// <summary>
    /// The full result of the last GetData, which DoQuery filters from. It stays null until GetData
    /// has run.
    /// </summary>
    public List<Expense> AllExpenses { get; set; }

    public Command RefreshItemsCommand { get; set; }


    public ExpenseViewModel()
    {
        Title = Resources.Strings.AppResources.Expenses;
        Expenses = new List<Expense>();

        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public bool GetExpenseStatus()
    {
        try
        {
            var expenseStatus = new List<NorroLor.ExpenseStatus>();

            // Only statuses whose Culture equals the app's culture string are kept, sorted by
            // name.
            expenseStatus.AddRange(JsonFileService.LoadExpenseStatus(true).Where(p => p.Culture == Resources.Strings.AppResources.CultureApp).OrderBy(p => p.Name));
            
            ExpenseStatus = expenseStatus;

            OnPropertyChanged(nameof(ExpenseStatus));

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns null when no status has code -1. It also returns null when ExpenseStatus is not
    /// loaded yet, because the exception from Where on null is caught.
    /// </summary>
    public ExpenseStatus GetExpenseStatu()
    {
        try
        {
            return ExpenseStatus.Where(p => p.Code == -1).OrderBy(p => p.Name).FirstOrDefault();

        }
        catch
        {
            return null;
        }
    }

    public async Task<bool> GetData(DateTime start, DateTime end)
    {
        try
        {
            ColorHelper.ResetColor();

            var _expenses = await WebApiService.Client.GetExpensesAsync(companyOid: AuthenticationService.AuthenticatedUser.Company, start: start, end: end, page: null, pageSize: null, ending: null, financialEffort: null,
                                                            expenseStatusOid: null, expenseCategoryOid: null, includeRelations: false, includeExpenseAttachments: true);
            
            var _allExpenses = new List<Expense>();

            _allExpenses.AddRange(_expenses.OrderBy(p => p.DueDate));
            
            AllExpenses = _allExpenses;

            // Both properties now refer to one list. DoQuery later replaces Expenses rather than
            // changing this list.
            Expenses = AllExpenses;

            OnPropertyChanged(nameof(Expenses));

            return true;
        }
        catch
        {
            throw;
        }
    }

    public bool DoQuery(NorroLor.ExpenseStatus expenseStatus)
    {
        try
        {
            // A null status, or one whose Oid is -1, shows every expense. Otherwise expenses are
            // matched on Code through each expense's ExpenseStatusNavigation.
            if (expenseStatus != null && expenseStatus.Oid != -1)
            {
                Expenses = AllExpenses.Where(p => p.ExpenseStatusNavigation.Code == expenseStatus.Code).ToList();
            }
            else
            {
                Expenses = AllExpenses;
            }

            OnPropertyChanged(nameof(Expenses));

            return true;
        }
        catch
        {
            throw;
        }
    }

    public static async Task<bool> Cancel(Expense expense)
    {
        try
        {
            expense.ExpenseStatus = JsonFileService.GetExpenseStatus(2).Oid;
            // Clearing the navigation object means the PUT carries only the status Oid set above.
            expense.ExpenseStatusNavigation = null;
            expense.RecordedOn = DateTime.UtcNow;
            expense.Operation = 1;

            await WebApiService.Client.PutExpenseAsync(expense.Oid, expense);

            return true;
        }
        catch
        {
            throw;
        }
    }
    public static async Task<bool> Finish(Expense expense)
    {
        try
        {
            expense.ExpenseStatus = JsonFileService.GetExpenseStatus(0).Oid;
            expense.ExpenseStatusNavigation = null;
            expense.RecordedOn = DateTime.UtcNow;
            expense.Operation = 1;

            await WebApiService.Client.PutExpenseAsync(expense.Oid, expense);

            // The cash flow call runs only after the PUT has completed. If the PUT throws, no cash
            // flow is recorded.
            await PointOfSaleService.CashFlow(expense.Oid, 3, expense.Value);

            return true;
        }
        catch
        {
            throw;
        }
    }

    public async Task ExecuteRefreshItemsCommand()
    {
        try
        {
            // If today is day 15, the range runs from day 1 at 00:00:00 to day 15 at 23:59:59 of
            // the current month, in local time. DateTimeOffset.Now is read separately for each
            // part.
            var begin = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
            var end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

            await GetData(begin, end);
        }
        finally
        {
            // Runs in finally, so the refreshing state ends even when GetData throws.
            IsRefreshing = false;
        }
    }
}
