/*
 * Moves whole files and memory streams through raw Deflate compression or Rijndael encryption,
 * copying in fixed-size chunks from a source stream to a destination and reporting success as a
 * bool instead of throwing. SaveFileToCompressed writes the format that both decompress methods
 * read. The four encryption methods build the key with StringToKeyBytes and build the same IV, so
 * any encrypted output can be read by any decrypt method given the same Pass. Errors are caught
 * inside each method, and an output file created before the error stays on disk.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace TelvoTor
{
	internal static class CompressEncrypt
	{
		internal static bool SaveFileToCompressed(string InFileName, string OutFileName)
		{
			// 256 * 1024 = 262,144 bytes per chunk; Read may return fewer bytes, so only numRead
			// bytes are passed on, and a return of 0 means end of input.
			const int blocksize = 256 * 1024;
			try
			{
				// Both files are opened with FileShare.None; if InFileName and OutFileName name
				// the same file, the second open throws and false is returned before the input is
				// truncated.
				using (FileStream instream = new FileStream(InFileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					using (FileStream outfilestream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// With leaveOpen true, disposing the deflate stream does not close the
						// file; the deflate stream must be closed before the file so its final
						// compressed block reaches disk.
						using (DeflateStream decompress = new DeflateStream(outfilestream, CompressionMode.Compress, true))
						{
							byte[] buffer = new byte[blocksize];
							while (true)
							{
								int numRead = instream.Read(buffer, 0, buffer.Length);
								if (numRead == 0) break;
								decompress.Write(buffer, 0, numRead);
							}
							decompress.Close();
							outfilestream.Close();
							instream.Close();
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any failure, such as a missing input, a locked file or a full disk, ends here
				// with false.
				return false;
			}
		}

		internal static bool ReadFileFromCompressed(string InFileName, string OutFileName)
		{
			const int blocksize = 256 * 1024;
			try
			{
				using (FileStream infilestream = new FileStream(InFileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					using (FileStream outfilestream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// The input must be raw Deflate data as SaveFileToCompressed writes it;
						// other data usually makes Read throw, which returns false.
						using (DeflateStream decompress = new DeflateStream(infilestream, CompressionMode.Decompress, true))
						{
							byte[] buffer = new byte[blocksize];
							while (true)
							{
								int bytesread = decompress.Read(buffer, 0, buffer.Length);
								if (bytesread == 0) break;
								outfilestream.Write(buffer, 0, bytesread);
							}
							decompress.Close();
							outfilestream.Close();
							infilestream.Close();
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
		internal static bool ReadFileFromCompressedMemStreamToMemStream(MemoryStream InMemStream, MemoryStream OutMemStream)
		{
			const int blocksize = 256 * 1024;
			try
			{
				// Decompression starts at InMemStream's current position, so the caller must
				// rewind it after filling it; output is appended at OutMemStream's position, which
				// is left at the end.
				using (DeflateStream decompress = new DeflateStream(InMemStream, CompressionMode.Decompress, true))
				{
					byte[] buffer = new byte[blocksize];
					while (true)
					{
						int bytesread = decompress.Read(buffer, 0, buffer.Length);
						if (bytesread == 0) break;
						OutMemStream.Write(buffer, 0, bytesread);
					}
					decompress.Close();
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		internal static bool SaveFileToEncrypted(string InFileName, string OutFileName, string Pass)
		{
			const int blocksize = 256 * 1024;
			Rijndael rijAlg = Rijndael.Create();
			int blockByteSize = rijAlg.BlockSize >> 3; // we are using 128 bit blocksize => 16 bytes
			// key= min 128 bits (16 Byte) max 256 bits(32byte) which is restricted
			// but IV has to be like that and is and mod 16 = 0 too
			byte[] key = StringToKeyBytes(Pass, blockByteSize);
			byte[] IV = new byte[blockByteSize]; // cant be longer than blockByteSize, best equal to
			// The IV is the fixed bytes 0, 1, …, 15; the mask keeps each value inside a byte.
			// Every method builds the same IV, which is what lets their outputs be exchanged.
			for (int i = 0; i < blockByteSize; i++) IV[i] = (byte)(i & 0x00FF);
			rijAlg.Key = key;
			rijAlg.IV = IV;

			try
			{
				using (FileStream instream = new FileStream(InFileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					using (FileStream outfilestream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// Closing the crypto stream writes the final padded block, so even an
						// empty input produces a 16-byte file.
						using (CryptoStream encstream = new CryptoStream(outfilestream, rijAlg.CreateEncryptor(key, IV), CryptoStreamMode.Write))
						{
							byte[] buffer = new byte[blocksize];
							while (true)
							{
								int numRead = instream.Read(buffer, 0, buffer.Length);
								if (numRead == 0) break;
								encstream.Write(buffer, 0, numRead);
							}
							encstream.Clear();
							encstream.Close();
							outfilestream.Close();
							instream.Close();
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		internal static bool ReadFileFromEncrypted(string InFileName, string OutFileName, string Pass)
		{
			const int blocksize = 256 * 1024;
			Rijndael rijAlg = Rijndael.Create();
			int blockByteSize = rijAlg.BlockSize >> 3; // we are using 128 bit blocksize => 16 bytes
			// key= min 128 bits (16 Byte) max 256 bits(32byte) which is restricted
			// but IV has to be like that and is and mod 16 = 0 too
			byte[] key = StringToKeyBytes(Pass, blockByteSize);
			byte[] IV = new byte[blockByteSize]; // cant be longer than blockByteSize, best equal to
			for (int i = 0; i < blockByteSize; i++) IV[i] = (byte)(i & 0x00FF);
			rijAlg.Key = key;
			rijAlg.IV = IV;

			try
			{
				using (FileStream instream = new FileStream(InFileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					using (FileStream outfilestream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// A wrong Pass or a cut-off file usually fails the padding check on the
						// last Read; the catch returns false, and the output may already hold part
						// of the plaintext.
						using (CryptoStream decstream = new CryptoStream(instream, rijAlg.CreateDecryptor(key, IV), CryptoStreamMode.Read))
						{
							byte[] buffer = new byte[blocksize];
							while (true)
							{
								int bytesread = decstream.Read(buffer, 0, buffer.Length);
								if (bytesread == 0) break;
								outfilestream.Write(buffer, 0, bytesread);
							}
							decstream.Clear();
							decstream.Close();
							outfilestream.Close();
							instream.Close();
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		internal static bool ReadFileFromEncryptedToMemStream(string InFileName, MemoryStream MemStream, string Pass)
		{
			const int blocksize = 256 * 1024;
			Rijndael rijAlg = Rijndael.Create();
			int blockByteSize = rijAlg.BlockSize >> 3; // we are using 128 bit blocksize => 16 bytes
			// key= min 128 bits (16 Byte) max 256 bits(32byte) which is restricted
			// but IV has to be like that and is and mod 16 = 0 too
			byte[] key = StringToKeyBytes(Pass, blockByteSize);
			byte[] IV = new byte[blockByteSize]; // cant be longer than blockByteSize, best equal to
			for (int i = 0; i < blockByteSize; i++) IV[i] = (byte)(i & 0x00FF);
			rijAlg.Key = key;
			rijAlg.IV = IV;

			try
			{
				using (FileStream instream = new FileStream(InFileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					// A 0- or 1-byte file is taken as an empty store: the method returns true and
					// leaves MemStream untouched. Real encrypted output is at least 16 bytes, so
					// it never takes this path.
					if (instream.Length < 2)
					{
						instream.Close();
						return true;
					}
					using (CryptoStream decstream = new CryptoStream(instream, rijAlg.CreateDecryptor(key, IV), CryptoStreamMode.Read))
					{
						byte[] buffer = new byte[blocksize];
						while (true)
						{
							int bytesread = decstream.Read(buffer, 0, buffer.Length);
							if (bytesread == 0) break;
							// Plaintext is appended at MemStream's current position and the stream
							// is not rewound, so the caller must seek before reading it.
							MemStream.Write(buffer, 0, bytesread);
						}
						decstream.Clear();
						decstream.Close();
						instream.Close();
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		internal static bool SaveMemStreamToEncryptedFile(MemoryStream MemStream, string OutFileName, string Pass)
		{
			// 64 * 1024 = 65,536 bytes; the chunk size affects only how data is copied, not the
			// encrypted result.
			const int blocksize = 64 * 1024;
			// Rewinding makes the whole stream get encrypted wherever earlier writes left the
			// position; afterwards the position is at the end.
			MemStream.Seek(0, SeekOrigin.Begin);
			Rijndael rijAlg = Rijndael.Create();
			int blockByteSize = rijAlg.BlockSize >> 3; // we are using 128 bit blocksize => 16 bytes
			// key= min 128 bits (16 Byte) max 256 bits(32byte) which is restricted
			// but IV has to be like that and is and mod 16 = 0 too
			byte[] key = StringToKeyBytes(Pass, blockByteSize);
			byte[] IV = new byte[blockByteSize]; // cant be longer than blockByteSize, best equal to
			for (int i = 0; i < blockByteSize; i++) IV[i] = (byte)(i & 0x00FF);
			rijAlg.Key = key;
			rijAlg.IV = IV;

			try
			{
				using (FileStream outfilestream = new FileStream(OutFileName, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					using (CryptoStream encstream = new CryptoStream(outfilestream, rijAlg.CreateEncryptor(key, IV), CryptoStreamMode.Write))
					{
						byte[] buffer = new byte[blocksize];
						while (true)
						{
							int numRead = MemStream.Read(buffer, 0, buffer.Length);
							if (numRead == 0) break;
							encstream.Write(buffer, 0, numRead);
						}
						encstream.Close();
						outfilestream.Close();
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the key by appending a fixed 22-character suffix to Pass and taking the first
		/// BlockByteSize characters, each cast to its low 8 bits. For example, Pass "ab" gives 24
		/// characters and the key is their first 16. Only those first characters count, and a null
		/// Pass concatenates to the suffix alone.
		/// </summary>
		static byte[] StringToKeyBytes(string Pass, int BlockByteSize)
		{
			Pass += "Alittleobfuscationonly";
			byte[] KeyBytes = new byte[BlockByteSize];
			// for low artificial key "Pass"
			while (true)
			{
				if (Pass.Length >= BlockByteSize) break;
				// Each pass doubles the length, for example 22 → 44, until at least BlockByteSize
				// characters exist for the copy loop.
				Pass += Pass; // concat it, because write into byte needs long string
			}
			for (int i = 0; i < BlockByteSize; i++)
				KeyBytes[i] = (byte)Pass[i];
			return KeyBytes;
		}
	}
}
