// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 需要会话的后台接口：门店配置、系统参数、最低版本、会员、进货单
    public static class ClientApi
    {
        public static Reply Handle(CloudState state, string api, JObject body)
        {
            Func<CloudState, Session, JObject, JObject> handler;
            switch (api)
            {
                case "client/clientsystem/clientinfo": handler = ClientInfo; break;
                case "client/clientsystem/clientsetting": handler = ClientSetting; break;
                case "client/clientsystem/toollowestversion": handler = LowestVersion; break;
                case "client/clientmember/get": handler = MemberGet; break;
                case "client/clientpurchasein/getstocksheetlist": handler = StockSheetList; break;
                case "client/clientpurchasein/getstocksheetdetaillist": handler = StockSheetDetails; break;
                default: return null;
            }
            Session session = state.CheckSession(body);
            return session == null ? Reply.Ok(CloudState.LoginInvalid()) : Reply.Ok(handler(state, session, body));
        }

        private static JObject ClientInfo(CloudState state, Session s, JObject body)
        {
            // 按 GUID 找 POS，找不到用本店第一台
            List<JObject> pos = Downloads.Rows(state, s, "PosClients").ToList();
            JObject client = pos.FirstOrDefault(p => (string)p["Guid"] == (string)body["GUID"]) ?? pos.FirstOrDefault() ?? new JObject();
            DateTime now = DateTime.Now;
            return new JObject
            {
                ["Code"] = 0, ["PosId"] = client["Id"] ?? 0, ["WarehouseId"] = client["WarehouseId"] ?? s.Branch["WarehouseId"] ?? 0,
                ["WarehouseName"] = s.Branch["WarehouseName"], ["ClientCode"] = client["Code"], ["BillDate"] = now.ToString("yyyy-MM-dd"),
                ["Time"] = now.ToString("HH:mm:ss"), ["BillMaxNo"] = s.Branch["BillMaxNo"] ?? 0, ["Name"] = (string)body["ClientName"] ?? (string)client["Name"]
            };
        }

        private static JObject ClientSetting(CloudState state, Session s, JObject body)
        {
            JObject barcode = (JObject)(s.Tenant["BarcodeScaleSetting"] ?? new JObject()).DeepClone();
            barcode["TenantId"] = s.Tenant["Id"];
            barcode["BranchId"] = s.Branch["Id"];
            return new JObject
            {
                ["Code"] = 0, ["Settings"] = s.Tenant["Settings"] ?? new JArray(),
                ["PromotionPlanSettings"] = new JArray(), ["BarcodeScaleSetting"] = barcode
            };
        }

        private static JObject LowestVersion(CloudState state, Session s, JObject body)
        {
            // ToolType 是枚举，按数字序列化
            string type = Util.L(body["ToolType"]).ToString();
            return new JObject { ["Code"] = 0, ["LowestVersion"] = state.Data["ToolLowestVersions"]?[type] ?? "" };
        }

        private static JObject MemberGet(CloudState state, Session s, JObject body)
        {
            string card = (string)body["CardNo"];
            JObject member = state.Array("Members").FirstOrDefault(m => Util.L(m["TenantId"]) == Util.L(s.Tenant["Id"])
                && !string.IsNullOrEmpty(card) && ((string)m["CardNo"] == card || (string)m["Phone"] == card));
            if (member == null)
            {
                return new JObject { ["Code"] = 1, ["Message"] = "会员不存在" };
            }
            JObject category = state.Rows("MemberCategories").Children<JObject>().FirstOrDefault(c => Util.L(c["Id"]) == Util.L(member["MemberCategoryId"]));
            JObject result = Util.Without(member, "TenantId");
            // 储值余额：Base64(UTF-32 文本)，与 MemberHelper.MemberSavingAmountEncrypt 对应
            foreach (string name in new[] { "SavingRemainAmt", "SavingGiveRemainAmt" })
            {
                string amount = (string)member[name];
                result[name] = string.IsNullOrEmpty(amount) ? null : Convert.ToBase64String(Encoding.UTF32.GetBytes(amount));
            }
            result["HasPassword"] = !string.IsNullOrEmpty((string)member["Password"]);
            result["Password"] = null;
            result["MemberCategoryName"] = category?["Name"];
            return new JObject { ["Code"] = 0, ["Member"] = result, ["MemberCategory"] = category };
        }

        private static IEnumerable<JObject> Sheets(CloudState state, Session s)
        {
            return state.Array("StockSheets").Where(x => Util.L(x["TenantId"]) == Util.L(s.Tenant["Id"]));
        }

        private static JObject StockSheetList(CloudState state, Session s, JObject body)
        {
            IEnumerable<JObject> sheets = Sheets(state, s);
            foreach (string field in new[] { "BranchId", "Status", "TransStatus" })
            {
                string value = (string)body[field];
                sheets = string.IsNullOrEmpty(value) ? sheets : sheets.Where(x => (string)x[field] == value);
            }
            // TransNo：单号或单号前缀（单据类型，如 PI）
            string transNo = (string)body["TransNo"] ?? "";
            sheets = sheets.Where(x => ((string)x["SheetNo"] ?? "").StartsWith(transNo, StringComparison.OrdinalIgnoreCase));
            // 审核日期范围；ApproveDate 为 Unix 秒字符串，未审核的不算在范围内
            DateTime begin, end;
            bool hasBegin = DateTime.TryParse((string)body["ApproveBeginDate"], out begin), hasEnd = DateTime.TryParse((string)body["ApproveEndDate"], out end);
            if (hasBegin || hasEnd)
            {
                sheets = sheets.Where(x => Util.L(x["ApproveDate"]) > 0 && (!hasBegin || UnixDate(x["ApproveDate"]) >= begin) && (!hasEnd || UnixDate(x["ApproveDate"]) <= end));
            }
            List<JObject> all = sheets.OrderBy(x => Util.L(x["Id"])).ToList();
            int size = (int)Util.L(body["PageSize"]), page = Math.Max(1, (int)Util.L(body["PageNumber"]));
            IEnumerable<JObject> rows = size > 0 ? all.Skip((page - 1) * size).Take(size) : all;
            return new JObject { ["Code"] = 0, ["TotalCount"] = all.Count, ["StockSheetList"] = new JArray(rows.Select(x => Util.Without(x, "Details"))) };
        }

        private static DateTime UnixDate(JToken seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Util.L(seconds)).ToLocalTime();
        }

        private static JObject StockSheetDetails(CloudState state, Session s, JObject body)
        {
            JObject sheet = Sheets(state, s).FirstOrDefault(x => Util.L(x["Id"]) == Util.L(body["MasterId"]));
            return new JObject { ["Code"] = 0, ["Details"] = sheet?["Details"] ?? new JArray() };
        }
    }

    // 测试专用接口：改数据
    public static class TestApi
    {
        // 按 Id 插入或替换，新 Ts 大于此前所有 Ts
        public static Reply Upsert(CloudState state, JObject body)
        {
            string name = (string)body["List"];
            JObject row = body["Row"] as JObject;
            if (state.List(name) == null || row == null || row["Id"] == null)
            {
                return Reply.Fail("unknown list or row without Id", 400);
            }
            long id = Util.L(row["Id"]);
            Remove(state.Rows(name), id);
            Remove(state.Deleted(name), id);
            row["Ts"] = ++state.MaxTs;
            state.Rows(name).Add(row);
            return Reply.Ok(new JObject { ["Code"] = 0, ["Ts"] = state.MaxTs });
        }

        // 删除一行并记入 Deleted
        public static Reply Delete(CloudState state, JObject body)
        {
            string name = (string)body["List"];
            long id = Util.L(body["Id"]);
            if (state.List(name) == null || !Remove(state.Rows(name), id))
            {
                return Reply.Fail("unknown list or row", 400);
            }
            Remove(state.Deleted(name), id);
            state.Deleted(name).Add(new JObject { ["Id"] = id, ["Ts"] = ++state.MaxTs });
            return Reply.Ok(new JObject { ["Code"] = 0, ["Ts"] = state.MaxTs });
        }

        private static bool Remove(JArray rows, long id)
        {
            List<JObject> hits = rows.Children<JObject>().Where(r => Util.L(r["Id"]) == id).ToList();
            hits.ForEach(r => r.Remove());
            return hits.Count > 0;
        }
    }
}
