using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// Socket网络通讯工具类
    /// </summary>
    public class SocketClientHelper : IDisposable
    {
        #region 字段命名
        /// <summary>
        /// Socket and buffers are static, so this lock makes every Send in the process, from any
        /// instance, run one at a time over the shared socket and receive buffer.
        /// </summary>
        private static readonly object _lock = new object();
        private static byte[] result = new byte[1024];
        private static byte[] resultSM = new byte[1024];
        private static Socket clientSocket;
        #endregion

        #region Public Method

        /// <summary>
        /// 发送数据方法
        /// </summary>
        /// <param name="ip">目的IP</param>
        /// <param name="port">目的port</param>
        /// <param name="data">待发送的数据</param>
        /// <returns></returns>
        public static bool Send(string ip, int port, List<Byte[]> data, ref string errMsg, int timeout = 2000)
        {
            lock (_lock)
            {
                try
                {
                    errMsg = "";
                    // Closes the socket left from an earlier call before the field is replaced.
                    Dispose(true);
                    clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // A malformed or null address throws here, lands in the general catch and
                    // returns false.
                    IPAddress ipAddress = IPAddress.Parse(ip);
                    try
                    {
                        clientSocket.Connect(new IPEndPoint(ipAddress, port));
                    }
                    catch (Exception ex)
                    {
                        errMsg = "连接失败,错误信息: " + ex.Message;
                        return false;
                    }

                    clientSocket.SendTimeout = timeout;
                    clientSocket.ReceiveTimeout = timeout;
                    // Packets go out strictly in list order. Each is followed by at least one
                    // blocking Receive, so the next packet waits for the device's reply, at most
                    // timeout milliseconds.
                    foreach (var item in data)
                    {
                        clientSocket.Send(item);
                        do
                        {
                            int receivedLen = clientSocket.Receive(result);
                            string resStr = Encoding.ASCII.GetString(result, 0, receivedLen);
                        } while (clientSocket.Available > 0);
                    }
                    Dispose(true);
                    return true;
                }
                catch (ObjectDisposedException disposedEx)
                {
                    errMsg = disposedEx.Message;
                    return false;
                }
                catch (SocketException socketEx)
                {
                    errMsg = socketEx.Message;
                    return false;
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    return false;
                }

            }
        }

        #endregion

        #region IDisposable members

        protected static void Dispose(bool disposing)
        {
            // Only a connected socket is shut down, but every socket is closed. The finalizer passes
            // false and never touches the socket.
            if (disposing && clientSocket != null)
            {
                if (clientSocket.Connected)
                {
                    clientSocket.Shutdown(SocketShutdown.Both);
                    Thread.Sleep(10);
                }
                clientSocket.Close();
                clientSocket.Dispose();
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~SocketClientHelper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by the component.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
