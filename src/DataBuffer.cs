/*
 * Rebuilds whole packets from the raw TCP byte stream. addBuffer appends received bytes to one
 * array. Once 7 head bytes are buffered, getData learns the full packet length and returns a copy
 * of one complete packet, shifting any leftover bytes to the front. _bufLen counts buffered bytes,
 * and _dataLen is the pending packet's total length, or 0 while unknown. getData returns null
 * until a full packet is present, so callers loop until null.
 */
using System;
using System.IO;


public class DataBuffer
    {
        //缓冲区
        private byte[] _dataBuf;
        //包的大小
        private int _dataLen;
        //缓冲大小
        private int _bufLen;
        private const int BUFLEN_CONST = 32;
        
        public DataBuffer()
        {
            this._dataBuf = new byte[32 * 1024];
            this._bufLen = 0;
            //一个数据包的长度
            this._dataLen = 0;
        }

        private void readDataLen()
        {
            if (this._bufLen >= 7)
            {
                byte[] temp = new byte[7];
                Array.Copy(this._dataBuf, 0, temp, 0, 7);

                if (temp.Length == 7)
                {
                    HeadInfo head = new HeadInfo(temp);
                    // A negative length, or one whose sum with the 7-byte head would overflow int,
                    // drops everything buffered and throws; a valid Len of 10 gives a packet of 17
                    // bytes.
                    if (head.Len < 0 || head.Len > int.MaxValue - 7)
                    {
                        this._bufLen = 0;
                        this._dataLen = 0;
                        throw new InvalidDataException("invalid packet length: " + head.Len);
                    }
                    this._dataLen = 7 + head.Len;
                }
            }
        } 

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        public void addBuffer(byte[] buf, int len)
        {
            // When buffered plus new bytes pass 32, the array is replaced by one exactly that long
            // holding the old contents, so the copy below always fits.
            if (this._bufLen + len > BUFLEN_CONST)
            {
                byte[] newBuf = this._dataBuf;
                this._dataBuf = new byte[this._bufLen + len];
                Array.Copy(newBuf, 0, this._dataBuf, 0, _bufLen);
            }            
            Array.Copy(buf, 0, this._dataBuf, this._bufLen, len);
            this._bufLen += len;
        }

        /// <summary>
        /// 获取缓冲区数据
        /// </summary>
        /// <returns>返回一条数据包，如果null,则说明缓冲区数据不够</returns>
        public byte[] getData()
        {
            byte[] buf = null;

            //还没有读取到数据长度
            if (this._dataLen == 0)
            {
                this.readDataLen();
            }

            //数据长度,如果dataLen大于0,且小于缓存区中的长度
            if (this._dataLen > 0 && this._dataLen <= this._bufLen)
            {
                buf = new byte[this._dataLen];
                Buffer.BlockCopy(this._dataBuf,0, buf, 0, this._dataLen);
               

                //如果属于正好一条数据包
                if (this._dataLen == this._bufLen)
                {
                    this._dataLen = 0;
                    this._bufLen = 0;
                }
                else
                {
                    //数据移位
                    byte[] temp = new byte[this._bufLen - this._dataLen];
                    // Example: with 25 bytes buffered and a 17-byte packet pending, 8 bytes
                    // remain; they move to index 0, _bufLen becomes 8 and _dataLen resets, so the
                    // next call reads a fresh head.
                    Buffer.BlockCopy(this._dataBuf, this._dataLen, temp, 0, this._bufLen - this._dataLen);
                    Buffer.BlockCopy(temp, 0, this._dataBuf, 0, this._bufLen - this._dataLen);

                    this._bufLen = this._bufLen - this._dataLen;
                    this._dataLen = 0;
                }
            }
            return buf;
        }
    }
