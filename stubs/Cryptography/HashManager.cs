// Stand-in for the third-party hashing library Infor.Security.Cryptography (HashManager<T>, HashAlgorithms.SHA1Hash),
// which cannot be had here. Generate computes a real SHA-1 of the UTF-8 text, Base64-encoded.
using System;
using System.Security.Cryptography;
using System.Text;
using Infor.Security.Cryptography.HashAlgorithms;

namespace Infor.Security.Cryptography
{
	/// <summary>
	/// Hashes text with the algorithm <typeparamref name="T"/>.
	/// </summary>
	public class HashManager<T> where T : SHA1Hash, new()
	{
		private readonly T _algorithm;

		/// <summary>
		/// A hash manager for <typeparamref name="T"/>.
		/// </summary>
		public HashManager()
		{
			_algorithm = new T();
		}

		/// <summary>
		/// The Base64 text of the hash of the UTF-8 bytes of <paramref name="data"/>; no salt is added.
		/// </summary>
		public string Generate(string data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			return Convert.ToBase64String(_algorithm.ComputeHash(Encoding.UTF8.GetBytes(data)));
		}
	}
}

namespace Infor.Security.Cryptography.HashAlgorithms
{
	/// <summary>
	/// The SHA-1 algorithm, named as the type argument of <see cref="Infor.Security.Cryptography.HashManager{T}"/>.
	/// </summary>
	public class SHA1Hash
	{
		internal byte[] ComputeHash(byte[] data)
		{
			return SHA1.HashData(data);
		}
	}
}
