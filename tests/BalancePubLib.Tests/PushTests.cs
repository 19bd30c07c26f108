/*
 * End-to-end check that messages published to a local RabbitMQ broker reach the SQLite store
 * through DataService and MQMsgManager. The test signs in, downloads base data with TransferBll,
 * points the current host settings at the broker, starts the receiver and then publishes one
 * message per routing key. It then polls the tables until each change shows up. The finally block
 * closes the receiver and MQMsgManager whether or not the asserts pass.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using BalancePubLib.BLL;
using BalancePubLib.Common;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using RabbitMQ.Client;
using Xunit;

namespace BalancePubLib.Tests
{
    [Collection("LocalStore")]
    public class PushTests
    {
        private static void Publish(string routingKey, string json)
        {
            // Opens a new broker connection for each message and disposes it right after the
            // publish.
            var factory = new ConnectionFactory { HostName = "127.0.0.1", UserName = "guest", Password = "guest" };
            using (var connection = factory.CreateConnection())
            using (var channel = connection.CreateModel())
            {
                // amq.direct is the broker's built-in direct exchange, so a message reaches a
                // queue only if that queue is bound with exactly this routing key.
                channel.BasicPublish("amq.direct", routingKey, null, Encoding.UTF8.GetBytes(json));
            }
        }

        /// <summary>
        /// Polls every 300 ms for up to 40 s, then asserts once more, so a condition met at the
        /// last moment still passes and a timeout fails.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(40))
            {
                Thread.Sleep(300);
            }
            Assert.True(condition());
        }

        private static long Count(string sql)
        {
            return Convert.ToInt64(SqlLiteDal.GetSingle(sql));
        }

        [Fact]
        public void PushedMessages_ReachTheLocalStore()
        {
            StandIns.SignIn();
            // Clearing BreakPoint and transfer 7001 means the download below and the transfer push
            // start with no local rows for them.
            SqlLiteDal.ExcuteSQL("delete from BreakPoint; delete from TransferInfo where TransferId=7001");
            var bll = new TransferBll();
            foreach (DownSetting step in bll.GetDownList())
            {
                bll.Down(step);
            }
            // Category 13 changes in the cloud only after the download, so it can reach the local
            // table only through the CategoryKey message, which carries no entity data.
            StandIns.Cloud("upsert", "{\"List\":\"Categories\",\"Row\":{\"Id\":13,\"Code\":\"03\",\"Name\":\"推送类别\",\"ParentId\":0,\"Status\":1,\"SortNo\":3}}");
            var host = ClientUserContext.CurrentHost;
            host.RabbitPushServer = "127.0.0.1";
            host.PushServerUserName = "guest";
            host.PushServerPassword = "guest";

            DataService.Start();
            try
            {
                Assert.True(DataService.IsRunningReceive());
                Assert.Equal(RabbitHelper.InitializtionStatus.Initialized, RabbitHelper.RabbitEngineStatus);

                // The unbound message goes first; its delete of item 302 is checked last, after
                // the other waits have given the broker time to deliver it.
                Publish("Unbound_T001", "{\"PushDataType\":0,\"Operator\":\"Delete\",\"EntityId\":[302]}");
                Publish("ItemKey_T001", "{\"PushDataType\":0,\"Operator\":\"Delete\",\"EntityId\":[301]}");
                Publish("CategoryKey_T001", "{\"PushDataType\":1,\"Operator\":\"Update\"}");
                // Adding transfer 7001 with task 7101 must create both a TransferInfo row and a
                // ScaleTransTask row.
                Publish("ScaleTransfer_T001_001", "{\"PushDataType\":7,\"Operator\":\"Add\",\"EntityList\":[{\"TransferId\":7001,\"SheetNo\":\"CS-PUSH-1\",\"TransferType\":\"1\",\"Status\":\"1\",\"Tasks\":[{\"TaskId\":7101,\"ScaleName\":\"S01\",\"ScaleIP\":\"127.0.0.1\",\"ScalePort\":\"18090\",\"Status\":\"1\"}]}]}");

                WaitFor(() => Count("select count(*) from Items where Id=301") == 0);
                WaitFor(() => "推送类别".Equals(SqlLiteDal.GetSingle("select Name from Categories where Id=13")));
                WaitFor(() => Count("select count(*) from ScaleTransTask where TransferId=7001 and TransferTaskId=7101") == 1);
                Assert.Equal("CS-PUSH-1", SqlLiteDal.GetSingle("select TransferNo from TransferInfo where TransferId=7001"));
                // 未绑定的路由键不会送达
                Assert.Equal(1, Count("select count(*) from Items where Id=302"));
            }
            finally
            {
                // 与程序退出时一样关闭接收和消息处理定时器，测试结束卸载时不留下运行中的定时器
                DataService.Close();
                MQMsgManager.Instance.Close();
            }
            // After Close the receiver must report that it has stopped.
            Assert.False(DataService.IsRunningReceive());
        }
    }
}
