using System;
namespace Briviria.Common
{
	public class DataCheck
	{
		public static byte HIHIBYTE(int i)
		{
			byte value = (byte)((i & 16711680) >> 16);
			return value;
		}

		public static byte HIBYTE(int i)
		{
			byte value = (byte)((i & 65280) >> 8);
			return value;
		}

		public static byte LOBYTE(int i)
		{
			byte value = (byte)(i & 255);
			return value;
		}

		public static byte CheckSum(byte[] bytes, int start, int end)
		{
			int num = 0;
			for (int i = start; i <= end; i++)
			{
				num += (int)bytes[i];
			}
			// Only the low 8 bits of the sum are kept; for example, 200 + 100 = 300 gives 44.
			return (byte)(num & 255);
		}

		public static byte CheckSum(byte[] bytes, int start)
		{
			int num = 0;
			for (int i = start; i < bytes.Length; i++)
			{
				num += (int)bytes[i];
			}
			return (byte)(num & 255);
		}

		public static bool CheckFrame(byte[] bytes, int start, int end)
		{
			bool result;
			try
			{
				if (bytes.Length <= end)
				{
					result = false;
				}
				else if (bytes[0] == 90 && bytes[1] == 90 && bytes[2] == 0 && bytes[3] == 0 && bytes[4] == 90 && bytes[5] == 0 && bytes[end - 1] == 13 && bytes[end] == 10 && bytes[end - 2] == DataCheck.CheckSum(bytes, start, end - 3))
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
					int num = (int)bytes[7];
					if (bytes[0] != 90 || bytes[1] != 90 || bytes[2] != 0 || bytes[3] != 0 || bytes[4] != 90 || bytes[5] != 0)
					{
						result = false;
					}
					else if (11 + num > bytes.Length)
					{
						result = false;
					}
					else if (bytes[9 + num] == 13 && bytes[10 + num] == 10 && bytes[8 + num] == DataCheck.CheckSum(bytes, head, 7 + num))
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
			byte[] array = new byte[]
			{
				90,
				90,
				0,
				0,
				90,
				0
			};
			int num = DataCheck.FindIndex(inarray, array);
			if (num < 0)
			{
				return null;
			}
			// Index 7 must exist to read the length byte.
			if (num + 7 >= inarray.Length)
			{
				return null;
			}
			// The frame length is the payload length byte at offset 7 plus 11 fixed bytes; for
			// example, bytes[7] = 4 gives 15 bytes, with the checksum at 12 and 13, 10 at 13 and
			// 14.
			int num2 = (int)inarray[num + 7] + 11;
			byte[] array2 = new byte[num2];
			if (inarray.Length < num2 + num)
			{
				return null;
			}
			Array.Copy(inarray, num, array2, 0, array2.Length);
			// Only the first header match is tried; if that frame fails, null is returned even
			// when a valid frame follows.
			if (DataCheck.CheckFrame(array2, 0))
			{
				return array2;
			}
			return null;
		}

		private static int FindIndex(byte[] srcArray, byte[] destArry)
		{
			for (int i = 0; i < srcArray.Length; i++)
			{
				// Stop once the pattern would run past the end of the source.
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
