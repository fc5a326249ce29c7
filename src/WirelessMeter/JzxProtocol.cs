/*
 * Builds the byte frames sent to a wireless module or concentrator over a serial link, with one
 * static method per command code. It also has lookup helpers that turn baud-rate and parity labels
 * into the one-byte codes those frames carry, and turn the codes back. Every frame starts with the
 * same six fixed bytes, then a command byte, a length byte giving the payload size, the payload,
 * one checksum byte and a closing carriage return and line feed, so each array is the payload
 * length plus 11 bytes long. Checksums and the splitting of values into high and low bytes come
 * from CheckSum, HIBYTE and LOBYTE, reached through the DataCheck base. No method keeps state:
 * each call returns a new array, so the builders can be called in any order and from any thread.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Briviria.Common;

namespace WirelessMeter
{
    /// <summary>
    /// Holds only static members and is used without an instance. Deriving from DataCheck is what
    /// lets every frame builder below call CheckSum, HIBYTE and LOBYTE without qualifying them.
    /// </summary>
    public class JzxProtocol : DataCheck
    {
        //1、波特率
        public static byte JzxBaudRate(string baudRate)
        {
            // The starting 255 and the default branch's 0xff are the same value, so any label
            // outside the eleven listed rates yields 255. Callers that put the result straight
            // into a frame, as Write_0x01 and Write_0x0E do, send 255 rather than failing.
            byte indexBaudRate = 255;
            // Matching is exact and case-sensitive on the text, so "9600" gives 0x05 but " 9600"
            // falls to the default. A null string matches no case and also lands in the default,
            // giving 0xff.
            switch (baudRate)
            {
                case "300":
                    indexBaudRate = 0x00;
                    break;
                case "600":
                    indexBaudRate = 0x01;
                    break;
                case "1200":
                    indexBaudRate = 0x02;
                    break;
                case "2400":
                    indexBaudRate = 0x03;
                    break;
                case "4800":
                    indexBaudRate = 0x04;
                    break;
                case "9600":
                    indexBaudRate = 0x05;
                    break;
                case "19200":
                    indexBaudRate = 0x06;
                    break;
                case "38400":
                    indexBaudRate = 0x07;
                    break;
                // Code 0x08 is 56000 and 0x09 is 57600. Both reverse lookups below repeat these
                // same eleven pairs, so a change to the table has to be made in all three methods
                // or the round trip breaks.
                case "56000":
                    indexBaudRate = 0x08;
                    break;
                case "57600":
                    indexBaudRate = 0x09;
                    break;
                case "115200":
                    indexBaudRate = 0x0A;
                    break;
                default:
                    indexBaudRate = 0xff;
                    break;
            }
            return indexBaudRate;
        }

        /// <summary>
        /// The inverse of the string-to-code lookup: code 0x05 gives "9600". Any code above 0x0A
        /// gives an empty string, which callers must treat as an unknown rate.
        /// </summary>
        public static string JzxBaudRate(byte indexBaudRate)
        {
            string baudRate = "";
            switch (indexBaudRate)
            {
                case 0x00:
                    baudRate = "300";
                    break;
                case 0x01:
                    baudRate = "600";
                    break;
                case 0x02:
                    baudRate = "1200";
                    break;
                case 0x03:
                    baudRate = "2400";
                    break;
                case 0x04:
                    baudRate = "4800";
                    break;
                case 0x05:
                    baudRate = "9600";
                    break;
                case 0x06:
                    baudRate = "19200";
                    break;
                case 0x07:
                    baudRate = "38400";
                    break;
                case 0x08:
                    baudRate = "56000";
                    break;
                case 0x09:
                    baudRate = "57600";
                    break;
                case 0x0A:
                    baudRate = "115200";
                    break;
                default:
                    baudRate = "";
                    break;
            }
            return baudRate;
        }

        /// <summary>
        /// Uses the same table as the byte-to-string lookup but returns a number rather than text,
        /// so 0x0A gives 115200. Unknown codes, including negative ints, give 0, which callers must
        /// check before using the result as a rate.
        /// </summary>
        public static int JzxBaudRateToInt(int indexBaudRate)
        {
            int baudRate = 0;
            switch (indexBaudRate)
            {
                case 0x00:
                    baudRate = 300;
                    break;
                case 0x01:
                    baudRate = 600;
                    break;
                case 0x02:
                    baudRate = 1200;
                    break;
                case 0x03:
                    baudRate = 2400;
                    break;
                case 0x04:
                    baudRate = 4800;
                    break;
                case 0x05:
                    baudRate = 9600;
                    break;
                case 0x06:
                    baudRate = 19200;
                    break;
                case 0x07:
                    baudRate = 38400;
                    break;
                case 0x08:
                    baudRate = 56000;
                    break;
                case 0x09:
                    baudRate = 57600;
                    break;
                case 0x0A:
                    baudRate = 115200;
                    break;
                default:
                    baudRate = 0;
                    break;
            }
            return baudRate;
        }
       
        //2、校验位
        public static byte JzxParity(string parity)
        {
            // The initial 0x00 is always overwritten: a known label sets its own code and an
            // unknown one ends as 0xff through the default branch.
            byte  parityIndex = 0x00;
            // ToUpper makes the English names case-insensitive, so "even" and "Even" both give
            // 0x01, and it leaves the Chinese labels unchanged, so each code has two accepted
            // spellings. A null argument throws here before any matching happens.
            switch (parity.ToUpper())
            {
                case "NONE":
                    parityIndex = 0x00;
                    break;
                case "EVEN":
                    parityIndex = 0x01;
                    break;
                case "ODD":
                    parityIndex = 0x02;
                    break;
                // The three Chinese labels map to the same codes as NONE, EVEN and ODD, in the
                // same order.
                case "无校验":
                    parityIndex = 0x00;
                    break;
                case "偶校验":
                    parityIndex = 0x01;
                    break;
                case "奇校验":
                    parityIndex = 0x02;
                    break;
                default:
                    parityIndex = 0xff;
                    break;
            }
            return parityIndex;
        }

        /// <summary>
        /// This overload differs only by parameter type, so an int argument selects it and gets a
        /// System.IO.Ports.Parity value instead of a byte code. Codes 3 and 4 map to Mark and
        /// Space, which the string lookup never produces. Any other code, including the 0xff
        /// failure value, falls back to Parity.None.
        /// </summary>
        public static Parity JzxParity(int indexParity)
        {
            Parity parity = Parity.None;
            switch (indexParity)
            {
                case 0x00:
                    parity = Parity.None;
                    break;
                case 0x01:
                    parity = Parity.Even;
                    break;
                case 0x02:
                    parity = Parity.Odd;
                    break;
                case 0x03:
                    parity = Parity.Mark;
                    break;
                case 0x04:
                    parity = Parity.Space;
                    break;
                default:
                    break;
            }
            return parity;
        }

        #region 1 读取集中器的结点列表 21H
        /// <summary>
        /// The payload is the two-byte node number, written with HIBYTE at index 8 and LOBYTE at
        /// index 9. This gives length 2 and a 13-byte frame.
        /// </summary>
        public static byte[] Write_0x21(int node)
        {
            byte[] sendbuffer = new byte[13];
            // These six lead-in bytes are identical in every builder in this class. Each method
            // writes them by hand, so a change here has to be repeated in every method.
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x21;
            // Length 2 covers the node bytes at 8 and 9. The frame size of 13 is this value plus
            // 11: eight header bytes, one checksum byte and CR LF.
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            // The end argument 9 is the last payload index, so the checksum slot at 10 sits
            // directly after the data it covers. Every three-argument CheckSum call in this class
            // passes the index just before its own slot.
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            // CR LF closes the frame. It is written after the checksum is computed, so the
            // terminator bytes are not included in it.
            sendbuffer[11] = 0x0d;
            sendbuffer[12] = 0x0a;
            return sendbuffer;
        }
        #endregion


        #region 2 设置结点的路由表 22H

        /// <summary>
        /// path must be at least 3 by 5 and hosNum must hold at least 3 entries. Smaller arrays
        /// throw IndexOutOfRangeException part-way through filling, and extra rows or columns are
        /// ignored.
        /// </summary>
        public static byte[] Write_0x22(int node, int[,] path, byte[] hosNum)
        {
            byte[] sendbuffer = new byte[47];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;            
            sendbuffer[6] = (byte)0x22;
            // 36 = node (2) + the block-count byte at index 10 (1) + three route blocks of 11
            // bytes. Each block is one hosNum byte followed by five node numbers of two bytes
            // each.
            sendbuffer[7] = (byte)36;//长度字段
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            // This is the count of route blocks that follow. It is 3 because this overload always
            // writes exactly three blocks.
            sendbuffer[10] = (byte)3;

            // The first block occupies indexes 11 to 21. Block k starts at 11 + 11k, so the second
            // block starts at 22 and the third at 33.
            sendbuffer[11] = hosNum[0];
            sendbuffer[12] = HIBYTE(path[0, 0]);
            sendbuffer[13] = LOBYTE(path[0, 0]);
            sendbuffer[14] = HIBYTE(path[0, 1]);
            sendbuffer[15] = LOBYTE(path[0, 1]);
            sendbuffer[16] = HIBYTE(path[0, 2]);
            sendbuffer[17] = LOBYTE(path[0, 2]);
            sendbuffer[18] = HIBYTE(path[0, 3]);
            sendbuffer[19] = LOBYTE(path[0, 3]);
            sendbuffer[20] = HIBYTE(path[0, 4]);
            sendbuffer[21] = LOBYTE(path[0, 4]);

            sendbuffer[22] = hosNum[1];
            sendbuffer[23] = HIBYTE(path[1, 0]);
            sendbuffer[24] = LOBYTE(path[1, 0]);
            sendbuffer[25] = HIBYTE(path[1, 1]);
            sendbuffer[26] = LOBYTE(path[1, 1]);
            sendbuffer[27] = HIBYTE(path[1, 2]);
            sendbuffer[28] = LOBYTE(path[1, 2]);
            sendbuffer[29] = HIBYTE(path[1, 3]);
            sendbuffer[30] = LOBYTE(path[1, 3]);
            sendbuffer[31] = HIBYTE(path[1, 4]);
            sendbuffer[32] = LOBYTE(path[1, 4]);

            sendbuffer[33] = hosNum[2];
            sendbuffer[34] = HIBYTE(path[2, 0]);
            sendbuffer[35] = LOBYTE(path[2, 0]);
            sendbuffer[36] = HIBYTE(path[2, 1]);
            sendbuffer[37] = LOBYTE(path[2, 1]);
            sendbuffer[38] = HIBYTE(path[2, 2]);
            sendbuffer[39] = LOBYTE(path[2, 2]);
            sendbuffer[40] = HIBYTE(path[2, 3]);
            sendbuffer[41] = LOBYTE(path[2, 3]);
            sendbuffer[42] = HIBYTE(path[2, 4]);
            sendbuffer[43] = LOBYTE(path[2, 4]);

            // The checksum covers everything from the header through the last node of the third
            // block at index 43.
            sendbuffer[44] = CheckSum(sendbuffer, 0, 43);
            sendbuffer[45] = 0x0d;
            sendbuffer[46] = 0x0a;
            return sendbuffer;
        }

        /// <summary>
        /// Produces the same 47-byte layout as the two-dimensional overload, with the three routes
        /// passed as separate arrays. Each of path1, path2 and path3 needs at least five elements.
        /// Each element gets only two bytes, so node numbers wider than 16 bits cannot be carried.
        /// </summary>
        public static byte[] Write_0x22(int node, int[] path1, int[] path2, int[] path3, byte[] hosNum)
        {
            byte[] sendbuffer = new byte[47];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x22;
            sendbuffer[7] = (byte)36;//长度字段
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = (byte)3;

            sendbuffer[11] = hosNum[0];
            sendbuffer[12] = HIBYTE(path1[0]);
            sendbuffer[13] = LOBYTE(path1[0]);
            sendbuffer[14] = HIBYTE(path1[1]);
            sendbuffer[15] = LOBYTE(path1[1]);
            sendbuffer[16] = HIBYTE(path1[2]);
            sendbuffer[17] = LOBYTE(path1[2]);
            sendbuffer[18] = HIBYTE(path1[3]);
            sendbuffer[19] = LOBYTE(path1[3]);
            sendbuffer[20] = HIBYTE(path1[4]);
            sendbuffer[21] = LOBYTE(path1[4]);

            sendbuffer[22] = hosNum[1];
            sendbuffer[23] = HIBYTE(path2[0]);
            sendbuffer[24] = LOBYTE(path2[0]);
            sendbuffer[25] = HIBYTE(path2[1]);
            sendbuffer[26] = LOBYTE(path2[1]);
            sendbuffer[27] = HIBYTE(path2[2]);
            sendbuffer[28] = LOBYTE(path2[2]);
            sendbuffer[29] = HIBYTE(path2[3]);
            sendbuffer[30] = LOBYTE(path2[3]);
            sendbuffer[31] = HIBYTE(path2[4]);
            sendbuffer[32] = LOBYTE(path2[4]);

            sendbuffer[33] = hosNum[2];
            sendbuffer[34] = HIBYTE(path3[0]);
            sendbuffer[35] = LOBYTE(path3[0]);
            sendbuffer[36] = HIBYTE(path3[1]);
            sendbuffer[37] = LOBYTE(path3[1]);
            sendbuffer[38] = HIBYTE(path3[2]);
            sendbuffer[39] = LOBYTE(path3[2]);
            sendbuffer[40] = HIBYTE(path3[3]);
            sendbuffer[41] = LOBYTE(path3[3]);
            sendbuffer[42] = HIBYTE(path3[4]);
            sendbuffer[43] = LOBYTE(path3[4]);

            sendbuffer[44] = CheckSum(sendbuffer, 0, 43);
            sendbuffer[45] = 0x0d;
            sendbuffer[46] = 0x0a;
            return sendbuffer;
        }


        /// <summary>
        /// A two-route variant that packs each route as one hosNum byte plus fifteen single bytes.
        /// path1 and path2 need at least 15 elements each and hosNum needs at least 2; shorter
        /// arrays throw while the frame is being filled.
        /// </summary>
        public static byte[] Write_0x22(int node, int[] path1, int[] path2, byte[] hosNum)
        {
            byte[] sendbuffer = new byte[46];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x22;
            // 35 = node (2) + byte 10 (1) + two route blocks of 16 bytes each, so the whole frame
            // is 46 bytes.
            sendbuffer[7] = (byte)35;//长度字段
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = (byte)3;

            sendbuffer[11] = hosNum[0];
            // The (byte) cast keeps only the low 8 bits in an unchecked context, so each slot
            // carries 0 to 255. For example, 300 (0x12C) is sent as 44 (0x2C).
            sendbuffer[12] = (byte)path1[0];
            sendbuffer[13] = (byte)path1[1];
            sendbuffer[14] = (byte)path1[2];
            sendbuffer[15] = (byte)path1[3];
            sendbuffer[16] = (byte)path1[4];
            sendbuffer[17] = (byte)path1[5];
            sendbuffer[18] = (byte)path1[6];
            sendbuffer[19] = (byte)path1[7];
            sendbuffer[20] = (byte)path1[8];
            sendbuffer[21] = (byte)path1[9];
            sendbuffer[22] = (byte)path1[10];
            sendbuffer[23] = (byte)path1[11];
            sendbuffer[24] = (byte)path1[12];
            sendbuffer[25] = (byte)path1[13];
            sendbuffer[26] = (byte)path1[14];

            // The second block starts at 27, which is 11 + 16, one block length after the first.
            sendbuffer[27] = hosNum[1];
            sendbuffer[28] = (byte)path2[0];
            sendbuffer[29] = (byte)path2[1];
            sendbuffer[30] = (byte)path2[2];
            sendbuffer[31] = (byte)path2[3];
            sendbuffer[32] = (byte)path2[4];
            sendbuffer[33] = (byte)path2[5];
            sendbuffer[34] = (byte)path2[6];
            sendbuffer[35] = (byte)path2[7];
            sendbuffer[36] = (byte)path2[8];
            sendbuffer[37] = (byte)path2[9];
            sendbuffer[38] = (byte)path2[10];
            sendbuffer[39] = (byte)path2[11];
            sendbuffer[40] = (byte)path2[12];
            sendbuffer[41] = (byte)path2[13];
            sendbuffer[42] = (byte)path2[14];

            // The checksum slot moves to 43 here because the payload is one byte shorter than in
            // the three-route overloads.
            sendbuffer[43] = CheckSum(sendbuffer, 0, 42);
            sendbuffer[44] = 0x0d;
            sendbuffer[45] = 0x0a;
            return sendbuffer;
        }
        #endregion


        #region 3查询/修改参数 16H 04H


        /// <summary>
        /// The payload is the two timer values at two bytes each, work timer first, for length 4
        /// and a 15-byte frame. Values wider than two bytes cannot be carried.
        /// </summary>
        public static byte[] Write_0x16(int   workTimer, int sleepTimer)
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x16;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = HIBYTE(workTimer);
            sendbuffer[9] = LOBYTE(workTimer);
            sendbuffer[10] = HIBYTE(sleepTimer);
            sendbuffer[11] = LOBYTE(sleepTimer);
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = 0x0d;
            sendbuffer[14] = 0x0a;
            return sendbuffer;
        }

        #endregion

        #region 4读取节点路由表 0CH
        /// <summary>
        /// Has the same shape as Write_0x21, with the node number at 8 and 9; only the command byte
        /// at 6 differs.
        /// </summary>
        public static byte[] Write_0x0C(int node)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0c;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = 0x0d;
            sendbuffer[12] = 0x0a;
            return sendbuffer;
        }
        #endregion

        #region 5开启/关闭未知结点登录 0DH
        /// <summary>
        /// Takes no argument. Both payload bytes are zero, so every call returns an identical
        /// 13-byte frame.
        /// </summary>
        public static byte[] Write_0x0D()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0D;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = 0;
            sendbuffer[9] = 0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = 0x0d;
            sendbuffer[12] = 0x0a;
            return sendbuffer;
        }


        #endregion

        #region 6设置高亮模式发射功率 17H
        /// <summary>
        /// Power is written as two bytes at 8 and 9. Indexes 10 and 11 are never assigned, so they
        /// stay 0 from the array allocation, and the checksum at 12 covers them as zeros.
        /// </summary>
        public static byte[] Write_0x17(int power)
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x17;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = HIBYTE(power);
            sendbuffer[9] = LOBYTE(power);
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = 0x0d;
            sendbuffer[14] = 0x0a;
            return sendbuffer;
        }
        #endregion

        #region 7设置发射功率 13H
        /// <summary>
        /// Power goes in as a single byte at index 8 (its low 8 bits via the cast), with 9 set to
        /// 0. Indexes 10 and 11 keep their allocated zero, which fills out the declared length of
        /// 4.
        /// </summary>
        public static byte[] Write_0x13(int power)
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x13;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = (byte)power;
            sendbuffer[9] = (byte)0;
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = 0x0d;
            sendbuffer[14] = 0x0a;
            return sendbuffer;
        }
        #endregion

        #region 8复位 00H
        /// <summary>
        /// Uses a zero two-byte payload, so the reset frame is the same fixed 13 bytes on every
        /// call.
        /// </summary>
        public static byte[] Write_0x00()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0X00;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = 0;
            sendbuffer[9] = 0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 9配置串口 1
        /// <summary>
        /// 配置串口，使用指令1
        /// </summary>
        /// <param name="baudRate"> 波特率    </param>
        /// <param name="parity">   校验位</param>
        public static byte[] Write_0x01(string baudRate, string parity)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x01;
            sendbuffer[7] = (byte)2; //长度字段
            // Both lookups return 0xff for labels they do not recognise, and that byte is sent as
            // is. For example, "9600" with "even" gives the payload 0x05 0x01. A null parity
            // throws inside the lookup.
            sendbuffer[8] = JzxBaudRate(baudRate);
            sendbuffer[9] = JzxParity(parity);
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        /// <summary>
        /// 配置串口，使用指令1
        /// </summary>
        /// <param name="baudRate"> 波特率    </param>
        /// <param name="parity">   校验位</param>
        public static byte[] Write_0x01(int baudRate, int parity)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x01;
            sendbuffer[7] = (byte)2; //长度字段
            // This overload expects table codes, not rates: the values are cast straight to bytes.
            // Passing 9600 (0x2580) therefore sends 0x80 rather than the 0x05 that the string
            // overload sends for "9600".
            sendbuffer[8] = (byte)baudRate;
            sendbuffer[9] = (byte)parity;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }

        #endregion

        #region 10读取串口参数
        /// <summary>
        /// A zero-payload query with length 2, so its 13 bytes never change between calls.
        /// </summary>
        public static byte[] Write_0x02()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x02;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 11配置空中速率 3
        /// <param name="airRate">空中速率</param>
        /// <param name="YY">修改标志：           *0：保存并立即生效（模块将自动复位，重新初始化）*1：仅保存不生效（即下次上电时生效，避免复位过程中可能带来的风险）*其它：不修改*默认修改标志为0：保存并立即生效</param>
        public static byte[] Write_0x03(int airRate, int YY = 0)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x03;
            sendbuffer[7] = (byte)2; //长度字段
            // airRate is taken as an already-encoded code. YY is cast to its low byte, so when the
            // argument is omitted the default 0 is what goes into byte 9.
            sendbuffer[8] = (byte)airRate;
            sendbuffer[9] = (byte)YY;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        /// <summary>
        /// 配置空中速率，指令3
        /// </summary>
        /// <param name="airRate">空中速率</param>
        /// <param name="YY">修改标志：       *0：保存并立即生效（模块将自动复位，重新初始化）*1：仅保存不生效（即下次上电时生效，避免复位过程中可能带来的风险）*其它：不修改    *默认修改标志为0：保存并立即生效</param>
        public static byte[] Write_0x03(string airRate, int YY = 0)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x03;
            sendbuffer[7] = (byte)2; //长度字段
            // The air-rate text is encoded with the baud-rate table, so "9600" becomes 0x05 and
            // any rate outside that table becomes 0xff.
            sendbuffer[8] = JzxBaudRate(airRate);
            sendbuffer[9] = (byte)YY;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 12读取空中速率 4
        /// <summary>
        /// A zero-payload query that has the same shape as Write_0x02 and differs only in the
        /// command byte.
        /// </summary>
        public static byte[] Write_0x04()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x04;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 13配置频段 5
        /// <param name="channel">2-14</param>
        public static byte[] Write_0x05(int channel)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x05;
            sendbuffer[7] = (byte)2; //长度字段
            // Callers must keep channel within the documented 2 to 14 range. The cast only takes
            // the low byte, so 300 would be sent as 44.
            sendbuffer[8] = (byte)channel;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 13读取频段 6
        /// <summary>
        /// A zero-payload query whose 13 bytes are identical to those ReadFre871_0X06 builds, since
        /// both use command 0x06 and length 2.
        /// </summary>
        public static byte[] Write_0x06()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x06;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 14强制广播 B
        /// <summary>
        /// A fixed zero-payload frame. It takes no argument, so every call returns the same bytes.
        /// </summary>
        public static byte[] Write_0x0B( )
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0B;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 15设置时间 A
        /// <summary>
        /// 16 bytes with 5 data bytes: type, year, month, then number in two bytes.
        /// </summary>
        public static byte[] Write_0x0A(int type,int year,int month,int number)
        {
            byte[] sendbuffer = new byte[16];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0A;
            sendbuffer[7] = (byte)5; //长度字段
            //类型；*三个分割段的字数分别为：15、20、10；*每天中，有10个时段内有数据，20秒有一次数据；*剩余的4个时间段内，1分钟有一次数据，同一天早抄和晚抄为两个不同的数据内容；
            sendbuffer[8] = (byte)type;
            // year and month are cast straight to bytes, so the caller must already pass them in
            // BCD form. For example, month 12 is passed as 0x12 (18), not as 12.
            sendbuffer[9] = (byte)year;//年（BCD码）
            sendbuffer[10] = (byte)month;//月（BCD码）
            // number takes slots 11 and 12, which brings the payload to five bytes. The checksum
            // therefore lands at 13 and the frame is 16 bytes.
            sendbuffer[11] = HIBYTE(number);
            sendbuffer[12] = LOBYTE(number);
            sendbuffer[13] = CheckSum(sendbuffer, 0, 12);
            sendbuffer[14] = (byte)0x0D;
            sendbuffer[15] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 16 设置透明通道 E
        /// <summary>
        /// Casts channel to a byte, while the three text settings go through the lookup helpers.
        /// airRate reuses the baud-rate table. An unknown rate or parity label is sent as 0xff
        /// instead of raising an error, and a null parity throws.
        /// </summary>
        public static byte[] Write_0x0E(int channel,string airRate,string baudRate,string parity)
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0E;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = (byte)channel;
            sendbuffer[9] = JzxBaudRate(airRate);
           sendbuffer[10] = JzxBaudRate(baudRate);
            sendbuffer[11] = JzxParity(parity);
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = (byte)0x0D;
            sendbuffer[14] = (byte)0x0A;
            return sendbuffer;
        }

        /// <summary>
        /// An integer variant for callers that already hold the one-byte codes. Every argument is
        /// truncated to its low 8 bits, so rates must be passed as table indexes (0x05 for 9600),
        /// not as raw rates.
        /// </summary>
        public static byte[] Write_0x0E(int channel, int airRate, int baudRate, int parity)
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x0E;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = (byte)channel;
            sendbuffer[9] = (byte)airRate;
            sendbuffer[10] = (byte)baudRate;
            sendbuffer[11] = (byte)parity;
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = (byte)0x0D;
            sendbuffer[14] = (byte)0x0A;
            return sendbuffer;
        }

        #endregion

        #region 17 15H
        /// <summary>
        /// Sends four zero payload bytes, so its frame is 15 bytes, two longer than the
        /// parameterless queries that carry two zero bytes.
        /// </summary>
        public static byte[] Write_0x15( )
        {
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x15;
            sendbuffer[7] = (byte)4; //长度字段
            sendbuffer[8] = 0;
            sendbuffer[9] = 0;
            sendbuffer[10] = 0;
            sendbuffer[11] = 0;
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = (byte)0x0D;
            sendbuffer[14] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 17设置通信协议
        /// <param name="protocol">0 NONE 1 厂家4位表编号+9位表地址 CRC 16 2 厂家4位表编号+9位表地址 CRC 32 3 厂家4位表编号+9位表地址 LRC 4 量产中间件通讯协议 5 标准645协议 DL/T645-1997 6 标准645协议 DL/T645-2007 7 模块虚拟电能表协议</param>
         public static byte[] Write_0x09(int protocol,int YY = 0)
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x09;
            sendbuffer[7] = (byte)2; //长度字段
            // protocol and YY are each truncated to one byte. When YY is omitted it defaults to 0,
            // in the same byte-9 position that Write_0x03 uses for its flag.
            sendbuffer[8] = (byte)protocol;
            sendbuffer[9] = (byte)YY;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }

         #endregion

        #region  18读取通信协议
        /// <summary>
        /// A zero-payload query with length 2, built the same way as Write_0x02 and Write_0x04
        /// apart from the command byte.
        /// </summary>
        public static byte[] Write_0x14()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x14;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 19871模块设置接收字节数和发送字节数 5
        /// <param name="recvByte">接收字节数</param>
        /// <param name="sendByte">发送字节数</param>
        public static byte[] WriteFre871_0x05(int recvByte, int sendByte)
        {
            // Shares command code 0x05 with Write_0x05, so the two frames differ only in the
            // length byte (6 here, 2 there) and in the payload that follows.
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x05;
            sendbuffer[7] = (byte)6; //长度字段
            // Each count is sent as three bytes, most significant first: recvByte 70000 (0x011170)
            // becomes 0x01, 0x11, 0x70. The masks drop everything above 24 bits, so a count of
            // 16,777,216 is sent as three zeros, and -1 is sent as 0xFF 0xFF 0xFF.
            sendbuffer[8] = (byte)((recvByte & 0xFF0000) >> 16);
            sendbuffer[9] = (byte)((recvByte & 0x00FF00) >> 8);
            sendbuffer[10] = (byte)((recvByte & 0x0000FF) >> 0);
            sendbuffer[11] = (byte)((sendByte & 0xFF0000) >> 16);
            sendbuffer[12] = (byte)((sendByte & 0x00FF00) >> 8);
            sendbuffer[13] = (byte)((sendByte & 0x0000FF) >> 0);
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 20读取871收发字节数 6
        /// <summary>
        /// Builds the same frame as Write_0x06: command 0x06, length 2 and two zero bytes.
        /// </summary>
        public static byte[] ReadFre871_0X06()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x06;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 21设置初始化标志 1F
        /// <summary>
        /// Five zero payload bytes make this a 16-byte frame with the checksum at 13. No caller
        /// value is involved, so the output is always the same.
        /// </summary>
        public static byte[] Write_0x1F()
        {
            byte[] sendbuffer = new byte[16];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x1F;
            sendbuffer[7] = (byte)5; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = (byte)0;
            sendbuffer[11] = (byte)0;
            sendbuffer[12] = (byte)0;
            sendbuffer[13] = CheckSum(sendbuffer, 0, 12);
            sendbuffer[14] = (byte)0x0D;
            sendbuffer[15] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 22  读取连接数 7
        /// <summary>
        /// A zero-payload query with length 2 and a 13-byte frame that is constant across calls.
        /// </summary>
        public static byte[] Write_0x07( )
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x07;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 23  读取节点 8
        /// <summary>
        /// A zero-payload query built like Write_0x07, differing only in the command byte.
        /// </summary>
        public static byte[] Write_0x08()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x08;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 24  读取自主请求集中器开关状态 12
        /// <summary>
        /// Another zero-payload query with length 2. Only the command byte at index 6 sets it apart
        /// from the other parameterless reads.
        /// </summary>
        public static byte[] Write_0x12()
        {
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0X12;
            sendbuffer[7] = (byte)2; //长度字段
            sendbuffer[8] = (byte)0;
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        #endregion

        #region 25 中文说明
        //25、删除结点 	23H  节点参数
        public static byte[] Write_0x23 (int node)
        {
            // Has the same frame shape as Write_0x21 and Write_0x0C, with the node number at 8 and
            // 9. Only the command byte at 6 differs.
            byte[] sendbuffer = new byte[13];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x23;
            sendbuffer[7] = (byte)2;
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = CheckSum(sendbuffer, 0, 9);
            sendbuffer[11] = (byte)0x0D;
            sendbuffer[12] = (byte)0x0A;
            return sendbuffer;
        }
        //26、表结点广播 26H   启用无线表
        public static byte[] Write_0x26 (int nodeStart,int nodeEnd)
        {
            // Two node numbers of two bytes each, start then end, form the four-byte payload. The
            // method does not compare them, so an end lower than the start is sent exactly as
            // given.
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x26;
            sendbuffer[7] = (byte)4;
            sendbuffer[8] = HIBYTE(nodeStart);
            sendbuffer[9] = LOBYTE(nodeStart);
            sendbuffer[10] = HIBYTE(nodeEnd);
            sendbuffer[11] = LOBYTE(nodeEnd);
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = (byte)0x0D;
            sendbuffer[14] = (byte)0x0A;
            return sendbuffer;
        }
                    //29	用户数据发送	29H
        public static byte[] Write_0x29(int nodeStart, int nodeEnd)
        {
            // Uses a layout identical to Write_0x26, with the start node at 8 and 9 and the end
            // node at 10 and 11. Only the command byte differs.
            byte[] sendbuffer = new byte[15];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x29;
            sendbuffer[7] = (byte)4;
            sendbuffer[8] = HIBYTE(nodeStart);
            sendbuffer[9] = LOBYTE(nodeStart);
            sendbuffer[10] = HIBYTE(nodeEnd);
            sendbuffer[11] = LOBYTE(nodeEnd);
            sendbuffer[12] = CheckSum(sendbuffer, 0, 11);
            sendbuffer[13] = (byte)0x0D;
            sendbuffer[14] = (byte)0x0A;
            return sendbuffer;
        }

        //30	读取输入开关状态	40H  读取结点IO状态
        public static byte[] Write_0x40 (int node)
        {
            // The node number plus four zero padding bytes fill the six-byte payload, giving a
            // 17-byte frame. Write_0x41 and Write_0x43 use this same layout.
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x40;
            sendbuffer[7] = (byte)6;
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = (byte)0;
            sendbuffer[11] = (byte)0;
            sendbuffer[12] = (byte)0;
            sendbuffer[13] = (byte)0;
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }

        //31	读取输出开关状态	41H  读取结点IO状态
        public static byte[] Write_0x41(int node)
        {
            // Differs from Write_0x40 only in the command byte at index 6.
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x41;
            sendbuffer[7] = (byte)6;
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = (byte)0;
            sendbuffer[11] = (byte)0;
            sendbuffer[12] = (byte)0;
            sendbuffer[13] = (byte)0;
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }

        //32	设置输出开关状态	42H  设置节点IO状态
        public static byte[] Write_0x42(int node, int io1,int io2)
        {
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x42;
            sendbuffer[7] = (byte)6;
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            // io1 and io2 keep only their low 8 bits. The last two payload bytes stay as zero
            // padding so the payload still matches length 6.
            sendbuffer[10] = (byte)io1;
            sendbuffer[11] = (byte)io2;
            sendbuffer[12] = (byte)0;
            sendbuffer[13] = (byte)0;
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }
        //33	查询输入/输出开关状态	43H   读取结点IO状态
        public static byte[] Write_0x43(int node)
        {
            // Has the same node-plus-four-zeros layout as Write_0x40 and Write_0x41, with its own
            // command byte.
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x43;
            sendbuffer[7] = (byte)6;
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);
            sendbuffer[10] = (byte)0;
            sendbuffer[11] = (byte)0;
            sendbuffer[12] = (byte)0;
            sendbuffer[13] = (byte)0;
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }
        //34	配置电台工作参数	27H 组网周期
        public static byte[] Write_0x27 (int awakenTime, int sleepTime, int keepTime)
        {
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x27;
            sendbuffer[7] = (byte)6;                     //长度6
            // The fields go on the wire in parameter order. All three are plain ints, so swapping
            // arguments at a call site swaps the fields without any error.
            sendbuffer[8] = HIBYTE(awakenTime);           //唤醒时间
            sendbuffer[9] = LOBYTE(awakenTime);
            sendbuffer[10] = HIBYTE(sleepTime);          //睡眠时间
            sendbuffer[11] = LOBYTE(sleepTime);
            sendbuffer[12] = HIBYTE(keepTime);      //保持时间
            sendbuffer[13] = LOBYTE(keepTime);
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }
        //35	操作电台工作参数	28H  组网周期
        public static byte[] Write_0x28()
        {
            // Has the same 17-byte shape as Write_0x27 but with every time slot zero, which is why
            // it takes no arguments.
            byte[] sendbuffer = new byte[17];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x28;
            sendbuffer[7] = (byte)6;
            sendbuffer[8] =(byte)0;           //唤醒时间
            sendbuffer[9] = (byte)0;
            sendbuffer[10] = (byte)0;          //睡眠时间
            sendbuffer[11] = (byte)0;
            sendbuffer[12] = (byte)0;      //保持时间
            sendbuffer[13] = (byte)0;
            sendbuffer[14] = CheckSum(sendbuffer, 0, 13);
            sendbuffer[15] = (byte)0x0D;
            sendbuffer[16] = (byte)0x0A;
            return sendbuffer;
        }
        //36	用户数据操作	20H
        public static byte[] Write_0x20(int node, byte[] userData)
        {
            // userData must not be null, because its length drives every index below. An empty
            // array is allowed and yields a 13-byte frame with length 2.
            int userLen = userData.Length;
            // 13 = eight header bytes + two node bytes + checksum + CR LF. For example, 3 data
            // bytes give a 16-byte frame with the checksum at 13 and CR LF at 14 and 15.
            int len = userLen + 13;

            byte[] sendbuffer = new byte[len];
            sendbuffer[0] = (byte)90;
            sendbuffer[1] = (byte)90;
            sendbuffer[2] = (byte)0X00;
            sendbuffer[3] = (byte)0X00;
            sendbuffer[4] = (byte)90;

            sendbuffer[5] = (byte)128;
            sendbuffer[6] = (byte)0x20;
            // The length counts the node bytes as well as the data. The byte cast wraps once
            // userData exceeds 253 bytes, so 254 data bytes give a length byte of 0 while the
            // array still holds all of them.
            sendbuffer[7] = (byte)(userLen + 2);
            sendbuffer[8] = HIBYTE(node);
            sendbuffer[9] = LOBYTE(node);

            for (int i = 0; i < userLen; i++)
            {
                // The data is copied in order starting right after the node number, at indexes 10
                // to 9 + userLen.
                sendbuffer[10 + i] = userData[i];
            }
            // The end index 9 + userLen is the last data byte. When userData is empty it is 9, the
            // node's low byte.
            sendbuffer[10 + userLen] = CheckSum(sendbuffer, 0, 9 + userLen);
            sendbuffer[11 + userLen] = 0x0d;
            sendbuffer[12 + userLen] = 0x0a;
            return sendbuffer;
        }
        #endregion


        /// <summary>
        /// Builds a 0x20 frame with no node number. The length byte is the data length alone and
        /// the frame is len + 11 bytes, so 4 data bytes give 15. Its output is byte-for-byte the
        /// same as Write_0x20(byte[]).
        /// </summary>
        public static byte[] Write_0x201(byte[] userData)
        {
            // A null userData throws here before anything is built.
            int len = userData.Length;
            List<byte> sendbuffer = new List<byte>();
            sendbuffer.Add((byte)90);
            sendbuffer.Add((byte)90);
            sendbuffer.Add((byte)0X00);
            sendbuffer.Add((byte)0X00);
            sendbuffer.Add((byte)90);

            sendbuffer.Add((byte)128);
            sendbuffer.Add((byte)0x20);
            // The cast wraps for data longer than 255 bytes, so 256 gives 0, while all the bytes
            // are still appended.
            sendbuffer.Add((byte)len);
            for (int i = 0; i < len; i++)
            {
                sendbuffer.Add(userData[i]);
            }
            // The list is turned into an array before the checksum is appended, so the
            // two-argument CheckSum sees only the header, length and data, never its own slot or
            // the terminators.
            sendbuffer.Add(CheckSum(sendbuffer.ToArray(), 0));
            sendbuffer.Add((byte)0x0d);
            sendbuffer.Add((byte)0x0a);
            return sendbuffer.ToArray();
        }


        /// <summary>
        /// Unlike Write_0x20(int, byte[]), this has no node bytes. The length byte does not add 2,
        /// and the checksum follows the data directly at index 8 + len.
        /// </summary>
        public static byte[] Write_0x20(byte[] userData)
        {
            int len = userData.Length;
            List<byte> sendbuffer = new List<byte>();
            sendbuffer.Add((byte)90);
            sendbuffer.Add((byte)90);
            sendbuffer.Add((byte)0X00);
            sendbuffer.Add((byte)0X00);
            sendbuffer.Add((byte)90);

            sendbuffer.Add((byte)128);
            sendbuffer.Add((byte)0x20);
            sendbuffer.Add((byte)len);
            for (int i = 0; i < len; i++)
            {
                sendbuffer.Add(userData[i]);
            }
            // The checksum is taken over the list contents as they stand at this point: the eight
            // header bytes and the data, before the checksum itself and CR LF are added.
            sendbuffer.Add(CheckSum(sendbuffer.ToArray(), 0));
            sendbuffer.Add((byte)0x0d);
            sendbuffer.Add((byte)0x0a);
            return sendbuffer.ToArray();
        }
    }
}
