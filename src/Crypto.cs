/*
 * Turns text into Base64 ciphertext and back, using a key and IV derived only from the password
 * and a fixed salt. Encrypt and Decrypt each rebuild the algorithm through GetAlgorithm, and both
 * run their bytes through InMemoryCrypt. As a result, the same text and password always give the
 * same ciphertext.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace nordaren
{
	public static class Crypto
	{
		/// <summary>
		/// Fixed salt shared by every call; changing it makes all earlier ciphertext undecryptable.
		/// </summary>
		private static readonly byte[] salt = Encoding.ASCII.GetBytes("O6A4hbFj9pd4g45ghoi5f6td3");

		public static string Encrypt(string textToEncrypt, string encryptionPassword)
		{
			var algorithm = GetAlgorithm(encryptionPassword);
			byte[] encrypted;
			using (var encryptor = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV))
			{
				// UTF-8 text is padded to whole 16-byte blocks, so 5 bytes give 16 ciphertext
				// bytes and 24 Base64 characters.
				var encryptedBytes = Encoding.UTF8.GetBytes(textToEncrypt);
				encrypted = InMemoryCrypt(encryptedBytes, encryptor);
			}
            return Convert.ToBase64String(encrypted);
		}

		public static string Decrypt(string encryptedText, string encryptionPassword)
		{
			var algorithm = GetAlgorithm(encryptionPassword);
			byte[] result;
			using (var decryptor = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV))
			{
				// Bad Base64 throws FormatException here; a wrong password may throw while the
				// final block is unpadded.
				var bytesToBeDecrypted = Convert.FromBase64String(encryptedText);
                result = InMemoryCrypt(bytesToBeDecrypted, decryptor);
			}
            return Encoding.UTF8.GetString(result);
		}

		private static byte[] InMemoryCrypt(byte[] data, ICryptoTransform transform)
		{
			MemoryStream memory = new MemoryStream();
			// Disposing the CryptoStream writes the final padded block, so the array must be read
			// only after this block ends.
			using (Stream stream = new CryptoStream(memory, transform, CryptoStreamMode.Write))
			{
				stream.Write(data, 0, data.Length);
			}
			return memory.ToArray();
		}

		private static RijndaelManaged GetAlgorithm(string encryptionPassword)
		{

			var key = new Rfc2898DeriveBytes(encryptionPassword, salt);
			var algorithm = new RijndaelManaged();
			// With RijndaelManaged defaults this is 32 key bytes and 16 IV bytes.
			int bytesForKey = algorithm.KeySize / 8;
			int bytesForIV = algorithm.BlockSize / 8;
			// Key and IV come from consecutive reads of one derivation stream, so this order must
			// stay key first, then IV.
			algorithm.Key = key.GetBytes(bytesForKey);
			algorithm.IV = key.GetBytes(bytesForIV);
			return algorithm;
		}
	}
}
