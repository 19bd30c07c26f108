/*
 * Runs one scale-transfer pass from the command line: it prepares the local SQLite store, logs in
 * with the given tenant, operator and password, runs every download step, and starts the push
 * service. It then takes the first waiting task, sends that task's items to the scale over a
 * socket and reports the outcome back. The exit code is 2 for missing arguments, 1 for a failed
 * login or send, and 0 when the send succeeds or no task is waiting. The push service is closed in
 * a finally block, so every exit from the task step, including an exception, shuts it down.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using BalancePubLib.BLL;
using BalancePubLib.Common;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using Newtonsoft.Json;

namespace TransferExample
{
    /// <summary>
    /// 示例：传秤服务的宿主程序所做的事。
    /// 用法：mono TransferExample.exe 商户号 操作员 密码
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("用法：TransferExample.exe 商户号 操作员 密码");
                return 2;
            }
            string tenantCode = args[0], operatorCode = args[1], password = args[2];

            SqlLiteDal.InitSQLite();
            Console.WriteLine("本地库：" + SqlLiteDal.GetConnectStr());

            var login = new LoginBLL();
            string errorMessage = "";
            login.ShankeHands(tenantCode, operatorCode, ref errorMessage);
            LoginResultModel result = login.LoginRequest(PosLoginType.Normal, tenantCode, 0, operatorCode, password, true);
            // A failed login returns before the push service starts, so nothing needs closing on
            // this path.
            if (!result.Success)
            {
                Console.WriteLine("登录失败：" + result.Message);
                return 1;
            }
            Console.WriteLine("登录成功：{0} {1}", ClientUserContext.Current.User.TenantName, ClientUserContext.Current.User.BranchName);

            var transfer = new TransferBll();
            // An exception from Down is not caught here, so it ends Main before the push service
            // is started.
            foreach (DownSetting step in transfer.GetDownList())
            {
                Console.WriteLine("下载：" + step.ShowName);
                transfer.Down(step);
            }

            HostParam host = ClientUserContext.CurrentHost;
            // The push server address and credentials come from the application config and are
            // placed on CurrentHost before DataService.Start runs.
            host.RabbitPushServer = ConfigurationManager.AppSettings["RabbitPushServer"];
            host.PushServerUserName = ConfigurationManager.AppSettings["PushServerUserName"];
            host.PushServerPassword = ConfigurationManager.AppSettings["PushServerPassword"];
            DataService.Start();
            Console.WriteLine("推送服务：" + (DataService.IsRunningReceive() ? "已开启" : "未开启"));
            try
            {
                var main = new MainFrmBLL();
                main.GetWaitExcuteTaskApi();
                // Only the first waiting sheet and its first task are handled; when the list is
                // empty, sheet is null and ?. makes task null as well.
                TransferModel sheet = MainFrmBLL.transferData.listWaitExcute.FirstOrDefault();
                TransferTaskModel task = sheet?.TransferTasks.FirstOrDefault();
                if (task == null)
                {
                    Console.WriteLine("没有待执行的传秤任务");
                    return 0;
                }
                main.GetTaskDetailsFromAPI(new GetTaskDetailRequestModel { TenantId = GloabConfig.TenantId, BranchId = GloabConfig.BranchId, SheetId = sheet.TransferId, TaskId = task.TransferTaskId });
                List<ItemInfoModel> items = main.GetTaskDetailsFromDB(sheet.TransferId, task.TransferTaskId);
                // Each item becomes its own UTF-8 JSON packet. unitPrice is the price in
                // hundredths, cut toward zero, so 12.5 gives 1250 and 3.999 gives 399. A
                // non-numeric ItemScaleNo makes int.Parse throw before anything is sent, and then
                // no status is reported.
                var packets = items.Select(item => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new Plu_Sunmi_S2LCC
                {
                    plu = int.Parse(item.ItemScaleNo),
                    itemNo = item.ItemNo,
                    name = item.ItemName,
                    unitPrice = (int)(item.ItemPrice * 100),
                }))).ToList();
                string sendMessage = "";
                bool sent = SocketClientHelper.Send(task.ScaleIp, task.ScalePort, packets, ref sendMessage);
                // The status is sent as the enum's integer value in text form: Excuted on success
                // and ExcuteFaild otherwise.
                main.UpdateTaskStatusAPI(((int)(sent ? TaskStatusEnum.Excuted : TaskStatusEnum.ExcuteFaild)).ToString(), task.TransferTaskId, sheet.TransferId);
                Console.WriteLine("任务 {0}：{1} 个商品发送到 {2}:{3} {4}", task.TransferTaskId, items.Count, task.ScaleIp, task.ScalePort, sent ? "成功" : "失败 " + sendMessage);
                return sent ? 0 : 1;
            }
            finally
            {
                DataService.Close();
                MQMsgManager.Instance.Close();
                Console.WriteLine("推送服务已关闭");
            }
        }
    }
}
