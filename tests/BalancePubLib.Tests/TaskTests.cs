/*
 * Checks MainFrmBLL's transfer-task handling against the cloud service, and SocketClientHelper
 * against a listener on port 18090. Each task test signs in again, fetches the waiting list into
 * the static MainFrmBLL.transferData and finds tasks by id with WaitingTask. That list is static,
 * so a new MainFrmBLL doesn't reset it: tests refetch it or clear it themselves. The socket test
 * reads the file named by SCALE_STANDIN_LOG to see the bytes the listener received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BalancePubLib.BLL;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using Xunit;

namespace BalancePubLib.Tests
{
    [Collection("LocalStore")]
    public class TaskTests
    {
        /// <summary>
        /// Flattens the tasks of all waiting transfers and returns the first with this id, or null
        /// if there is none.
        /// </summary>
        private static TransferTaskModel WaitingTask(string taskId)
        {
            return MainFrmBLL.transferData.listWaitExcute.SelectMany(f => f.TransferTasks).FirstOrDefault(f => f.TransferTaskId == taskId);
        }

        [Fact]
        public void TasksAndDetails_ArriveAndAreStored()
        {
            StandIns.SignIn();
            var main = new MainFrmBLL();
            main.GetWaitExcuteTaskApi();
            Assert.NotNull(WaitingTask("6001"));
            Assert.Equal(18090, WaitingTask("6002").ScalePort);

            // Details fetched from the API are stored, then read back by sheet and task id; two
            // items are expected for task 6001.
            main.GetTaskDetailsFromAPI(new GetTaskDetailRequestModel { TenantId = GloabConfig.TenantId, BranchId = GloabConfig.BranchId, SheetId = "5001", TaskId = "6001" });
            var items = main.GetTaskDetailsFromDB("5001", "6001");
            Assert.Equal(2, items.Count);
            Assert.False(string.IsNullOrEmpty(items[0].ItemName));

            // Emptying the static list shows that the task 6002 found next was loaded from the
            // local store, not kept in memory.
            MainFrmBLL.transferData.listWaitExcute.Clear();
            main.GetTaskFromDB("");
            Assert.NotNull(WaitingTask("6002"));

            main.UpdateBaseInfo();
            // Both tasks point at port 18090, so UpdateBaseInfo must leave two ScaleInfo rows on
            // that port.
            Assert.Equal(2L, Convert.ToInt64(SqlLiteDal.GetSingle("select count(*) from ScaleInfo where ScalePort=18090")));
        }

        [Fact]
        public void StatusUpdate_ShowsInTheNextListAndTheStore()
        {
            StandIns.SignIn();
            var main = new MainFrmBLL();
            main.GetWaitExcuteTaskApi();
            // After 6001 is marked executed in the cloud, a refetch must leave it out while 6002
            // stays.
            main.UpdateTaskStatusAPI(((int)TaskStatusEnum.Excuted).ToString(), "6001", "5001");
            main.GetWaitExcuteTaskApi();
            Assert.Null(WaitingTask("6001"));
            Assert.NotNull(WaitingTask("6002"));

            main.UpdateTaskStatusDB("CS20240501001", "6001", "3");
            main.UpdateTramsferStatusDB("5001", "3");
            // Task status lives in ScaleTransTask.Status, and transfer status in TransferInfo's
            // Statu column.
            Assert.Equal("3", SqlLiteDal.GetSingle("select Status from ScaleTransTask where TransferTaskId=6001"));
            Assert.Equal("3", SqlLiteDal.GetSingle("select Statu from TransferInfo where TransferId=5001"));
        }

        [Fact]
        public void Cancel_DropsAWaitingTaskAndKeepsARunningOne()
        {
            StandIns.SignIn();
            var main = new MainFrmBLL();
            var refreshed = new List<bool>();
            // Each RefreshUI call is recorded, so the list shows how many cancellations updated
            // the UI.
            main.RefreshUI = refreshed.Add;
            main.GetWaitExcuteTaskApi();
            Assert.False(main.CheckMissionExcuting());

            // Changing the status in memory is enough to make CheckMissionExcuting true.
            WaitingTask("6001").Status = TaskStatusEnum.Excuting;
            Assert.True(main.CheckMissionExcuting());
            main.CancleMissionByMissionNo("CS20240501001", "6001");
            // A task that is running is not cancelled and stays in the list.
            Assert.NotNull(WaitingTask("6001"));

            main.CancleMissionByMissionNo("CS20240501001", "6002");
            Assert.Null(WaitingTask("6002"));
            // Only the cancel of the waiting task 6002 triggered a refresh.
            Assert.Single(refreshed);
        }

        [Fact]
        public void SocketClientHelper_SendsPacketsInOrderAndFailsOnAClosedPort()
        {
            string log = Environment.GetEnvironmentVariable("SCALE_STANDIN_LOG");
            // Lines already in the log are counted first, so only this send's lines are compared.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            string errMsg = "";
            var packets = new List<byte[]> { Encoding.ASCII.GetBytes("PLU1"), Encoding.ASCII.GetBytes("PLU2") };
            Assert.True(SocketClientHelper.Send("127.0.0.1", 18090, packets, ref errMsg), errMsg);
            var received = File.ReadAllLines(log).Skip(before).ToArray();
            // The listener logs each packet as uppercase hex of its bytes, one line per packet, in
            // the order sent.
            Assert.Equal(new[] { "504C5531", "504C5532" }, received);

            // Nothing listens on 18099, so Send returns false and errMsg starts with the
            // connection-failure prefix.
            Assert.False(SocketClientHelper.Send("127.0.0.1", 18099, packets, ref errMsg));
            Assert.StartsWith("连接失败", errMsg);

            // 设备收下数据包却不应答：超时后失败，不一直等待
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                int port = ((IPEndPoint)silent.LocalEndpoint).Port;
                var sending = Task.Run(() =>
                {
                    string message = "";
                    return SocketClientHelper.Send("127.0.0.1", port, packets, ref message, 500);
                });
                // The 10 s wait bounds the test, so a Send that ignores its 500 timeout fails here
                // instead of hanging.
                Assert.True(sending.Wait(10000));
                Assert.False(sending.Result);
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void GetDogNo_IsRefused()
        {
            StandIns.SignIn();
            // For tenant 1001 GetDogNo is expected to give an empty result.
            Assert.Equal("", new MainFrmBLL().GetDogNo(1001));
        }
    }
}
