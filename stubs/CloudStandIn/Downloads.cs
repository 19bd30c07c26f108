// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 资料下载（DownloadApi）：普通名返回 JSON；"zlib" 前缀名返回 zlib 压缩的 JSON；只给会话所属租户（及门店）的行
    public static class Downloads
    {
        // 接口名 → 数据列表、计算方式、应答里的列表字段
        // inc：时间戳增量；total：时间戳增量带 Total；start：按 StartId；all：全部；ops：操作员
        private static readonly string[][] Table =
        {
            new[] { "client/clientitems/categories", "Categories", "inc", "Categories" },
            new[] { "client/clientitems/brands", "Brands", "inc", "List" },
            new[] { "client/clientitems/itemmultcodes", "ItemMultcodes", "inc", "List" },
            new[] { "client/clientitems/pubplans", "PubPlans", "inc", "List" },
            new[] { "client/clientitems/items", "Items", "total", "Items" },
            new[] { "client/clientitems/itemaddendums", "ItemAddendums", "total", "ItemAddendums" },
            new[] { "client/clientitems/vendors", "Vendors", "start", "Vendors" },
            new[] { "client/clientitems/itemcolors", "ItemColors", "start", "ItemColors" },
            new[] { "client/clientitems/itemsizes", "ItemSizes", "start", "ItemSizes" },
            new[] { "client/clientpromotionactivity/queryrules", "PlanRules", "all", "Data" },
            new[] { "client/clientsystem/payments", "Payments", "all", "Payments" },
            new[] { "client/clientsystem/posclients", "PosClients", "all", "PosClients" },
            new[] { "client/clientmember/scoresettings", "ScoreSettings", "all", "ScoreSettings" },
            new[] { "client/clientmember/scorewaydetail", "ScoreWayDetail", "all", "ScoreWayDetail" },
            new[] { "client/clientmember/membercategories", "MemberCategories", "all", "Categories" },
            new[] { "client/clientsystem/operators", "", "ops", "Operators" },
        };

        public static Reply Handle(CloudState state, string api, JObject body)
        {
            int slash = api.LastIndexOf('/');
            bool zlib = api.Substring(slash + 1).StartsWith("zlib");
            string[] entry = Table.FirstOrDefault(e => e[0] == (zlib ? api.Remove(slash + 1, 4) : api));
            if (entry == null)
            {
                return null;
            }
            Session session = state.CheckSession(body);
            JObject json = session == null ? CloudState.LoginInvalid() : Build(state, session, entry, body);
            return zlib ? new Reply { Raw = Util.Zlib(new UTF8Encoding(false).GetBytes(json.ToString(Formatting.None))) } : Reply.Ok(json);
        }

        // 会话租户的行：带 TenantId 的须为本租户，带 BranchId 的须为本门店
        public static IEnumerable<JObject> Rows(CloudState state, Session s, string list)
        {
            return state.Rows(list).Children<JObject>().Where(r => (r["TenantId"] == null || Util.L(r["TenantId"]) == Util.L(s.Tenant["Id"]))
                && (r["BranchId"] == null || Util.L(r["BranchId"]) == Util.L(s.Branch["Id"])));
        }

        private static JObject Build(CloudState state, Session s, string[] entry, JObject req)
        {
            string list = entry[1], kind = entry[2], field = entry[3];
            JObject o = new JObject { ["Code"] = 0 };
            int count = (int)Util.L(req["RequestCount"]);
            switch (kind)
            {
                case "ops":
                    o[field] = Operators(s.Tenant);
                    return o;
                case "all":
                    o[field] = new JArray(Rows(state, s, list).Select(r => Out(state, list, r)));
                    return o;
                case "start":
                    IEnumerable<JObject> after = Rows(state, s, list).Where(r => Util.L(r["Id"]) > Util.L(req["StartId"])).OrderBy(r => Util.L(r["Id"]));
                    JArray rows = new JArray((count > 0 ? after.Take(count) : after).Select(r => Out(state, list, r)));
                    o[field] = rows;
                    o["Count"] = rows.Count;
                    return o;
            }

            // 时间戳增量：Ts > 请求 Timestamp，按 Ts、Id 排序，最多 RequestCount 条
            long since = Util.L(req["Timestamp"]);
            List<JObject> matching = Rows(state, s, list).Where(r => Util.L(r["Ts"]) > since).OrderBy(r => Util.L(r["Ts"])).ThenBy(r => Util.L(r["Id"])).ToList();
            List<JObject> page = count > 0 ? matching.Take(count).ToList() : matching;
            // 分页未取完时，删除记录只给到本页最后的 Ts，免得时间戳越过未下载的行
            long cut = page.Count < matching.Count ? Util.L(page.Last()["Ts"]) : long.MaxValue;
            List<JObject> deleted = state.Deleted(list).Children<JObject>()
                .Where(d => Util.L(d["Ts"]) > since && Util.L(d["Ts"]) <= cut).ToList();
            long timestamp = page.Concat(deleted).Select(r => Util.L(r["Ts"])).DefaultIfEmpty(since).Max();
            JArray data = new JArray(page.Select(r => Out(state, list, r)));
            JArray deletedIds = new JArray(deleted.Select(d => Util.L(d["Id"])));
            o[field] = data;
            o["Count"] = data.Count;
            o["Timestamp"] = timestamp;
            if (kind == "inc")
            {
                o["DeleteData"] = deletedIds;
                o["MaxDeleteId"] = state.Deleted(list).Children<JObject>().Select(d => Util.L(d["Id"])).DefaultIfEmpty(0).Max();
            }
            else
            {
                o["Total"] = matching.Count;
                o[list == "Items" ? "DeletedItemIds" : "BranchCode"] = list == "Items" ? deletedIds : s.Branch["Code"];
            }
            return o;
        }

        // 输出一行：RowTimestamp 取 Ts，商品补上类别、品牌的编码和名称
        private static JObject Out(CloudState state, string list, JObject row)
        {
            JObject r = (JObject)row.DeepClone();
            if (list == "Items" || list == "ItemAddendums" || list == "ItemMultcodes")
            {
                r["RowTimestamp"] = Util.L(row["Ts"]);
            }
            if (list == "Items")
            {
                JObject category = Find(state, "Categories", r["CategoryId"]);
                JObject brand = Find(state, "Brands", r["BrandId"]);
                r["CategoryCode"] = category?["Code"] ?? r["CategoryCode"];
                r["CategoryName"] = category?["Name"] ?? r["CategoryName"];
                r["BrandCode"] = brand?["Code"] ?? r["BrandCode"];
                r["BrandName"] = brand?["Name"] ?? r["BrandName"];
            }
            return r;
        }

        private static JObject Find(CloudState state, string list, JToken id)
        {
            return id == null || id.Type == JTokenType.Null ? null : state.Rows(list).Children<JObject>().FirstOrDefault(x => Util.L(x["Id"]) == Util.L(id));
        }

        // 操作员下载：由租户的操作员算出，密码为本地存储用的 MD5(密码+盐) 大写十六进制
        private static JArray Operators(JObject tenant)
        {
            JArray result = new JArray();
            foreach (JObject op in CloudState.Operators(tenant))
            {
                JObject branch = CloudState.Branch(tenant, Util.L(op["BranchId"])) ?? new JObject();
                string hash = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes((string)op["Password"] + "YOUR_PASSWORD_SALT"))).Replace("-", "");
                result.Add(new JObject
                {
                    ["Id"] = op["Id"], ["TenantId"] = tenant["Id"], ["TenantCode"] = tenant["Code"], ["Code"] = op["Code"],
                    ["Name"] = op["Name"], ["Password"] = hash, ["BranchId"] = branch["Id"], ["BranchCode"] = branch["Code"],
                    ["BranchName"] = branch["Name"], ["Status"] = "Y", ["IsCashier"] = op["IsCashier"] ?? "Y", ["PosGrant"] = op["PosGrant"] ?? 0,
                    ["DiscountLimit"] = op["DiscountLimit"] ?? 100, ["UpdateTime"] = "2024-01-01T00:00:00"
                });
            }
            return result;
        }
    }
}
