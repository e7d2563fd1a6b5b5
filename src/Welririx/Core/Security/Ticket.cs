// Another module's class (Welririx.Core.Security login ticket), written here for AccessUser.GetTicket.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Welririx.Core.Security
{
	/// <summary>
	/// A login ticket: provider, user name, authorization code and creation time, encrypted with the server's ticket key.
	/// </summary>
	public class Ticket
	{
		private readonly string _providerName;
		private readonly string _userName;
		private readonly string _authorizationCode;

		public Ticket(string providerName, string userName, string authorizationCode)
		{
			_providerName = providerName;
			_userName = userName;
			_authorizationCode = authorizationCode;
		}

		/// <summary>
		/// Encrypts "providerName|userName|authorizationCode|UTC ticks" with AES-256-CBC under SHA-256(ServerApplication.TicketKey).
		/// </summary>
		/// <returns>Base64 of the random IV followed by the cipher text.</returns>
		public string CreateEncryptedString()
		{
			string secret = ServerApplication.TicketKey;
			if (String.IsNullOrEmpty(secret))
			{
				throw new InvalidOperationException("No ticket key is configured (ServerApplication.TicketKey).");
			}

			string plainText = String.Join("|",
				_providerName,
				_userName,
				_authorizationCode,
				DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture));

			using (Aes aes = Aes.Create())
			{
				aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
				aes.GenerateIV();
				byte[] iv = aes.IV;
				byte[] cipherText = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), iv, PaddingMode.PKCS7);

				byte[] ticket = new byte[iv.Length + cipherText.Length];
				Buffer.BlockCopy(iv, 0, ticket, 0, iv.Length);
				Buffer.BlockCopy(cipherText, 0, ticket, iv.Length, cipherText.Length);
				return Convert.ToBase64String(ticket);
			}
		}
	}
}
