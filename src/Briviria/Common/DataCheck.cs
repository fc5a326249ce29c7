/*
 * Validates and extracts byte frames that start with a fixed six-byte header, carry a data length
 * at index 7, and end with an additive checksum byte followed by bytes 13 and 10. CheckRemoveHead
 * finds the header with FindIndex, reads the length, copies the frame out and validates it with
 * CheckFrame(bytes, head), which uses CheckSum. The byte helpers split an int into its lower three
 * bytes.
 */
using System;
namespace Briviria.Common
{
	public class DataCheck
	{
		public static byte HIHIBYTE(int i)
		{
			// Masks bits 16 to 23, so 0x123456 gives 0x12.
			return (byte)((i & 16711680) >> 16);
		}

		public static byte HIBYTE(int i)
		{
			return (byte)((i & 65280) >> 8);
		}

		public static byte LOBYTE(int i)
		{
			return (byte)(i & 255);
		}

		/// <summary>
		/// Sums start through end inclusive and keeps only the low 8 bits, so 200 plus 100 gives
		/// 44.
		/// </summary>
		public static byte CheckSum(byte[] bytes, int start, int end)
		{
			int sum = 0;
			for (int i = start; i <= end; i++)
			{
				sum += bytes[i];
			}
			return (byte)(sum & 255);
		}

		public static byte CheckSum(byte[] bytes, int start)
		{
			int sum = 0;
			for (int i = start; i < bytes.Length; i++)
			{
				sum += bytes[i];
			}
			return (byte)(sum & 255);
		}

		/// <summary>
		/// The caller supplies the last index; the checksum byte at end-2 must match the sum of
		/// start through end-3.
		/// </summary>
		public static bool CheckFrame(byte[] bytes, int start, int end)
		{
			bool result;
			try
			{
				if (bytes.Length <= end)
				{
					result = false;
				}
				else if (bytes[0] == 90 && bytes[1] == 90 && bytes[2] == 0 && bytes[3] == 0 && bytes[4] == 90 && bytes[5] == 0 && bytes[end - 1] == 13 && bytes[end] == 10 && bytes[end - 2] == CheckSum(bytes, start, end - 3))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// A frame spans 11 plus the length byte; with length 3 the checksum at 11 covers head
		/// through 10, and bytes 12 and 13 must be 13 and 10.
		/// </summary>
		public static bool CheckFrame(byte[] bytes, int head)
		{
			bool result;
			try
			{
				if (bytes.Length < 10)
				{
					result = false;
				}
				else
				{
					int dataLength = bytes[7];
					if (bytes[0] != 90 || bytes[1] != 90 || bytes[2] != 0 || bytes[3] != 0 || bytes[4] != 90 || bytes[5] != 0)
					{
						result = false;
					}
					else if (11 + dataLength > bytes.Length)
					{
						result = false;
					}
					else if (bytes[9 + dataLength] == 13 && bytes[10 + dataLength] == 10 && bytes[8 + dataLength] == CheckSum(bytes, head, 7 + dataLength))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public static bool CheckFrame(byte[] bytes)
		{
			bool result;
			try
			{
				// At least seven bytes are required, though only the first six are compared.
				if (bytes.Length < 7)
				{
					result = false;
				}
				else if (bytes[0] == 90 && bytes[1] == 90 && bytes[2] == 0 && bytes[3] == 0 && bytes[4] == 90 && bytes[5] == 0)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public static byte[] CheckRemoveHead(byte[] inarray)
		{
			byte[] header = new byte[]
			{
				90,
				90,
				0,
				0,
				90,
				0
			};
			int headIndex = FindIndex(inarray, header);
			if (headIndex < 0)
			{
				return null;
			}
			// Makes sure the length byte at headIndex+7 exists before it is read.
			if (headIndex + 7 >= inarray.Length)
			{
				return null;
			}
			int frameLength = inarray[headIndex + 7] + 11;
			byte[] frame = new byte[frameLength];
			// Returns null when the buffer holds only part of the frame.
			if (inarray.Length < frameLength + headIndex)
			{
				return null;
			}
			Array.Copy(inarray, headIndex, frame, 0, frame.Length);
			if (CheckFrame(frame, 0))
			{
				return frame;
			}
			return null;
		}

		/// <summary>
		/// Returns the first offset where destArry occurs in srcArray, or -1.
		/// </summary>
		private static int FindIndex(byte[] srcArray, byte[] destArry)
		{
			for (int i = 0; i < srcArray.Length; i++)
			{
				if (i + destArry.Length > srcArray.Length)
				{
					break;
				}
				int j;
				for (j = 0; j < destArry.Length; j++)
				{
					if (srcArray[i + j] != destArry[j])
					{
						break;
					}
				}
				if (j == destArry.Length)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
