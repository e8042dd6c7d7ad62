/*
 * Wraps one SerialPort with opening helpers that use 8 data bits, no parity and one stop bit. It
 * also provides polling receive and send, and each transfer is passed to optional callbacks with a
 * timestamp. The Open methods return null on success or an error text. After a failed open, sp is
 * replaced by a new, unconfigured port.
 */
using System;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO.Ports;

namespace SelnoZa
{
    class SerialClass
    {

        public SerialPort sp = new SerialPort();

        public event dDataFlow CallBack_Send;
        public event dDataFlow CallBack_Receive;

        /// <summary>
        /// The port name must start with COM, in any letter case; otherwise no port is touched and
        /// error text is returned.
        /// </summary>
        public string Open(string portName)
        {

            if (portName.ToUpper().StartsWith("COM"))
            {
                sp.PortName = portName;
                // This overload always uses 115200 baud; the two-argument overload takes the rate
                // from the caller.
                sp.BaudRate = 115200;
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;

                try
                {
                    sp.Open();
                    return null;
                }
                catch (Exception ex)
                {
                    // The failed port object is replaced, so its name and settings are lost, and a
                    // later Reopen sees the new port's default name.
                    this.sp = new SerialPort();
                    return ex.Message;
                }
            }
            else
            {
                bool nSuccess = false;
                return "端口名错误！";
            }
        }
        //调试用串口
        public string Open(string portName,int buadRate)
        {

            if (portName.ToUpper().StartsWith("COM"))
            {
                sp.PortName = portName;
                sp.BaudRate = buadRate;
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;

                try
                {
                    sp.Open();
                    return null;
                }
                catch (Exception ex)
                {
                    this.sp = new SerialPort();
                    return ex.Message;
                }
            }
            else
            {
                bool nSuccess = false;
                return "端口名错误！";
            }
        }
        //调试用串口
        public string Reopen(int buadRate)
        {

            if (sp.PortName.ToUpper().StartsWith("COM"))
            {
                sp.BaudRate = buadRate;
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;

                try
                {
                    sp.Open();
                    return null;
                }
                catch (Exception ex)
                {
                    this.sp = new SerialPort();
                    return ex.Message;
                }
            }
            else
            {
                bool nSuccess = false;
                return "端口名错误！";
            }
        }
        public void Close()
        {
            try
            {
                if (sp != null)
                {
                    // Exceptions from Close are swallowed; sp keeps the same object, so Reopen or
                    // Send can open it again.
                    sp.Close();
                }
            }
            catch (Exception ex)
            {

            }

            return;
        }

        public byte[] Receive()
        {
            try
            {
                if (sp.IsOpen)
                {
                    // Reads only the bytes already buffered, without waiting. It returns null when
                    // the port is closed, nothing is waiting, or the read throws.
                    int _dataSize = sp.BytesToRead;
                    if (_dataSize > 0)
                    {
                        byte[] data = new byte[_dataSize];
                        sp.Read(data, 0, _dataSize);

                        if (CallBack_Receive != null) { CallBack_Receive(DateTime.Now, data); }

                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return null;
        }

        public bool Send(byte[] data)
        {
            try
            {
                if (sp.IsOpen == false)
                {
                    // Send opens a closed port on demand with its current settings before writing.
                    sp.Open();
                }

                sp.Write(data, 0, data.Length);


                // The send callback fires only after Write returns; any exception makes Send
                // return false without calling it.
                if (CallBack_Send != null) { CallBack_Send(DateTime.Now, data); }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        //回调数据流类
        public delegate void dDataFlow(DateTime dt, byte[] data);
    }
}
