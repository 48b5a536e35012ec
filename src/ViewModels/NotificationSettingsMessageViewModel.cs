/*
 * Backs the page that shows the notification settings for one notification type, which arrives
 * through the navigation query. ApplyQueryAttributes must run first: it sets NotificationType (or
 * an empty one), builds the title and resets NotificationSetting, and GetData then asks the web
 * API for the company's settings of that type's Oid. GetMessageTypes fills MessageTypes from the
 * local JSON file, and the three lookup methods search that list, so it must have run before them.
 * Update and New stamp the record, send it to the web API and then write an audit entry.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;


namespace Dorrimex.Maui.ViewModels
{
    public class NotificationSettingsMessageViewModel : BaseViewModel, IQueryAttributable
    {
        #region Properties
        public List<MessageType> MessageTypes { get; set; }

        public NotificationSetting NotificationSetting { get; set; }
        public NotificationType NotificationType { get; set; }
        #endregion

        #region Methods
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // On a non-empty query the "NotificationType" key must exist or the indexer throws
                // KeyNotFoundException; a value of another type becomes null through "as" and is
                // replaced just below.
                NotificationType = query["NotificationType"] as NotificationType;
            }

            // Also covers an empty query on the first call, so Name and Oid below never
            // dereference null; on an empty query a type set by an earlier call is kept.
            if (NotificationType == null)
                NotificationType = new NotificationType();

            // The title joins the settings resource text and the type name with " | ".
            Title = $"{AppResources.NotificationSettings} | {NotificationType.Name}";

            // A fresh setting object is created on every call, discarding any edit from a previous
            // visit.
            NotificationSetting = new NotificationSetting();

            OnPropertyChanged(nameof(NotificationType));

        }

        public async Task<ICollection<NotificationSetting>> GetData()
        {
            try
            {
                // Reads AuthenticatedUser.Company and NotificationType.Oid, so the user must be
                // signed in and ApplyQueryAttributes must have run; any API error reaches the
                // caller.
                return await WebApiService.Client.GetNotificationSettingsAsync(
                    AuthenticationService.AuthenticatedUser.Company, 
                    NotificationType.Oid,
                    null,
                    true, 
                    true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Static, so it uses only its argument. RecordedOn and Operation are changed on the
        /// caller's object before the PUT, so they stay changed if the call fails. The audit runs
        /// only after the PUT succeeds, and the method returns true or throws, never false.
        /// </summary>
        public static async Task<bool> Update(NotificationSetting notificationSetting)
        {
            try
            {
                notificationSetting.RecordedOn = DateTime.UtcNow;
                notificationSetting.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutNotificationSettingAsync(notificationSetting.Oid, notificationSetting);
                await AuthenticationService.Audit(AppResources.NotificationSettings, (int)DBOperation.Modified, notificationSetting.Oid, $"");

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(NotificationSetting notificationSetting)
        {
            try
            {
                notificationSetting.RecordedOn = DateTime.UtcNow;
                notificationSetting.Operation = (int)ObjectState.New;
                notificationSetting.IsActive = true;
                await WebApiService.Client.PostNotificationSettingAsync(notificationSetting);
                await AuthenticationService.Audit(AppResources.NotificationSettings, (int)DBOperation.Added, notificationSetting.Oid, $"");

                return true;
            }
            catch
            {
                // On failure, Oid of the view model's own NotificationSetting property is reset to
                // Guid.Empty before rethrowing; the passed-in object keeps the values set above.
                if (NotificationSetting != null)
                    NotificationSetting.Oid = Guid.Empty;

                throw;
            }
        }
        public bool GetMessageTypes()
        {
            try
            {
                // Keeps only entries for the app culture that are neither WhatsApp nor SMS, sorted
                // by Code.
                MessageTypes = [.. JsonFileService.LoadMessageType().Where(p => p.Culture == AppResources.CultureApp && p.IsWhatsApp == false && p.IsSms == false).OrderBy(p => p.Code)];
                OnPropertyChanged(nameof(MessageTypes));
                return true;
            }
            catch
            {
                // Unlike the other methods this swallows the error and returns false, leaving
                // MessageTypes as it was before.
                return false;
            }
        }


        public MessageType GetMessageType()
        {
            try
            {
                // Returns the entry with the lowest Code, given the sort in GetMessageTypes, or
                // null when the list is empty.
                return MessageTypes.Select(p => p).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
        public MessageType GetMessageType(int? oid)
        {
            try
            {
                // Returns the first entry whose Oid equals the argument, or null when none does.
                return MessageTypes.Where(p => p.Oid == oid).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public MessageType GetMessageTypeByCode(int? code)
        {
            try
            {
                // Returns the first entry whose Code equals the argument, or null when none does.
                return MessageTypes.Where(p => p.Code.Equals(code)).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
