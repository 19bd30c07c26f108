// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 传秤任务（ApiHelper）：请求为普通 JSON，不校验会话
    public static class Transfers
    {
        private static readonly string[] StatusNames = { "Init", "WaitExcute", "Excuting", "Excuted", "ExcuteFaild", "Expired", "Cancle" };

        private static bool Mine(JObject row, JObject body)
        {
            return (string)body["TenantId"] == Util.L(row["TenantId"]).ToString() && (string)body["BranchId"] == Util.L(row["BranchId"]).ToString();
        }

        // 按 TaskId 找任务；给了单号字段时须等于该单的 TransferId 或 TransferNo
        private static JObject FindTask(CloudState state, JObject body, string sheetField)
        {
            string sheet = (string)body[sheetField];
            return state.Array("Transfers").Where(t => Mine(t, body) && (string.IsNullOrEmpty(sheet) || sheet == (string)t["TransferId"] || sheet == (string)t["TransferNo"]))
                .SelectMany(t => (t["TransferTasks"] as JArray ?? new JArray()).Children<JObject>())
                .FirstOrDefault(task => (string)task["TransferTaskId"] == (string)body["TaskId"]);
        }

        private static int Status(CloudState state, JObject task)
        {
            int status;
            return state.TaskStatus.TryGetValue((string)task["TransferTaskId"], out status) ? status : (int)Util.L(task["Status"]);
        }

        public static Reply TaskList(CloudState state, JObject body)
        {
            JArray data = new JArray();
            foreach (JObject transfer in state.Array("Transfers").Where(t => Mine(t, body)))
            {
                JObject t = Util.Without(transfer, "TenantId", "BranchId");
                foreach (JObject task in (t["TransferTasks"] as JArray ?? new JArray()).Children<JObject>())
                {
                    task.Remove("Items");
                    task["Status"] = Status(state, task);
                }
                data.Add(t);
            }
            return Reply.Ok(new JObject { ["Code"] = 0, ["Data"] = data });
        }

        public static Reply TaskDetail(CloudState state, JObject body)
        {
            JObject task = FindTask(state, body, "SheetId");
            return task == null ? Reply.Fail("任务不存在") : Reply.Ok(new JObject { ["Code"] = 0, ["Data"] = task["Items"] ?? new JArray() });
        }

        // 更新任务状态：Status 为数字（可为字符串 "3"）或枚举名；TransferNo 可给单号或单 ID
        public static Reply UpdateStatus(CloudState state, JObject body)
        {
            JObject task = FindTask(state, body, "TransferNo");
            if (task == null)
            {
                return Reply.Fail("任务不存在");
            }
            string text = (string)body["Status"] ?? "";
            int status;
            if (!int.TryParse(text, out status))
            {
                status = Array.FindIndex(StatusNames, n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase));
            }
            if (status < 0 || status >= StatusNames.Length)
            {
                return Reply.Fail("状态无效");
            }
            state.TaskStatus[(string)task["TransferTaskId"]] = status;
            return Reply.Ok(new JObject { ["Code"] = 0 });
        }

        public static Reply Scales(CloudState state, JObject body)
        {
            JArray data = new JArray(state.Array("Scales").Where(s => Mine(s, body)).Select(s => Util.Without(s, "TenantId", "BranchId")));
            return Reply.Ok(new JObject { ["Code"] = 0, ["Data"] = data });
        }
    }
}
