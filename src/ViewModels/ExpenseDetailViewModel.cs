/*
 * Backs an expense page that edits an expense passed in through navigation or creates a new one,
 * with optional recurring copies. Category, status, repeat and frequency lists are read from local
 * JSON and filtered to the app's culture, and suppliers come from the web API. Each list loader
 * must run before its matching single getter, which picks the current expense's entry or a
 * default. The list loaders return false on error, while the single getters rethrow. New posts the
 * expense, then calls CreateRecurrence, which posts a Recurrence, links the base expense to it
 * with a PUT, and posts the copies.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;

namespace Dorrimex.Maui.ViewModels
{
    public class ExpenseDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<ExpenseCategory> ExpenseCategories { get; set; }
        public List<ExpenseStatus> ExpenseStatus { get; set; }
        public List<Frequency> Frequencies { get; set; }
        public List<Repeat> Repeats { get; set; }
        public List<Supplier> Suppliers { get; set; }
        public Expense Expense { get; set; }
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // nameof(Expense) gives the key "Expense"; a missing key in a non-empty dictionary
                // throws, and a value of another type becomes null and is replaced on the next
                // line.
                Expense = query[nameof(Expense)] as Expense;
            }
            Expense ??= new Expense();
            // Guid.Empty in Oid marks an unsaved expense and selects the "new" title.
            if (Expense?.Oid != Guid.Empty)
            {
                Title = Dorrimex.Maui.Resources.Strings.AppResources.Expense;
            }
            else
            {
                Title = Dorrimex.Maui.Resources.Strings.AppResources.NewExpense;
            }
            OnPropertyChanged(nameof(Expense));
        }
        public static async Task<bool> Update(Expense expense)
        {
            try
            {
                expense.RecordedOn = DateTime.UtcNow;
                expense.Operation = 1;
                await WebApiService.Client.PutExpenseAsync(expense.Oid, expense);
                // Update writes its audit entry with 2 and New writes its entry with 1; the audit
                // runs only after the PUT succeeds.
                await AuthenticationService.Audit(AppResources.Expense, 2, expense.Oid, "");
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<bool> New(Expense expense, Repeat repeat, Frequency frequency)
        {
            try
            {
                expense.RecordedOn = DateTime.UtcNow;
                // Operation 0 and IsActive true are set before the POST; recurrence copies are
                // built the same way.
                expense.Operation = 0;
                expense.IsActive = true;
                await WebApiService.Client.PostExpenseAsync(expense);
                // CreateRecurrence returns false instead of throwing, so a failed recurrence does
                // not stop the audit, but it is passed on as the result.
                bool recurrenceCreated = await CreateRecurrence(expense, repeat, frequency);
                await AuthenticationService.Audit(AppResources.Expense, 1, expense.Oid, "");
                return recurrenceCreated;
            }
            catch (Exception ex)
            {
                // On failure the bound Expense's Oid goes back to Guid.Empty so the page still
                // treats it as unsaved, and the exception is rethrown.
                if (Expense != null)
                {
                    Expense.Oid = Guid.Empty;
                }
                throw;
            }
        }
        /// <summary>
        /// Posts a recurrence, links the base expense to it, then posts repeat.Value copies, each
        /// one frequency step after the one before. Example: due 31 Jan, monthly, Value 3 gives 29
        /// Feb or 28 Feb, then 31 Mar, 30 Apr, because monthly copies are counted from the base due
        /// date and AddMonths clamps only the short months.
        /// </summary>
        public static async Task<bool> CreateRecurrence(Expense expenseBase, Repeat repeat, Frequency frequency)
        {
            try
            {
                // Nothing is created unless repeat and frequency are both non-null and both have
                // Code above 0; in every other case the method still returns true.
                if (repeat != null)
                {
                    if (frequency != null)
                    {
                        if (repeat.Code > 0 && frequency.Code > 0)
                        {
                            // DueDate.Value throws when the base has no due date; the catch below
                            // turns that into false before anything is posted.
                            DateTime dueDate = expenseBase.DueDate.Value.LocalDateTime;
                            Recurrence recurrence = new()
                            {
                                Oid = Guid.NewGuid(),
                                Company = AuthenticationService.AuthenticatedUser.Company,
                                IsActive = true,
                                Repeat = repeat.Oid,
                                Frequency = frequency.Oid,
                                RecordedOn = DateTime.UtcNow,
                                Operation = 0
                            };
                            await WebApiService.Client.PostRecurrenceAsync(recurrence);
                            // The base expense is linked and saved before any copy is posted, so
                            // if a later POST fails, the recurrence and the link stay in place
                            // while the method returns false.
                            expenseBase.Recurrence = recurrence.Oid;
                            expenseBase.RecordedOn = DateTime.UtcNow;
                            expenseBase.Operation = 1;
                            await WebApiService.Client.PutExpenseAsync(expenseBase.Oid, expenseBase);
                            // repeat.Value sets the number of copies; zero or a negative value
                            // posts none.
                            for (int i = 0; i < repeat.Value; i++)
                            {
                                // Each copy takes the base's fields, a new Oid and the shared
                                // recurrence Oid; its DueDate starts as the base's and is replaced
                                // by the switch below.
                                Expense expenseRecurrence = new()
                                {
                                    Oid = Guid.NewGuid(),
                                    ExpenseCategory = expenseBase.ExpenseCategory,
                                    ExpenseStatus = expenseBase.ExpenseStatus,
                                    Company = expenseBase.Company,
                                    Description = expenseBase.Description,
                                    DueDate = expenseBase.DueDate,
                                    Location = expenseBase.Location,
                                    Note = expenseBase.Note,
                                    Recurrence = recurrence.Oid,
                                    Supplier = expenseBase.Supplier,
                                    Value = expenseBase.Value,
                                    IsActive = true,
                                    RecordedOn = DateTime.UtcNow,
                                    Operation = 0
                                };
                                // Example, weekly with base due 1 Mar and Value 2: the first copy
                                // gets 8 Mar, dueDate becomes 8 Mar, and the second copy gets 15
                                // Mar. Any other Code leaves the copy on the base due date.
                                switch (frequency.Code)
                                {
                                    case (int)FrequenciesEnum.Daily:
                                        expenseRecurrence.DueDate = dueDate.AddDays(1);
                                        break;
                                    case (int)FrequenciesEnum.Weekly:
                                        expenseRecurrence.DueDate = dueDate.AddDays(7);
                                        break;
                                    case (int)FrequenciesEnum.Monthly:
                                        expenseRecurrence.DueDate = expenseBase.DueDate.Value.LocalDateTime.AddMonths(i + 1);
                                        break;
                                    case (int)FrequenciesEnum.Annual:
                                        expenseRecurrence.DueDate = dueDate.AddYears(1);
                                        break;
                                }
                                await WebApiService.Client.PostExpenseAsync(expenseRecurrence);
                                // Other than monthly, each step goes from the previous copy's date,
                                // not the base date, so the offsets add up.
                                dueDate = expenseRecurrence.DueDate.Value.LocalDateTime;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool GetExpenseCategories()
        {
            try
            {
                List<ExpenseCategory> expenseCategories = [];
                // All categories for the current culture are kept; unlike the status list, none is
                // excluded by code.
                expenseCategories.AddRange(JsonFileService.LoadExpenseCategory().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                ExpenseCategories = expenseCategories;
                OnPropertyChanged(nameof(ExpenseCategories));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public ExpenseCategory GetExpenseCategory()
        {
            try
            {
                // Needs GetExpenseCategories to have filled the list first; on a null list Where
                // throws and the exception is rethrown.
                return ExpenseCategories.Where(p => p.Oid == Expense.ExpenseCategory).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public bool GetExpenseStatus()
        {
            try
            {
                // A saved expense may pick any status, while a new one gets a list without Paid,
                // so a new expense cannot be created as already paid.
                if (Expense?.Oid != Guid.Empty)
                {
                    List<ExpenseStatus> expenseStatus = [];
                    expenseStatus.AddRange(JsonFileService.LoadExpenseStatus(false).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                    ExpenseStatus = expenseStatus;
                }
                else
                {
                    List<ExpenseStatus> expenseStatus = [];
                    expenseStatus.AddRange(JsonFileService.LoadExpenseStatus(false).Where(p => p.Culture == AppResources.CultureApp && p.Code != (int)Status.Paid).OrderBy(p => p.Name));
                    ExpenseStatus = expenseStatus;
                }
                OnPropertyChanged(nameof(ExpenseStatus));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public ExpenseStatus GetExpenseStatu()
        {
            try
            {
                if (Expense?.Oid != Guid.Empty)
                {
                    return ExpenseStatus.Where(p => p.Oid == Expense.ExpenseStatus).FirstOrDefault();
                }
                // A new expense defaults to the current culture's Pending status; FirstOrDefault
                // yields null if the loaded list has no such entry.
                return ExpenseStatus.Where(p => p.Culture == AppResources.CultureApp && p.Code == (int)Status.Pending).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public bool GetRepeats()
        {
            try
            {
                List<Repeat> repeats = [];
                repeats.AddRange(JsonFileService.LoadRepeat().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                Repeats = repeats;
                OnPropertyChanged(nameof(Repeats));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public Repeat GetRepeat()
        {
            try
            {
                if (Expense != null)
                {
                    // An expense with a Recurrence value takes its repeat from
                    // RecurrenceNavigation.Repeat; otherwise the culture's Code 0 entry is the
                    // default.
                    if (Expense.Recurrence is not null)
                    {
                        return Repeats.Where(p => p.Oid == Expense.RecurrenceNavigation.Repeat).FirstOrDefault();
                    }
                }
                return Repeats.Where(p => p.Code == 0 && p.Culture == AppResources.CultureApp).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public bool GetFrequencies()
        {
            try
            {
                List<Frequency> frequencies = [];
                frequencies.AddRange(JsonFileService.LoadFrequency().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                Frequencies = frequencies;
                OnPropertyChanged(nameof(Frequencies));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public Frequency GetFrequency()
        {
            try
            {
                if (Expense != null)
                {
                    // Frequency is taken from the loaded recurrence navigation when present;
                    // otherwise the culture's Code 0 entry is the default, matching GetRepeat.
                    if (Expense.RecurrenceNavigation is not null)
                    {
                        return Frequencies.Where(p => p.Oid == Expense.RecurrenceNavigation.Frequency).FirstOrDefault();
                    }
                }
                return Frequencies.Where(p => p.Culture == AppResources.CultureApp && p.Code == 0).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public async Task<bool> GetSuppliers()
        {
            try
            {
                // Suppliers come from the API for the authenticated user's company rather than
                // from a local file, so this loader is the only asynchronous one.
                var list = await WebApiService.Client.GetSuppliersAsync(AuthenticationService.AuthenticatedUser.Company, null, false, true);
                List<Supplier> suppliers = [];
                suppliers.AddRange(list.OrderBy(p => p.Name));
                Suppliers = suppliers;
                OnPropertyChanged(nameof(Suppliers));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public Supplier GetSupplier()
        {
            try
            {
                // Returns null when suppliers failed to load or the list is empty, and
                // FirstOrDefault gives null when Expense.Supplier matches no entry.
                if (Suppliers?.Count > 0)
                {
                    return Suppliers.Where(p => p.Oid == Expense.Supplier).FirstOrDefault();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
