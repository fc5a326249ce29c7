using System;
using System.Collections.Generic;

namespace WindowsApplication
{
    /// <summary>
    /// Frame layout: 5A 5A 00 00 5A 00, unread bytes 6 and 7, body of buffer[7] bytes, checksum,
    /// then 0D 0A, so total length is body + 11.
    /// </summary>
    public class JzxHelper
    {
        /// <summary>
        /// Shared static buffer keeps partial data between calls, so every caller feeds one byte
        /// stream and the class holds a single stream state.
        /// </summary>
        static List<byte> buffer = new List<byte>(4096); //默认分配1页内存

        /// <summary>
        /// Returns at most one frame per call and null when no complete frame is ready; bytes after
        /// the returned frame stay in the buffer for the next call.
        /// </summary>
        public static byte[] CheckData(byte[] data)
        {
            buffer.AddRange(data);
            // 11 bytes is the shortest frame (no data bytes), so it is returned as soon as it is
            // complete.
            while (buffer.Count >= 11)
            {
                if(checkFrame(buffer.ToArray(),0))
                {
                    int len = buffer[7] + 11;
                    byte[] packageData = new byte[len];
                    buffer.CopyTo(0, packageData, 0, len);
                    buffer.RemoveRange(0,len);
                    return packageData;
                }
                else
                {
                    if (buffer[0] == 0X5A && buffer[1] == 0X5A && buffer[2] == 0X00 && buffer[3] == 0X00 && buffer[4] == 0X5A)
                    {
                        // Example: buffer[7] = 4 gives a 15-byte frame.
                        int perList = buffer[7] + 11;
                        if (buffer.Count <= perList) //如果包体尚未接收完则跳转到循环最外层，继续接收数据
                            break;
                        //走到这里说明下一个包已经接收完成，且由于0X5A为普通字符，可能存在下一包头不完整的问题,则开始循环判断，本包数据是否完整，此时buffer的包头是0X5A 0X5A 0X00 0X00 0X5A
                        while (buffer.Count >= 5)
                        {
                            if (checkFrame(buffer.ToArray(), 0))//当buffer的包头是0X5A 0X5A 0X00 0X00 0X5A时判断本包数据是否完整
                            {
                                int len = buffer[7] + 11;
                                byte[] packageData = new byte[len];
                                buffer.CopyTo(0, packageData, 0, len);
                                buffer.RemoveRange(0, len);
                                return packageData;
                            }
                            else
                            {
                                //当buffer的包头是0X5A 0X5A 0X00 0X00 0X5A且包体不完整时将buffer第一位00删除并重新判断问题
                                if (buffer[0] == 0X5A && buffer[1] == 0X5A && buffer[2] == 0X00 && buffer[3] == 0X00 && buffer[4] == 0X5A)
                                {
                                    if (buffer.Count < 8 || buffer.Count <= buffer[7] + 11)
                                    {
                                        //包头完整但包体不完整跳出内层循环到第一级进行数据重新接收
                                        break;
                                    }
                                    //跳出上述条件则继续循环此时buffer的包头是0X00 0X5A 0X00 0X00 0X5A,通过删除第一位重新得到包头从而判断是否完整
                                    buffer.RemoveAt(0);
                                }
                                else
                                {
                                    //当buffer的包头是X5A 0X5A 0X00 0X00 0X00 0X5A 或 0X5A 0X5A 0X00 0X00 0X00 0X00 0X5A时，这样包头不完整则通过删除第一字节得到完整包头
                                    buffer.RemoveAt(0);
                                }
                            }
                        }
                        // Leaves the outer loop so the remaining bytes wait for the next call.
                        break;
                    }
                    else
                    {
                        buffer.RemoveAt(0);//清理buffer的第一位，这里包过头检测失败清理第一位以便从buffer中检出合法的包头
                    }
                }
            }
            return null;
        }
        public static bool checkFrame(byte[] inarray, int head)
        {
            #region 解析指令
            try
            {
                //最小长度不能小于10
                if (inarray.Length < 10)
                    return false;
                //得到数据体长度
                byte data_len = inarray[7];
                //5A 5A 00 00 5A 00验证
                if (inarray[0] != 0x5A || inarray[1] != 0x5A ||
                    inarray[2] != 0x00 || inarray[3] != 0x00 ||
                    inarray[4] != 0x5A || inarray[5] != 0x00)
                {
                    return false;
                }
                //判断总长度是否与数据体长度想匹配
                if (11 + data_len > inarray.Length)
                    return false;
                //验证校检和，0D 0A是否正确
                if ((inarray[9 + data_len] == 0x0D) && (inarray[10 + data_len] == 0x0A) && inarray[8 + data_len] == checkSum(inarray, head, 7 + data_len))
                {
                    return true;
                }
                
                return false;
            }
            catch
            {
                // Any out-of-range index counts as an invalid frame instead of throwing.
                return false;
            }
            #endregion
        }
        public static byte checkSum(byte[] pBA,  int low, int high)
        {
            int sum = 0;
            // Both bounds are inclusive; the int sum is only truncated to a byte at the end.
            for (int pos = low; pos <= high; pos++)
            {
                sum += pBA[pos];
            }
            return (byte)(sum & 0xFF);
        }
    }
}
