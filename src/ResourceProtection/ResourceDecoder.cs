/*
 * Turns a resource stream into plain bytes. A header byte, inverted, carries flags that select DES
 * decryption, Deflate decompression, both or neither, and decryption output feeds inflation. Both
 * stages write into shared static buffers, so Decode holds one lock for the whole call and returns
 * a copy. When no stage produces output, the bytes after the two-byte header are returned as read.
 */
using System;
using System.IO;

namespace ResourceProtection
{
	internal class ResourceDecoder
	{
		/// <summary>
		/// Guards both shared buffers; each Decode call runs entirely under it.
		/// </summary>
		private static readonly object syncRoot;
		private static readonly MemoryStream decryptBuffer;
		private static readonly MemoryStream inflateBuffer;

		public ResourceDecoder()
		{
		}
		/// <summary>
		/// Returns the text before the first comma of the display name, or the whole name when
		/// there is none.
		/// </summary>
		private static string GetAssemblyName(System.Reflection.Assembly assembly)
		{
			string fullName = assembly.FullName;
			int index = fullName.IndexOf(',');
			if (index >= 0)
			{
				fullName = fullName.Substring(0, index);
			}
			return fullName;
		}
		/// <summary>
		/// Parses the 16 hex digits after the token prefix and, on little-endian machines, returns
		/// them as 8 bytes in written order, e.g. "0102030405060708" gives 01 through 08. Returns
		/// null when the token is absent or "null", or when parsing fails.
		/// </summary>
		private static byte[] GetPublicKeyToken(System.Reflection.Assembly assembly)
		{
			try
			{
				string fullName = assembly.FullName;
				int index = fullName.IndexOf("PublicKeyToken=");
				if (index < 0)
				{
					index = fullName.IndexOf("publickeytoken=");
				}
				if (index < 0)
				{
					return null;
				}
				// Skips the 15-character prefix so index points at the first digit.
				index += 15;
				if (fullName[index] == 'n' || fullName[index] == 'N')
				{
					return null;
				}
				string tokenText = fullName.Substring(index, 16);
				long token = long.Parse(tokenText, System.Globalization.NumberStyles.HexNumber);
				byte[] tokenBytes = BitConverter.GetBytes(token);
				Array.Reverse(tokenBytes);
				return tokenBytes;
			}
			catch
			{
			}
			return null;
		}
		internal static byte[] Decode(System.IO.Stream input)
		{
			object lockObject = ResourceDecoder.syncRoot;
			byte[] result;
			lock (lockObject)
			{
				Stream stream = input;
				MemoryStream output = null;
				// On an empty stream ReadByte gives -1, which inverts to zero, so no stage runs.
				// The second header byte is read and ignored.
				ushort flags = (ushort)input.ReadByte();
				flags = (ushort)~flags;
				for (int i = 1; i < 2; i++)
				{
					input.ReadByte();
				}
				if ((flags & 2) != 0)
				{
					// The header continues with an 8-byte IV, then an 8-byte key.
					System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
					byte[] iv = new byte[8];
					input.Read(iv, 0, 8);
					des.IV = iv;
					byte[] key = new byte[8];
					input.Read(key, 0, 8);
					bool keyIsEmpty = true;
					for (int j = 0; j < key.Length; j++)
					{
						if (key[j] != 0)
						{
							keyIsEmpty = false;
							break;
						}
					}
					// An all-zero key is replaced by the executing assembly's public key token.
					if (keyIsEmpty)
					{
						key = ResourceDecoder.GetPublicKeyToken(System.Reflection.Assembly.GetExecutingAssembly());
					}
					des.Key = key;
					ResourceDecoder.decryptBuffer.Position = 0L;
					System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();
					int inputBlockSize = decryptor.InputBlockSize;
					byte[] outputBlock = new byte[decryptor.OutputBlockSize];
					byte[] inputBlock = new byte[decryptor.InputBlockSize];
					// With 24 bytes left, the loop transforms two 8-byte blocks and
					// TransformFinalBlock gets the last 8, removing padding.
					int position = (int)input.Position;
					while ((long)(position + inputBlockSize) < input.Length)
					{
						input.Read(inputBlock, 0, inputBlockSize);
						int written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
						ResourceDecoder.decryptBuffer.Write(outputBlock, 0, written);
						position += inputBlockSize;
					}
					input.Read(inputBlock, 0, (int)(input.Length - (long)position));
					byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - (long)position));
					ResourceDecoder.decryptBuffer.Write(finalBlock, 0, finalBlock.Length);
					// Inflation then reads the decrypted bytes from the start.
					stream = ResourceDecoder.decryptBuffer;
					stream.Position = 0L;
					output = ResourceDecoder.decryptBuffer;
				}
				if ((flags & 8) != 0)
				{
					try
					{
						ResourceDecoder.inflateBuffer.Position = 0L;
						System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(stream, System.IO.Compression.CompressionMode.Decompress);
						// Stops on the first read shorter than 1000 bytes.
						int bufferSize = 1000;
						byte[] buffer = new byte[bufferSize];
						int read;
						do
						{
							read = deflateStream.Read(buffer, 0, bufferSize);
							if (read > 0)
							{
								ResourceDecoder.inflateBuffer.Write(buffer, 0, read);
							}
						}
						while (read >= bufferSize);
						output = ResourceDecoder.inflateBuffer;
					}
					catch (Exception)
					{
					}
				}
				// If inflation threw, output is still the decrypted buffer, or null when no
				// decryption ran.
				if (output != null)
				{
					// ToArray copies, so later calls reusing the buffer leave the result
					// unchanged.
					result = output.ToArray();
				}
				else
				{
					byte[] remaining = new byte[input.Length - input.Position];
					input.Read(remaining, 0, remaining.Length);
					result = remaining;
				}
			}
			return result;
		}
		static ResourceDecoder()
		{
			ResourceDecoder.decryptBuffer = new MemoryStream(0);
			ResourceDecoder.inflateBuffer = new MemoryStream(0);
			ResourceDecoder.syncRoot = new object();
		}
	}
}
