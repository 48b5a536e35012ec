/*
 * Small static helpers for the signed-in user. They produce a six-digit random code and derive a
 * member limit from the subscription. They read and write the stored email and password through
 * device preferences and secure storage. They also do Base64 encoding and take a SHA-256 hash of
 * an input joined with a key. Most of them catch exceptions and return an empty string, false or a
 * fallback count instead of throwing.
 */
using System.Security.Cryptography;
using System.Text;

namespace Dorrimex.Maui.Helpers
{
	public static class UserHelper
	{
		public static string GeneratePassword()
		{
			try
			{
				string code = string.Empty;
				// The loop runs for i from 1 to 6 and appends one random digit from 0 to 9 on each
				// pass, giving a result such as "048213". Leading zeros are kept.
				for (int i = 1; i < 7; i++)
					code += RandomNumberGenerator.GetInt32(0, 10).ToString();
				return code;
			}
			catch
			{
				return string.Empty;
			}
		}

		public static async Task<int> GetMembers()
		{
			try
			{
				int subscriptionId = AuthenticationService.AuthenticatedUser.Subscription;
				// Known subscription ids map to fixed member limits, and any other id is looked up
				// through the web API. Any failure, including having no signed-in user, yields 10.
				switch (subscriptionId)
				{
					case 1:
					case 2:
					case 7:
						return 10;
					case 3:
					case 4:
						return 15;
					case 5:
					case 6:
						return 20;
					default:
						var subscription = await WebApiService.Client.GetSubscriptionAsync(AuthenticationService.AuthenticatedUser.Subscription);
						return subscription.Members;
				}
			}
			catch
			{
				return 10;
			}
		}

		public static string GetEmail()
		{
			try
			{
				return Preferences.Get("email", string.Empty);
			}
			catch
			{
				return string.Empty;
			}
		}

		public static bool SetEmail(string email)
		{
			try
			{
				Preferences.Set("email", email);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static string GetPassword()
		{
			try
			{
				// The stored password hash signs in on its own, so it is kept in secure storage.
				return SecureStorage.Default.GetAsync("password").GetAwaiter().GetResult() ?? string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		public static bool SetPassword(string email)
		{
			try
			{
				SecureStorage.Default.SetAsync("password", email).GetAwaiter().GetResult();
				// Clears any value left under the same key in plain preferences, so the value is
				// kept only in secure storage.
				Preferences.Remove("password");
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static string Base64Encode(string plainText)
		{
			var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
			return Convert.ToBase64String(plainTextBytes);
		}

		public static string GenerateHash(string input, string key)
		{
			using SHA256 sha256 = SHA256.Create();
			// The key is appended to the input before hashing. The 32-byte digest becomes 44
			// Base64 characters.
			byte[] crypto = sha256.ComputeHash(Encoding.UTF8.GetBytes(input + key));
			sha256.Clear();
			return Convert.ToBase64String(crypto);
		}
	}
}
