/*
 * Decodes the 7-byte packet head: one type byte, then a 2-byte tag and a 4-byte body length, both
 * big-endian and reversed before BitConverter on a little-endian machine; length bytes 00 00 00 0A
 * give Len 10.
 */
using System;

/// <summary>
/// 服务器在每条消息前添加的头部信息：类型、标记及包体长度。
/// </summary>
public class HeadInfo
    {
        public byte Type;
        public short Tag;
        public int Len;

        public HeadInfo(byte[] buff)
        {
          
            byte[] type = new byte[sizeof(byte)];
            byte[] tag = new byte[sizeof(short)];
            byte[] len = new byte[sizeof(int)];

            //复制数组
            Array.Copy(buff,0,type,0,1);
            Array.Copy(buff,1,tag,0, 2);
            Array.Copy(buff,3,len, 0, 4);

            //字节的排列方式,大端，小端
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tag);
                Array.Reverse(len);
            }

            this.Type = type[0];
            this.Tag = BitConverter.ToInt16(tag,0);
            this.Len = BitConverter.ToInt32(len, 0);
        }
       
    }
