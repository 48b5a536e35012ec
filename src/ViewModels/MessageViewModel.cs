/*
 * Holds the message list shown by the view. GetData loads the company's messages for a date range,
 * sorts them by creation date and keeps them in AllMessages. Messages is the shown list, which
 * DoQuery narrows by status. GetMessageStatus loads statuses for the app's culture from the JSON
 * file service, and GetMessageStatu picks from that list. Cancel sets one message's status from
 * the JSON service and sends it with a PUT.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels;
public class MessageViewModel : BaseViewModel
{
    public List<MessageStatus> MessageStatus { get; set; }
    public List<Message> Messages { get; set; }
    /// <summary>
    /// The unfiltered result of the last GetData. DoQuery reads it, so it is null before the first
    /// load.
    /// </summary>
    public List<Message> AllMessages { get; set; }

    public Command RefreshItemsCommand { get; set; }


    public MessageViewModel()
    {
        Title = Resources.Strings.AppResources.Messages;
        Messages = new List<Message>();

        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public bool GetMessageStatus()
    {
        try
        {
            MessageStatus = JsonFileService.LoadMessageStatus(true).Where(p => p.Culture == Resources.Strings.AppResources.CultureApp).OrderBy(p => p.Name).ToList();

            OnPropertyChanged(nameof(MessageStatus));

            return true;
        }
        catch
        {
            return false;
        }
    }

    public MessageStatus GetMessageStatu()
    {
        try
        {
            // Returns null when no status has code -1, or when MessageStatus is still null and
            // Where throws.
            return MessageStatus.Where(p => p.Code == -1).OrderBy(p => p.Name).FirstOrDefault();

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

            // The arguments after the range are passed by position as nulls and fixed flags, so
            // their order must match the client method's parameters.
            var _messages = await WebApiService.Client.GetMessagesAsync(AuthenticationService.AuthenticatedUser.Company, start, end,
                                                            null, false, true, null, null, null,
                                                            null, null, null, null);
            
            AllMessages = _messages.OrderBy(p => p.DateCreated).ToList();
            
            // Both properties refer to one list until DoQuery assigns a filtered copy.
            Messages = AllMessages;

            OnPropertyChanged(nameof(Messages));

            return true;
        }
        catch
        {
            throw;
        }
    }

    public bool DoQuery(MessageStatus messageStatus)
    {
        try
        {
            // A null status, or one whose Oid is -1, means no filter. Otherwise messages are
            // matched on Code, read through every message's MessageStatusNavigation.
            if (messageStatus != null && messageStatus.Oid != -1)
            {
                Messages = AllMessages.Where(p => p.MessageStatusNavigation.Code == messageStatus.Code).ToList();
            }
            else
            {
                Messages = AllMessages;
            }

            OnPropertyChanged(nameof(Messages));

            return true;
        }
        catch
        {
            throw;
        }
    }

    public static async Task<bool> Cancel(Message message)
    {
        try
        {
            // The new status Oid comes from the JSON service lookup with argument 2. The
            // navigation is cleared so the PUT carries only this Oid.
            message.MessageStatus = JsonFileService.GetMessageStatus(2).Oid;
            message.MessageStatusNavigation = null;
            message.RecordedOn = DateTime.UtcNow;
            message.Operation = 1;

            await WebApiService.Client.PutMessageAsync(message.Oid, message);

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
            // Builds the same month-to-date range as the other list views, from day 1 at midnight
            // to today at 23:59:59.
            var begin = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
            var end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

            await GetData(begin, end);
        }
        finally
        {
            IsRefreshing = false;
        }
    }
}
