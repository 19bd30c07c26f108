// 替代件：代替门店的条码秤（传秤时的 TCP 对端），供本机运行和测试使用。
// 在 127.0.0.1 上监听，每收到一个数据包就应答 "OK"，并把收到的字节按十六进制逐行追加到记录文件。
// 用法：mono ScaleStandIn.exe [--port 18090] [--log scale-received.txt]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ScaleStandIn
{
    public static class Program
    {
        private static readonly object _lockObj = new object();

        public static void Main(string[] args)
        {
            int port = 18090;
            string log = "scale-received.txt";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--log")
                {
                    log = args[i + 1];
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("scale stand-in listening on 127.0.0.1:{0}, recording to {1}", port, Path.GetFullPath(log));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, log)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client, string log)
        {
            byte[] buffer = new byte[64 * 1024];
            byte[] answer = Encoding.ASCII.GetBytes("OK");
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                int length;
                while ((length = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (_lockObj)
                    {
                        File.AppendAllText(log, BitConverter.ToString(buffer, 0, length).Replace("-", "") + Environment.NewLine);
                    }
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }
    }
}
