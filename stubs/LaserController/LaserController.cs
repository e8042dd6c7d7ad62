// Stand-in for the fiber laser's controller, a device these machines lack; it is not the real controller.
// It listens on 127.0.0.1:4196 and answers the read frames SelnoZa.Main sends (AB CD L addr rw cmd data… sum),
// only those addressed to its own module (254 older device, 255 newer), with the reply Main parses
// (AB CD L addr cmd data… sum), its data taken from the state given at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    public class LaserController : IDisposable
    {
        /// <summary>
        /// 指令 -> 数据字节数: 红光开关, 主控板报警, 报警信息, MST, MST2
        /// </summary>
        private static readonly Dictionary<byte, int> Widths = new Dictionary<byte, int>
        {
            { 0x3B, 1 }, { 0x7C, 8 }, { 0x80, 4 }, { 0x87, 4 }, { 0x9C, 2 },
        };

        private readonly byte module;
        private readonly Dictionary<byte, byte[]> state = new Dictionary<byte, byte[]>();
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 4196);

        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="module">254 老设备, 255 新设备</param>
        /// <param name="values">"cmd=value" in hex, e.g. "87=2"; the value is stored little-endian, unset ones are 0</param>
        public LaserController(byte module, params string[] values)
        {
            this.module = module;
            foreach (KeyValuePair<byte, int> w in Widths)
            {
                state[w.Key] = new byte[w.Value];
            }
            foreach (string v in values)
            {
                string[] kv = v.Split('=');
                byte[] data = state[byte.Parse(kv[0], NumberStyles.HexNumber)];
                Array.Copy(BitConverter.GetBytes(ulong.Parse(kv[1], NumberStyles.HexNumber)), data, data.Length);
            }

            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            List<byte> buff = new List<byte>();
            byte[] chunk = new byte[256];
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    int n;
                    while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        buff.AddRange(chunk.Take(n));
                        while (buff.Count >= 3)
                        {
                            if (buff[0] != 0xAB || buff[1] != 0xCD)
                            {
                                buff.RemoveAt(0);
                                continue;
                            }
                            int length = buff[2] + 3;
                            if (buff.Count < length)
                                break;
                            byte[] reply = Answer(buff.GetRange(0, length).ToArray());
                            buff.RemoveRange(0, length);
                            if (reply != null)
                                stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// 读指令的应答, 不是发给本模块或不认识的指令返回null
        /// </summary>
        private byte[] Answer(byte[] frame)
        {
            byte[] data;
            if (frame.Length < 7 || frame[frame.Length - 1] != Sum(frame, frame.Length - 1)
                || frame[3] != module || frame[4] != 1 || !state.TryGetValue(frame[5], out data))
                return null;

            byte[] reply = new byte[6 + data.Length];
            reply[0] = 0xAB;
            reply[1] = 0xCD;
            reply[2] = (byte)(3 + data.Length);
            reply[3] = module;
            reply[4] = frame[5];
            data.CopyTo(reply, 5);
            reply[reply.Length - 1] = Sum(reply, reply.Length - 1);
            return reply;
        }

        private static byte Sum(byte[] bT, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum = sum + bT[i];
            }
            return (byte)sum;
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>
        /// LaserController.exe module [cmd=value ...], e.g. LaserController.exe 254 87=2 7C=2 9C=10
        /// </summary>
        static void Main(string[] args)
        {
            new LaserController(byte.Parse(args[0]), args.Skip(1).ToArray());
            Console.WriteLine("laser controller stand-in, module " + args[0] + ", on 127.0.0.1:4196");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
