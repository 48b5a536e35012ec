/*
 * Sends notifications for the authenticated user's company and records each attempt. Send asks
 * GetNotification for the company's setting of a type. That setting comes from the web API and is
 * cached in a static collection; when none exists, one is built from localized default texts. Send
 * then fills the setting's body or SMS text through SetTemplates, which swaps placeholder tokens
 * for record values. Notification posts the text, and Message posts a record of the outcome. Every
 * method expects AuthenticationService.AuthenticatedUser to be set, and turns any exception into
 * false, null or an empty string instead of throwing.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui;

/// <summary>
/// All members are static, and the settings cache is the only state, shared by every caller for the
/// life of the process.
/// </summary>
public static class NotificationService
{
	/// <summary>
	/// Filled by GetNotification one type at a time and then kept for the rest of the process; a
	/// type already held is not fetched again.
	/// </summary>
	private static ICollection<NotificationSetting> NotificationSettings { get; set; }

	/// <summary>
	/// Maps a type code to localized SMS text. Birthday and CustomerBirthday share one text. A null
	/// code, or any type not listed (password reset, welcome and receipt among them), gives an
	/// empty string.
	/// </summary>
	public static string GetDefaultSms(int? notificationType)
	{
		return notificationType switch
		{
			(int)NotificationTypeEnum.Reminder => AppResources.ReminderSms,
			(int)NotificationTypeEnum.Reschedule => AppResources.RescheduleSms,
			(int)NotificationTypeEnum.Confirmation => AppResources.ConfirmationSms,
			(int)NotificationTypeEnum.Cancelation => AppResources.CancellationSms,
			(int)NotificationTypeEnum.ThankYou => AppResources.ThankYouSms,
			(int)NotificationTypeEnum.Birthday or (int)NotificationTypeEnum.CustomerBirthday => AppResources.BirthdaySms,
			_ => string.Empty,
		};
	}

	/// <summary>
	/// Covers more types than the SMS map, because password reset, welcome and receipt also have
	/// default bodies. Unlisted or null codes give an empty string.
	/// </summary>
	public static string GetDefaultBody(int? notificationType)
	{
		return notificationType switch
		{
			(int)NotificationTypeEnum.Reminder => AppResources.ReminderBody,
			(int)NotificationTypeEnum.Reschedule => AppResources.RescheduleBody,
			(int)NotificationTypeEnum.Confirmation => AppResources.ConfirmationBody,
			(int)NotificationTypeEnum.Cancelation => AppResources.CancellationBody,
			(int)NotificationTypeEnum.ThankYou => AppResources.ThankYouBody,
			(int)NotificationTypeEnum.Birthday or (int)NotificationTypeEnum.CustomerBirthday => AppResources.BirthdayBody,
			(int)NotificationTypeEnum.PasswordReset => AppResources.PasswordBody,
			(int)NotificationTypeEnum.Welcome => AppResources.WelcomeBody,
			(int)NotificationTypeEnum.Receipt => AppResources.ReceiptBody,
			_ => string.Empty,
		};
	}

	/// <summary>
	/// Password reset and welcome use the general Password and Welcome strings rather than
	/// dedicated subject strings.
	/// </summary>
	public static string GetDefaultSubject(int? notificationType)
	{
		return notificationType switch
		{
			(int)NotificationTypeEnum.Reminder => AppResources.ReminderSubject,
			(int)NotificationTypeEnum.Reschedule => AppResources.RescheduleSubject,
			(int)NotificationTypeEnum.Confirmation => AppResources.ConfirmationSubject,
			(int)NotificationTypeEnum.Cancelation => AppResources.CancellationSubject,
			(int)NotificationTypeEnum.ThankYou => AppResources.ThankYouSubject,
			(int)NotificationTypeEnum.Birthday or (int)NotificationTypeEnum.CustomerBirthday => AppResources.BirthdaySubject,
			(int)NotificationTypeEnum.PasswordReset => AppResources.Password,
			(int)NotificationTypeEnum.Welcome => AppResources.Welcome,
			(int)NotificationTypeEnum.Receipt => AppResources.ReceiptSubject,
			_ => string.Empty,
		};
	}

	/// <summary>
	/// Converts an interval to minutes. The unit flags are tested in the order minute, hour, day,
	/// month, year, and the first one set decides. For example, 3 days gives 3 * 24 * 60 = 4320,
	/// and 2 hours gives 120.
	/// </summary>
	public static int? ConvertReminder(Interval reminder)
	{
		try
		{
			if (reminder.IsMinute)
			{
				return reminder.Value;
			}
			if (reminder.IsHour)
			{
				return reminder.Value * 60;
			}
			if (reminder.IsDay)
			{
				return reminder.Value * 24 * 60;
			}
			if (reminder.IsMonth)
			{
				// A value of 2 here gives 2 * 43829 = 87658.
				return reminder.Value * 43829;
			}
			if (reminder.IsYear)
			{
				return reminder.Value * 525949;
			}
			// An interval with no unit flag set gives 0, the same result as an exception thrown
			// while reading it.
			return 0;
		}
		catch
		{
			return 0;
		}
	}

	/// <summary>
	/// Returns the first cached setting whose NotificationTypeNavigation.Code equals the type.
	/// Failing that, it builds a default from GetDefaultBody, GetDefaultSms and GetDefaultSubject,
	/// which is never added to the cache.
	/// </summary>
	public static async Task<NotificationSetting> GetNotification(NotificationTypeEnum notificationType)
	{
		try
		{
			// The fetch is filtered by the type of the call that triggers it, so a type not yet
			// held is fetched and added to the cache.
			if (NotificationSettings == null || !NotificationSettings.Any((NotificationSetting p) => p.NotificationTypeNavigation.Code == (int)notificationType))
			{
				// The call is scoped to the authenticated user's company and to this one type
				// code.
				ICollection<NotificationSetting> fetched = await WebApiService.Client.GetNotificationSettingsAsync(AuthenticationService.AuthenticatedUser.Company, null, (int)notificationType, false, true);
				if (fetched != null)
				{
					// Fetched settings are appended, so types cached earlier stay. A null result
					// leaves the cache as it was. An empty result still makes the cache non-null,
					// so the default below is returned, and every later call for that type fetches
					// again, since nothing in the cache matches.
					NotificationSettings = (NotificationSettings ?? new List<NotificationSetting>()).Concat(fetched).ToList();
				}
			}
			// The cache is still null only when the first fetch returned null. In that case the
			// method gives null, and Send sends nothing.
			if (NotificationSettings != null)
			{
				IEnumerable<NotificationSetting> filteredNotification = NotificationSettings.Where((NotificationSetting p) => p.NotificationTypeNavigation.Code == (int)notificationType);
				if (filteredNotification != null && filteredNotification.Count() > 0)
				{
					// If the cache holds several settings for the type, the earliest one added
					// wins.
					return filteredNotification.FirstOrDefault();
				}
				// Defaults are disabled, so Send neither delivers nor logs them. Receipt is the
				// one exception below, sent by e-mail as the receipt is e-mail only.
				NotificationSetting defaultNotification = new NotificationSetting
				{
					Body = GetDefaultBody((int)notificationType),
					Sms = GetDefaultSms((int)notificationType),
					Subject = GetDefaultSubject((int)notificationType),
					Company = AuthenticationService.AuthenticatedUser.Company,
					MessageType = JsonFileService.GetMessageType(2).Oid,
					IsActive = true,
					IsEnabled = false
				};
				if (notificationType == NotificationTypeEnum.Receipt)
				{
					// The receipt default switches to enabled and overrides the message type set
					// above with the e-mail type.
					defaultNotification.IsEnabled = true;
					defaultNotification.MessageType = JsonFileService.GetMessageType((int)MessageTypeEnum.Email).Oid;
				}
				return defaultNotification;
			}
			return null;
		}
		catch
		{
			// Any exception, such as a cached setting with no NotificationTypeNavigation or no
			// authenticated user, gives null.
			return null;
		}
	}

	/// <summary>
	/// Replaces placeholder tokens in text with values from the given records, using case-sensitive
	/// String.Replace. A null record, or an empty field, removes its tokens. For example, "Hi
	/// Customer_Name" becomes "Hi Ann" for a customer named Ann, and "Hi " for a null customer.
	/// Null or empty text gives an empty string.
	/// </summary>
	public static string SetTemplates(string text, NorroLor.Customer customer, NorroLor.Staff staff, NorroLor.Location location, NorroLor.Service service, NorroLor.Appointment appointment, NorroLor.Company company, AuthenticationResponseDTO authentication, NorroLor.Pet pet, NorroLor.Vehicle vehicle, NorroLor.Tenant tenant, NorroLor.Unit unit, NorroLor.OwnerProperty ownerProperty)
	{
		try
		{
			if (!string.IsNullOrEmpty(text))
			{
				if (customer != null)
				{
					if (!string.IsNullOrEmpty(customer.Name))
					{
						text = text.Replace("Customer_Name", customer.Name);
					}
					else
					{
						text = text.Replace("Customer_Name", "");
					}
					if (customer.Birthday.HasValue)
					{
						// In this custom format, "/" is replaced by the current culture's date
						// separator.
						text = text.Replace("Customer_Birthday", customer.Birthday.Value.ToString("dd/MM/yyyy"));
					}
					else
					{
						text = text.Replace("Customer_Birthday", "");
					}
					if (!string.IsNullOrEmpty(customer.Email))
					{
						text = text.Replace("Customer_Email", customer.Email);
					}
					else
					{
						text = text.Replace("Customer_Email", "");
					}
					if (!string.IsNullOrEmpty(customer.Phone))
					{
						text = text.Replace("Customer_Phone", customer.Phone);
					}
					else
					{
						text = text.Replace("Customer_Phone", "");
					}
					if (!string.IsNullOrEmpty(customer.Mobile))
					{
						text = text.Replace("Customer_Mobile", customer.Mobile);
					}
					else
					{
						text = text.Replace("Customer_Mobile", "");
					}
				}
				else
				{
					text = text.Replace("Customer_Name", "")
					.Replace("Customer_Birthday", "")
					.Replace("Customer_Email", "")
					.Replace("Customer_Phone", "")
					.Replace("Customer_Mobile", "");
				}
				if (location != null)
				{
					if (!string.IsNullOrEmpty(location.Name))
					{
						text = text.Replace("Location_Name", location.Name);
					}
					else
					{
						text = text.Replace("Location_Name", "");
					}
					if (!string.IsNullOrEmpty(location.Email))
					{
						text = text.Replace("Location_Email", location.Email);
					}
					else
					{
						text = text.Replace("Location_Email", "");
					}
					if (!string.IsNullOrEmpty(location.Phone))
					{
						text = text.Replace("Location_Phone", location.Phone);
					}
					else
					{
						text = text.Replace("Location_Phone", "");
					}
					if (!string.IsNullOrEmpty(location.Address))
					{
						text = text.Replace("Location_Address", location.Address);
					}
					else
					{
						text = text.Replace("Location_Address", "");
					}
				}
				else
				{
					text = text.Replace("Location_Name", "")
					.Replace("Location_Email", "")
					.Replace("Location_Phone", "")
					.Replace("Location_Address", "");
				}
				// Company_Name falls back to the authentication's CompanyName when the company
				// record has no name. Company_Email comes only from the company record, so it is
				// removed when only an authentication is given.
				if (company != null || authentication != null)
				{
					if (!string.IsNullOrEmpty(company?.Name))
					{
						text = text.Replace("Company_Name", company.Name);
					}
					else if (!string.IsNullOrEmpty(authentication?.CompanyName))
					{
						text = text.Replace("Company_Name", authentication.CompanyName);
					}
					else
					{
						text = text.Replace("Company_Name", "");
					}
					if (!string.IsNullOrEmpty(company?.Email))
					{
						text = text.Replace("Company_Email", company.Email);
					}
					else
					{
						text = text.Replace("Company_Email", "");
					}
				}
				else
				{
					text = text.Replace("Company_Name", "")
					.Replace("Company_Email", "");
				}
				if (staff != null)
				{
					if (!string.IsNullOrEmpty(staff.Name))
					{
						text = text.Replace("Staff_Name", staff.Name);
					}
					else
					{
						text = text.Replace("Staff_Name", "");
					}
					if (!string.IsNullOrEmpty(staff.Email))
					{
						text = text.Replace("Staff_Email", staff.Email);
					}
					else
					{
						text = text.Replace("Staff_Email", "");
					}
					if (!string.IsNullOrEmpty(staff.Mobile))
					{
						text = text.Replace("Staff_Mobile", staff.Mobile);
					}
					else
					{
						text = text.Replace("Staff_Mobile", "");
					}
				}
				else
				{
					text = text.Replace("Staff_Name", "")
					.Replace("Staff_Email", "")
					.Replace("Staff_Mobile", "");
				}
				if (service != null)
				{
					if (!string.IsNullOrEmpty(service.Name))
					{
						text = text.Replace("Service_Name", service.Name);
					}
					else
					{
						text = text.Replace("Service_Name", "");
					}
				}
				else
				{
					text = text.Replace("Service_Name", "");
				}
				if (pet != null)
				{
					if (!string.IsNullOrEmpty(pet.Name))
					{
						text = text.Replace("Pet_Name", pet.Name);
					}
					else
					{
						text = text.Replace("Pet_Name", "");
					}
					if (!string.IsNullOrEmpty(pet.Breed))
					{
						text = text.Replace("Pet_Breed", pet.Breed);
					}
					else
					{
						text = text.Replace("Pet_Breed", "");
					}
				}
				else
				{
					text = text.Replace("Pet_Name", "")
					.Replace("Pet_Breed", "");
				}
				if (vehicle != null)
				{
					if (!string.IsNullOrEmpty(vehicle.LicensePlate))
					{
						text = text.Replace("Vehicle_LicensePlate", vehicle.LicensePlate);
					}
					else
					{
						text = text.Replace("Vehicle_LicensePlate", "");
					}
					if (!string.IsNullOrEmpty(vehicle.Model))
					{
						text = text.Replace("Vehicle_Model", vehicle.Model);
					}
					else
					{
						text = text.Replace("Vehicle_Model", "");
					}
				}
				else
				{
					text = text.Replace("Vehicle_LicensePlate", "")
					.Replace("Vehicle_Model", "");
				}
				if (appointment != null)
				{
					// Booking_Date_Time must be replaced before Booking_Date. Booking_Date is a
					// prefix of it, so the reverse order would leave the date followed by "_Time".
					// The full value uses the current culture's default format.
					text = text.Replace("Booking_Date_Time", appointment.Start.LocalDateTime.ToString());
					text = text.Replace("Booking_Date", appointment.Start.LocalDateTime.ToString("d"));
					// Hours and minutes are not zero-padded, so 9:05 becomes "9 : 5".
					text = text.Replace("Booking_Time", $"{appointment.Start.LocalDateTime.TimeOfDay.Hours} : {appointment.Start.LocalDateTime.TimeOfDay.Minutes}");
				}
				else
				{
					text = text.Replace("Booking_Date_Time", "")
					.Replace("Booking_Date", "")
					.Replace("Booking_Time", "");
				}
				if (tenant != null)
				{
					if (!string.IsNullOrEmpty(tenant.Name))
					{
						text = text.Replace("Tenant_Name", tenant.Name);
					}
					else
					{
						text = text.Replace("Tenant_Name", "");
					}
					if (!string.IsNullOrEmpty(tenant.Email))
					{
						text = text.Replace("Tenant_Email", tenant.Email);
					}
					else
					{
						text = text.Replace("Tenant_Email", "");
					}
					if (!string.IsNullOrEmpty(tenant.Phone))
					{
						text = text.Replace("Tenant_Phone", tenant.Phone);
					}
					else
					{
						text = text.Replace("Tenant_Phone", "");
					}
					if (!string.IsNullOrEmpty(tenant.Mobile))
					{
						text = text.Replace("Tenant_Mobile", tenant.Mobile);
					}
					else
					{
						text = text.Replace("Tenant_Mobile", "");
					}
				}
				else
				{
					text = text.Replace("Tenant_Name", "")
					.Replace("Tenant_Email", "")
					.Replace("Tenant_Phone", "")
					.Replace("Tenant_Mobile", "");
				}
				if (unit != null)
				{
					if (!string.IsNullOrEmpty(unit.Name))
					{
						text = text.Replace("Unit_Name", unit.Name);
					}
					else
					{
						text = text.Replace("Unit_Name", "");
					}
				}
				else
				{
					text = text.Replace("Unit_Name", "");
				}
				if (ownerProperty != null)
				{
					if (!string.IsNullOrEmpty(ownerProperty.Name))
					{
						text = text.Replace("Property_Name", ownerProperty.Name);
					}
					else
					{
						text = text.Replace("Property_Name", "");
					}
				}
				else
				{
					text = text.Replace("Property_Name", "");
				}
				// CurrentDate is filled last, with today's local date in the same day/month/year
				// pattern as the birthday.
				text = text.Replace("CurrentDate", DateTimeOffset.Now.ToString("dd/MM/yyyy"));
				return text;
			}
			return string.Empty;
		}
		catch
		{
			// Any exception during replacement gives an empty string rather than partly filled
			// text.
			return string.Empty;
		}
	}

	/// <summary>
	/// Delivers one notification type by e-mail, by SMS or both, depending on the setting's message
	/// type, and records each attempt through Message.
	/// </summary>
	public static async Task<bool> Send(NotificationTypeEnum notificationType, string destination, NorroLor.Appointment appointment, NorroLor.Customer customer, NorroLor.Staff staff, NorroLor.Service service, NorroLor.Location location, byte[] file, string note, bool schedule)
	{
		try
		{
			NotificationSetting notification = await GetNotification(notificationType);
			// A missing or disabled setting returns false, with nothing sent or recorded. Defaults
			// from GetNotification fall here unless the type is Receipt.
			if (notification != null && notification.IsEnabled)
			{
				MessageType messageType;
				if (notification.MessageTypeNavigation != null)
				{
					messageType = notification.MessageTypeNavigation;
				}
				else
				{
					// Defaults carry only a message type Oid and no navigation object, so the type
					// is resolved from JsonFileService.
					messageType = JsonFileService.GetMessageTypeByOid(notification.MessageType);
				}
				if (messageType.IsEmail && notification.IsEnabled)
				{
					// An explicit destination takes priority over the customer's e-mail. If
					// neither is present, nothing is sent or recorded for e-mail.
					string destination2 = string.Empty;
					if (!string.IsNullOrEmpty(destination))
					{
						destination2 = destination;
					}
					else if (!string.IsNullOrEmpty(customer?.Email))
					{
						destination2 = customer.Email;
					}
					if (!string.IsNullOrEmpty(destination2))
					{
						// Company is passed as null, so Company_Name comes from the authenticated
						// user. Pet, vehicle, tenant, unit and property tokens are removed.
						// Newlines become HTML breaks.
						string body = SetTemplates(notification.Body, customer, staff, location, service, appointment, null, AuthenticationService.AuthenticatedUser, null, null, null, null, null).Replace("\n", "<br>");
						// The subject gets only the line-break conversion and no token
						// replacement.
						string subject = notification.Subject.Replace("\n", "<br>");
						MessageStatusEnum messageStatus;
						// When scheduling, nothing is posted now, and only a record with Schedule
						// status is made.
						if (!schedule)
						{
							NotificationEnum notificationEnum = NotificationEnum.Comms;
							if (notificationType == NotificationTypeEnum.Receipt)
							{
								// Receipts go out on the Reader channel, and every other type goes
								// on Comms.
								notificationEnum = NotificationEnum.Reader;
							}
							if (await Notification(notificationEnum, destination2, 0, subject, body, note, file))
							{
								messageStatus = MessageStatusEnum.Send;
							}
							else
							{
								messageStatus = MessageStatusEnum.Error;
							}
						}
						else
						{
							messageStatus = MessageStatusEnum.Schedule;
						}
						// A record is posted whether sending succeeded or not, and its status
						// carries the outcome.
						await Message(JsonFileService.GetNotificationType((int)notificationType), messageStatus, MessageTypeEnum.Email, appointment, customer, staff, null);
					}
				}
				// This check is separate from the e-mail one, so a message type flagged as both
				// sends on both channels.
				if (messageType.IsSms)
				{
					int? num = AuthenticationService.AuthenticatedUser.Sms;
					int? num2 = 0;
					// The user's SMS count must be above zero and the customer must have a mobile
					// number. For example, a null count reads as 0 and skips SMS, while a count of
					// 5 passes.
					if (num.GetValueOrDefault() > num2.GetValueOrDefault() && num.HasValue && !string.IsNullOrEmpty(customer.Mobile))
					{
						string body2 = SetTemplates(notification.Sms, customer, staff, location, service, appointment, null, AuthenticationService.AuthenticatedUser, null, null, null, null, null);
						MessageStatusEnum messageStatus;
						if (!schedule)
						{
							// The SMS text goes in the detail field, with empty secondary details
							// and no file.
							if (await Notification(NotificationEnum.Comms, customer.Mobile, 0, body2.Replace("\n", "<br>"), string.Empty, string.Empty, null))
							{
								messageStatus = MessageStatusEnum.Send;
							}
							else
							{
								messageStatus = MessageStatusEnum.Error;
							}
						}
						else
						{
							messageStatus = MessageStatusEnum.Schedule;
						}
						await Message(JsonFileService.GetNotificationType((int)notificationType), messageStatus, MessageTypeEnum.Sms, appointment, customer, staff, null);
					}
				}
				// Returns true once the setting is enabled, even if no channel applied or a post
				// failed. Failures show only in the recorded status.
				return true;
			}
			return false;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Posts one notification for the authenticated user's company. A null code is sent as 0. The
	/// result is true when the post completes without an exception and false otherwise.
	/// </summary>
	public static async Task<bool> Notification(NotificationEnum notificationEnum, string destination, int? code, string detail, string detail1, string detail2, byte[] file)
	{
		try
		{
			await WebApiService.Client.PostNotificationAsync(new NotificationDTO
			{
				App = 1,
				CompanyName = AuthenticationService.AuthenticatedUser?.CompanyName,
				CompanyOid = AuthenticationService.AuthenticatedUser?.Company,
				Destination = destination,
				Code = code.GetValueOrDefault(),
				Detail = detail,
				Detail1 = detail1,
				Detail2 = detail2,
				File = file,
				Type = (int)notificationEnum
			});
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Posts a record of a notification attempt under a new Guid. The created and sent times use
	/// local time, while RecordedOn uses UTC. The status and type are resolved to Oids through
	/// JsonFileService by their enum values.
	/// </summary>
	public static async Task<bool> Message(NotificationType notificationType, MessageStatusEnum messageStatus, MessageTypeEnum messageType, NorroLor.Appointment appointment, NorroLor.Customer customer, NorroLor.Staff staff, NorroLor.Tenant tenant)
	{
		try
		{
			await WebApiService.Client.PostMessageAsync(new NorroLor.Message
			{
				Oid = Guid.NewGuid(),
				DateCreated = DateTimeOffset.Now.DateTime,
				Sent = DateTimeOffset.Now.DateTime,
				Appointment = appointment?.Oid,
				MessageStatus = JsonFileService.GetMessageStatus((int)messageStatus).Oid,
				MessageType = JsonFileService.GetMessageType((int)messageType).Oid,
				NotificationType = notificationType.Oid,
				Company = AuthenticationService.AuthenticatedUser.Company,
				Customer = customer?.Oid,
				Staff = staff?.Oid,
				Tenant = tenant?.Oid,
				IsActive = true,
				Note = string.Empty,
				Operation = 0,
				RecordedOn = DateTime.UtcNow
			});
			return true;
		}
		catch
		{
			// Any failure, including a status or type lookup that throws, gives false and is not
			// reported further.
			return false;
		}
	}
}
