/*
 * Manages one TCP client socket: it connects with a short repeated retry loop, reports attempt
 * progress through a static counter, and offers reconnect, ping, polling receive and send. Data
 * passed through Send and ReceiveMessage is also handed to optional callbacks with a timestamp.
 * Methods return null, false or an error text instead of throwing.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace SelnoZa
{
    class SocketClass
    {
        /// <summary>
        /// 连接端SOCKET
        /// </summary>
        public Socket clientSocket;

        /// <summary>
        /// Stored by ConnectToServer and reused by ReconnectToServer and IsPingOK, so those two
        /// depend on a connect having been attempted first.
        /// </summary>
        private string targetIP;

        /// <summary>
        /// Static, so every instance shares it. It counts from 1 to 50 as connect attempts are
        /// made, and is set to 50 on success.
        /// </summary>
        public static int nProgress;

        /// <summary>
        /// 发生数据流事件触发的委托
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="data">数据</param>
        public delegate void dDataFlow(DateTime dt, byte[] data);
        /// <summary>
        /// 发送数据事件
        /// </summary>
        public event dDataFlow CallBack_Send;
        /// <summary>
        /// 接收数据事件
        /// </summary>
        public event dDataFlow CallBack_Receive;

        /// <summary>
        /// 连接IP
        /// </summary>
        public string ConnectToServer(string ip, string strPort)
        {
            try
            {
                targetIP = ip;

                // Up to 50 attempts, each on a new socket, because a socket that failed its
                // connect is closed and cannot be reused.
                for (int i = 0; i < 50; i++)
                {
                    clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    IAsyncResult result = clientSocket.BeginConnect(IPAddress.Parse(ip), Convert.ToInt32(strPort), null, null);
                    // Waits only 1 ms for the connect to finish; together with the 10 ms sleep,
                    // each failed attempt takes a little over 11 ms.
                    bool success = result.AsyncWaitHandle.WaitOne(1, true);


                    Thread.Sleep(10);

                    nProgress = (i + 1);
                    // DoEvents lets a WinForms UI repaint, for example to show nProgress, while
                    // this loop blocks the calling thread.
                    Application.DoEvents();

                    if (!success)
                    {
                        clientSocket.Close();
                    }
                    else
                    {
                        if (clientSocket.Connected)
                        {
                            nProgress = 50;

                            return null;
                        }
                        else
                        {
                            clientSocket.Close();
                        }
                    }

                }

                // Reached after all 50 attempts fail. A bad IP string or port text throws before
                // any attempt and returns the exception message instead.
                return "连接失败";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// 重新连接至服务器
        /// </summary>
        /// <param name="strPort"></param>
        /// <returns></returns>
        /// 
        public string ReconnectToServer(string strPort)
        {
            // The old socket is closed first, then the connect reuses the stored targetIP with the
            // new port string.
            Close();
            return ConnectToServer(targetIP, strPort);
        }

        
        /// <summary>
        /// 测试网络是否可联通
        /// </summary>
        /// <returns></returns>
        public bool IsPingOK()
        {
            try
            {
                Ping m_Ping = new Ping();
                // A 1 ms timeout. Any exception, for example when no IP has been stored yet,
                // returns false.
                PingReply m_PingReply = m_Ping.Send(targetIP, 1);
                if (m_PingReply.Status == IPStatus.Success)
                {
                    return true;
                }
                else { return false; }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            try
            {
                if (clientSocket != null)
                {
                    clientSocket.Close();
                    clientSocket.Dispose();
                    // Setting the field to null makes repeated Close calls do nothing. After this,
                    // ReceiveMessage returns null and Send returns false, because the null socket
                    // throws inside their try blocks.
                    clientSocket = null;
                }
            }
            catch (Exception ex)
            {
            }

        }

        public byte[] ReceiveMessage()
        {
            try
            {
                if (clientSocket.Connected)
                {
                    // Reads only the bytes already available, without blocking; it returns null
                    // when there are none.
                    int _dataSize = clientSocket.Available;
                    if (_dataSize > 0)
                    {

                        byte[] data = new byte[_dataSize];
                        clientSocket.Receive(data);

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
                clientSocket.Send(data);
                // The send callback fires only after Send returns without an exception.
                if (CallBack_Send != null) { CallBack_Send(DateTime.Now, data); }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

    }
}
