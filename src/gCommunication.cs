/*
 * Puts a serial port and a TCP socket behind one interface, and builds, sends and collects two
 * frame formats. ConnectToServer must run first: it sets the mode field, which Send,
 * ReceiveMessage and Close consult, and it wires the transport's callbacks to this class's own
 * events. ComReadWrite builds the short frame with an 8-bit sum, and CombineCmd_Now builds the
 * longer frame with CRC-16/Modbus; both hand the frame to Send. Replies are gathered by polling
 * ReceiveMessage in Delay_Sleep or Delay_Sleep_45, which end on CRC or CRC_45W respectively.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace SelnoZa
{
    class gCommunication
    {
        public enum Mode
        { COM,IP}
        /// <summary>
        /// Null until ConnectToServer sets it; while it is null, Send, ReceiveMessage and Close
        /// match no branch and do nothing.
        /// </summary>
        Mode? mode = null;

        //串口 
        public SerialClass serial;
        //网口
        public SocketClass socket;
        /// <summary>
        /// Stored on connect and reused by every reconnect in Send and ReceiveMessage; in COM mode
        /// it is stored but never read.
        /// </summary>
        public string strTargetPort;

        /// <summary>
        /// 数据流
        /// </summary>
        public event dDataFlow CallBack_Send;
        public event dDataFlow CallBack_Receive;
        /// <summary>
        /// Subscribers receive the time and the bytes of each transfer that the active transport
        /// reports.
        /// </summary>
        public delegate void dDataFlow(DateTime dt, byte[] data);
        /// <summary>
        /// Relays transport callbacks to this class's subscribers; the null check keeps a transfer
        /// with no subscriber from throwing a NullReferenceException.
        /// </summary>
        private void Record_Receive(DateTime dt, byte[] data)
        {
            if (CallBack_Receive != null)
            {
                CallBack_Receive(dt, data);
            }
        }
        private void Record_Send(DateTime dt, byte[] data)
        {
            if (CallBack_Send != null)
            {
                CallBack_Send(dt, data);
            }
        }


        /// <summary>
        /// 连接方法
        /// </summary>
        /// <param name="name">com名或者IP</param>
        /// <param name="port">Port</param>
        public string ConnectToServer(Mode setMode,string name,string strPort)
        {
            // The serial object is created once and reused on later COM connects, so its handlers
            // are attached only once. In IP mode a new socket object is made on every call, and
            // its handlers are attached after the connect attempt, so they cover traffic from then
            // on. The transport's result string is returned, and any exception is turned into its
            // message text.
            try
            {
                #region =======判断连接方式========

                string result = "";
                mode = setMode;
                strTargetPort = strPort;
                //串口形式
                if (mode == Mode.COM)
                {
                    if (serial == null)
                    {
                        serial = new SerialClass();
                        serial.CallBack_Receive += new SerialClass.dDataFlow(Record_Receive);
                        serial.CallBack_Send += new SerialClass.dDataFlow(Record_Send);
                    }


                    result = serial.Open(name);
                }
                //网口形式
                else if (mode == Mode.IP)
                {
                    socket = new SocketClass();

                    result = socket.ConnectToServer(name, strPort);

                    socket.CallBack_Receive += new SocketClass.dDataFlow(Record_Receive);
                    socket.CallBack_Send += new SocketClass.dDataFlow(Record_Send);
                }

                return result;
                #endregion
            }
            catch (Exception e) { return e.Message; }
        }


        /// <summary>
        /// 发送方法
        /// </summary>
        public void Send(byte[] data)
        {
            // In IP mode, if the client reports not connected or the first send fails, the socket
            // is reconnected with strTargetPort and the data is sent once more; there are no
            // further retries. Any exception, including one from a reconnect, is shown in a
            // message box instead of being thrown.
            try
            {
                bool result = false;
                if (mode == Mode.COM)
                {
                    if (serial != null)
                    {
                        if (serial.Send(data))
                        { result = true; }
                    }
                }
                else if (mode == Mode.IP)
                {
                    if (socket != null)
                    {
                        if (socket.clientSocket != null)
                        {
                            if (socket.clientSocket.Connected)
                            {
                                if (socket.Send(data))
                                { result = true; }
                                else 
                                {
                                    socket.ReconnectToServer(strTargetPort);
                                    if (socket.Send(data))
                                    { result = true; }
                                }
                            }
                            else 
                            {
                                socket.ReconnectToServer(strTargetPort);
                                if (socket.Send(data))
                                { result = true; }
                            }
                        }
                    }
                }


                if (!result) { }
            }
            catch (Exception ex)
            {
                MessageBox.Show("发送失败！\n\n详细信息：\n" + ex.Message);
            }
        }

        /// <summary>
        /// 接收方法
        /// </summary>
        public byte[] ReceiveMessage()
        {
            // Returns null when no mode is set, when the serial object is missing or closed, or
            // when the socket or its client is missing. A disconnected client is reconnected once
            // before the read.
            if (mode == Mode.COM)
            {
                if (serial != null)
                {
                    if (serial.sp.IsOpen)
                    {
                       return serial.Receive();
                    }
                }
            }
            else if (mode == Mode.IP)
            {
                if (socket != null)
                {
                    if (socket.clientSocket != null)
                    {
                        if (socket.clientSocket.Connected)
                        {
                            return socket.ReceiveMessage();
                        }
                        else 
                        {
                            socket.ReconnectToServer(strTargetPort);
                            return socket.ReceiveMessage();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 断开连接方法
        /// </summary>
        public void Close()
        {
             // Only the transport of the current mode is closed, so a serial port opened before a
             // switch to IP mode is not closed by this call.
             if (mode == Mode.COM)
            {
                if (serial != null)
                {
                    serial.Close();
                }
            }
            else if (mode == Mode.IP)
            {
                if (socket != null)
                {
                    socket.Close();
                }
            }
        }

        /// <summary>
        /// 查询状态
        /// </summary>
        public bool getStatus()
        {
            // Looks only at the socket, so in COM mode it returns false unless a socket remains
            // from an earlier IP connect.
            if (socket != null && socket.clientSocket != null)
                return this.socket.clientSocket.Connected;
            else
                return false;
        }
         /// <summary>
        /// 查询是否在线
        /// </summary>
        public bool getPing()
        {
            if (socket != null)
                return socket.IsPingOK();
            else
                return false;
        }


        /// <summary>
        /// 生成通讯协议数据包
        /// </summary>
        /// <param name="mod">模块</param>
        /// <param name="cmdType">w/r</param>
        /// <param name="cmd">指令</param>
        /// <param name="dataToWrite">数据</param>
        public void ComReadWrite(byte mod, DataPra.ReadWriteEnum cmdType, DataPra.ComAdr cmd, byte[] dataToWrite)
        {
            // The frame is 7 + N bytes: AB CD, length 4 + N, module, read/write, command, N data
            // bytes, then the low byte of the sum of all earlier bytes. Example: module 101, Read
            // and CMD_Pout with no data gives AB CD 04 65 01 37; those bytes sum to 537 (0x219),
            // so the checksum byte is 0x19. Null data sends no payload, and for N above 251 the
            // length byte wraps.
            int dataLength = 0;
            int iFlagToSum;
            if (dataToWrite != null)
            {
                dataLength = dataToWrite.Length;//获取数据的长度
            }
            byte[] buff = new byte[7 + dataLength];//获取数据包
            buff[0] = 0XAB;
            buff[1] = 0XCD;
            buff[2] = (byte)(4 + dataLength);
            buff[3] = mod;
            buff[4] = Convert.ToByte(cmdType);
            buff[5] = Convert.ToByte(cmd);
            if (dataToWrite != null)                                                //dataToWrite不为空放入数据
            {
                for (int i = 0; i < dataToWrite.Length; i++)
                {
                    buff[6 + i] = dataToWrite[i];//从第六个开始放
                }
            }
            //从0到倒数二 的 字节总和
            iFlagToSum = 0;
            for (int i = 0; i < buff.Length - 1; i++)
            {
                iFlagToSum = iFlagToSum + buff[i];
            }
            //放入检验码
            buff[buff.Length - 1] = (byte)iFlagToSum;

            Send(buff);

        }
        /// <summary>
        /// 和校验
        /// </summary>
        /// <param name="bT"></param>
        /// <returns></returns>
        public bool CRC(byte[] bT)
        {
            // Needs at least 5 bytes; it compares the last byte with the low 8 bits of the sum of
            // all other bytes, which is what ComReadWrite appends.
            if (bT == null || bT.Length < 5)
                return false;

            int sum = 0;

            for (int i = 0; i < bT.Length - 1; i++)
            {
                sum = sum + bT[i];
            }
            if (bT[bT.Length - 1] == (byte)sum)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks the CombineCmd_Now format: CRC-16/Modbus over all but the last two bytes, which
        /// must hold the CRC low byte then the high byte.
        /// </summary>
        public  bool CRC_45W(byte[] bT)
        {
            if (bT == null || bT.Length < 5)
                return false;

            byte crcH, crcL;
            CRC16_Modbus(bT, bT.Length - 2, out crcH, out crcL);
            if (bT[bT.Length - 2] == crcL && bT[bT.Length - 1] == crcH)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reused across calls: each call clears the list and restarts the timer, and the result is
        /// a fresh array from ToArray.
        /// </summary>
        private Stopwatch stopWatch_Sleep = new Stopwatch();
        private List<Byte> byGetData = new List<Byte>();
        /// <summary>
        /// Blocks for up to the given milliseconds, polling ReceiveMessage and calling
        /// Application.DoEvents on each pass so the window keeps processing messages. It stops as
        /// soon as one chunk on its own, or all chunks so far together, pass CRC. It returns
        /// everything gathered, including earlier chunks; on timeout that may be a partial or empty
        /// array, but never null.
        /// </summary>
        public byte[] Delay_Sleep(int milliseconds)
        {
            byGetData.Clear();
            stopWatch_Sleep.Restart();
            byte[] buff = null;
            while (stopWatch_Sleep.ElapsedMilliseconds < milliseconds)
            {
                buff = ReceiveMessage();
                if (buff != null)
                {
                    if (CRC(buff))
                    {
                        byGetData.AddRange(buff);
                        break;
                    }
                    else
                    {
                        byGetData.AddRange(buff);
                        if (CRC(byGetData.ToArray()))
                        {
                            break;
                        }
                    }
                }
                Application.DoEvents();
            }
            stopWatch_Sleep.Stop();
            return byGetData.ToArray();
        }

        private Stopwatch stopWatch_Sleep_45 = new Stopwatch();
        private List<Byte> byGetData_45 = new List<Byte>();
        /// <summary>
        /// Same loop as Delay_Sleep with its own timer and buffer, but it ends on CRC_45W, so it
        /// suits replies in the CombineCmd_Now format.
        /// </summary>
        public byte[] Delay_Sleep_45(int milliseconds)
        {
            byGetData_45.Clear();
            stopWatch_Sleep_45.Restart();
            byte[] buff = null;
            while (stopWatch_Sleep_45.ElapsedMilliseconds < milliseconds)
            {
                buff = ReceiveMessage();
                if (buff != null)
                {
                    if (CRC_45W(buff))
                    {
                        byGetData_45.AddRange(buff);
                        break;
                    }
                    else
                    {
                        byGetData_45.AddRange(buff);
                        if (CRC_45W(byGetData_45.ToArray()))
                        {
                            break;
                        }
                    }
                }
                Application.DoEvents();
            }
            stopWatch_Sleep_45.Stop();
            return byGetData_45.ToArray();
        }


        /// <summary>
        /// The frame is 11 + N bytes: AB CD, a zero byte, the module, a big-endian length of 2 + N
        /// that counts the command bytes and the data, the type, the command high then low, the
        /// data, then the CRC low then high. Example: CMD_Alarm_PS1 with no data gives length bytes
        /// 00 02 and command bytes 0x61 0x01, with the CRC taken over the first 9 bytes.
        /// </summary>
        public void CombineCmd_Now(byte mod, DataPra1.ReadWriteEnum cmdType, DataPra1.CmmdEnum cmd, byte[] dataToWrite)
        {
            int dataLength = 2;
            byte CrcH, CrcL;
            if (dataToWrite != null)
            {
                dataLength += dataToWrite.Length;//获取数据的长度
            }
            byte[] buff = new byte[9 + dataLength];//获取数据包
            buff[0] = 0XAB;
            buff[1] = 0XCD;
            buff[2] = 0;
            buff[3] = mod;
            buff[4] = (byte)(dataLength / 256);
            buff[5] = (byte)(dataLength % 256);
            buff[6] = Convert.ToByte(cmdType);
            buff[7] = Convert.ToByte(((int)cmd) / 256);
            buff[8] = Convert.ToByte(((int)cmd) % 256);
            if (dataToWrite != null)                                                //dataToWrite不为空放入数据
            {
                for (int i = 0; i < dataToWrite.Length; i++)
                {
                    buff[9 + i] = dataToWrite[i];//从第九个开始放
                }
            }
            // The CRC covers everything before its own two bytes and is stored low byte first, the
            // order CRC_45W expects.
            CRC16_Modbus(buff, buff.Length - 2,out CrcH, out CrcL);
            buff[buff.Length-2] =CrcL;
            buff[buff.Length-1] =CrcH;
            if (cmd == DataPra1.CmmdEnum.CMD_Multiple_Instructions)
            {
                Send(buff);
            }
            else
            {
                Send(buff);
            }
        }
        /// <summary>
        /// 计算出校验位
        /// </summary>
        /// <param name="data">需要校验的字节</param>
        /// <param name="len">长度</param>
        /// <param name="high">高位</param>
        /// <param name="low">低位</param>

        public static void CRC16_Modbus(byte[] data, int len, out byte high, out byte low)
        {
            // Shorthand overload that starts at index 0.
            CRC16_Modbus(data, 0, len, out high, out low);
        }
        /// <summary>
        /// 计算出校验位
        /// </summary>
        /// <param name="data">需要校验的字节</param>
        /// <param name="startIndex">开始位</param>
        /// <param name="len">长度</param>
        /// <param name="high">高位</param>
        /// <param name="low">低位</param>
        public static void CRC16_Modbus(byte[] data, int startIndex, int len, out byte high, out byte low)
        {
            // CRC-16/Modbus: start at 0xFFFF and XOR in each byte, then for each of its 8 bits
            // shift right and XOR with the reflected polynomial 0xA001 whenever the bit shifted
            // out was 1. The bytes from startIndex to startIndex + len - 1 must exist, or the
            // indexing throws.
            int wCrc = 0xFFFF;
            for (int i = startIndex; i < startIndex + len; i++)
            {
                wCrc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    int detal = wCrc & 1;//为1就是溢位了
                    wCrc >>= 1;
                    wCrc &= 0x7fff;
                    if (detal == 1) { wCrc ^= 0xA001; }
                    wCrc &= 0xffff;
                }
            }
            // The result is split into high and low bytes; callers in this class write the low
            // byte before the high byte.
            high = (byte)((wCrc >> 8) & 0xff);
            low = (byte)(wCrc & 0xff);
        }

    }
}
