/*
 * Holds one shared RabbitMQ connection factory, connection and channel for the process.
 * CreateConnectionFactory must run first. OpenChannel then closes whatever was open and opens a
 * fresh connection and channel for a queue. IsRuning checks that both are still open for that
 * queue, and CloseCon releases them. Opening and closing share one lock, so they cannot
 * interleave.
 */
using RabbitMQ.Client;

namespace BalancePubLib.Common
{
    /// <summary>
    /// RabbitMQ 连接管理
    /// </summary>
    public static class RabbitBuilder
    {
        private static readonly object _lockObj = new object();
        private static ConnectionFactory _factory;
        private static IConnection _connection;
        private static IModel _channel;
        private static string _queueName;

        /// <summary>
        /// 是否已创建连接工厂
        /// </summary>
        public static bool HasInitialized
        {
            get { return _factory != null; }
        }

        /// <summary>
        /// 创建连接工厂
        /// </summary>
        /// <param name="host">推送服务器地址，可带端口（host:port）</param>
        public static void CreateConnectionFactory(string host, string userName, string password)
        {
            // A value with one colon, such as X:5673, gives HostName X and Port 5673; without a
            // colon the factory's default port is kept, and a non-numeric port makes int.Parse
            // throw.
            string[] hostPort = host.Split(':');
            var factory = new ConnectionFactory()
            {
                HostName = hostPort[0],
                UserName = userName,
                Password = password ?? "",
                AutomaticRecoveryEnabled = true,
            };
            if (hostPort.Length > 1)
            {
                factory.Port = int.Parse(hostPort[1]);
            }
            _factory = factory;
        }

        /// <summary>
        /// 打开连接和通道，记录所消费的队列
        /// </summary>
        internal static IModel OpenChannel(string queueName)
        {
            lock (_lockObj)
            {
                // Any earlier connection is closed first, so only one channel exists at a time;
                // _factory is used directly, so CreateConnectionFactory must have been called
                // before this.
                CloseCon();
                _connection = _factory.CreateConnection();
                _channel = _connection.CreateModel();
                _queueName = queueName;
                return _channel;
            }
        }

        /// <summary>
        /// 指定队列是否正在接收
        /// </summary>
        public static bool IsRuning(string queueName, string exchange)
        {
            // Reads the fields without taking the lock, and is true only for an open connection
            // and an open channel that were opened for the same queue name.
            return _connection != null && _connection.IsOpen && _channel != null && _channel.IsOpen && _queueName == queueName;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public static void CloseCon()
        {
            lock (_lockObj)
            {
                if (_channel != null && _channel.IsOpen)
                {
                    _channel.Close();
                }
                if (_connection != null && _connection.IsOpen)
                {
                    _connection.Close();
                }
                // The fields are cleared even when already closed, so HasInitialized stays true
                // while IsRuning turns false.
                _channel = null;
                _connection = null;
                _queueName = null;
            }
        }
    }
}
