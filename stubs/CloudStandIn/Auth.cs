// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 握手、登录、云端密码校验、平台消息
    public static class Auth
    {
        // 握手：TenantCode = Encrypt("租户\t操作员")
        public static Reply Shakehands(CloudState state, JObject body)
        {
            string text = Util.Decode((string)body["TenantCode"]) ?? "";
            string[] parts = text.Split('\t');
            JObject tenant = state.TenantByCode(parts[0]);
            if (tenant == null)
            {
                return Reply.Fail("商户号不存在");
            }
            string shakehands = (string)tenant["Code"] + "\t" + Util.RandomHex(8);
            state.Handshakes[shakehands] = (string)tenant["Code"];
            string host = "http://127.0.0.1:" + Program.Port + "/";
            return Reply.Ok(new JObject
            {
                ["Code"] = 0, ["Shakehands"] = shakehands, ["HostName"] = host + "api/", ["LoginHostName"] = host + "passport/",
                ["RabbitPushServer"] = "", ["ProductType"] = ""
            });
        }

        // 平台消息：只给归属、显示方式、发布范围与请求相同，且限制范围与请求有交集的消息
        public static Reply MessageList(CloudState state, JObject body)
        {
            long[] limits = (body["LimitRang"] as JArray ?? new JArray()).Select(Util.L).ToArray();
            JArray list = new JArray(state.Array("Messages").Where(m => Util.L(m["MsgBelong"]) == Util.L(body["MsgBelong"])
                && Util.L(m["MsgShowType"]) == Util.L(body["MsgShowType"]) && Util.L(m["ReleaseRang"]) == Util.L(body["ReleaseRang"])
                && (m["LimitRang"] as JArray ?? new JArray()).Select(Util.L).Any(limits.Contains)));
            return Reply.Ok(new JObject { ["code"] = 0, ["data"] = new JObject { ["List"] = list } });
        }

        // 登录：OperatorCode = Encrypt("N"+代码 或 "Y"+十六进制ID)，Password = Encrypt(密码)
        public static Reply Login(CloudState state, JObject body)
        {
            string handshakeTenant;
            if (!state.Handshakes.TryGetValue((string)body["SessionKey"] ?? "", out handshakeTenant))
            {
                return Reply.Ok(new JObject { ["Code"] = 1, ["ErrorCode"] = "LOGIN_INVALID", ["Message"] = "请先握手", ["AbnormalType"] = 0 });
            }
            JObject tenant = state.TenantByCode((string)body["TenantCode"]);
            if (tenant == null || !string.Equals(handshakeTenant, (string)tenant["Code"], StringComparison.OrdinalIgnoreCase))
            {
                return Reply.Ok(new JObject { ["Code"] = 1, ["Message"] = "商户号不存在", ["AbnormalType"] = 0 });
            }
            string login = Util.Decode((string)body["OperatorCode"]) ?? "", code = login.Length > 0 ? login.Substring(1) : "";
            string password = Util.Decode((string)body["Password"]);
            long id = -1;
            bool byId = login.StartsWith("Y") && long.TryParse(code, System.Globalization.NumberStyles.HexNumber, null, out id);
            JObject op = CloudState.Operators(tenant).FirstOrDefault(o => login.StartsWith("N") ? (string)o["Code"] == code : byId && Util.L(o["Id"]) == id);
            if (op == null || password == null || password != (string)op["Password"])
            {
                return Reply.Ok(new JObject { ["Code"] = 1, ["Message"] = "用户不存在或密码错误", ["AbnormalType"] = 0 });
            }
            JObject branch = CloudState.Branch(tenant, Util.L(op["BranchId"])) ?? new JObject();
            string tenantKey = Util.RandomHex(8), loginCode = Util.RandomHex(8);
            state.Sessions[tenantKey + "|" + loginCode] = new Session { Tenant = tenant, Branch = branch };
            DateTime validDate;
            bool outOfDate = DateTime.TryParse((string)tenant["ValidDate"], out validDate) && validDate.Date < DateTime.Today;
            return Reply.Ok(new JObject
            {
                ["Code"] = 0, ["TenantKey"] = tenantKey, ["LoginCode"] = loginCode,
                ["TenantId"] = tenant["Id"], ["CrmTenantId"] = tenant["CrmTenantId"], ["TenantCode"] = tenant["Code"],
                ["TenantName"] = tenant["Name"], ["ValidDate"] = tenant["ValidDate"], ["IsOutOfValidDate"] = outOfDate,
                ["BranchId"] = branch["Id"], ["BranchCode"] = branch["Code"], ["BranchName"] = branch["Name"],
                ["OperatorId"] = op["Id"], ["OperatorCode"] = op["Code"], ["OperatorName"] = op["Name"],
                ["IsCashier"] = op["IsCashier"] ?? "Y", ["PosGrant"] = op["PosGrant"] ?? 0, ["DiscountLimit"] = op["DiscountLimit"] ?? 100,
                ["FunctionGrants"] = tenant["FunctionGrants"] ?? new JArray(), ["AbnormalType"] = 0
            });
        }

        // 云端密码校验：k = Base64(UTF8("PKV|" + Encrypt("租户ID|操作员ID|密码|ticks")))，应答 true/false
        public static Reply AnonymousCheck(CloudState state, string query)
        {
            // 客户端没有对 k 做 URL 编码，'+' 不能当空格，所以从原始查询串里取
            string k = query.TrimStart('?').Split('&').Where(p => p.StartsWith("k=")).Select(p => Uri.UnescapeDataString(p.Substring(2))).FirstOrDefault();
            try
            {
                string token = Encoding.UTF8.GetString(Convert.FromBase64String(k ?? ""));
                string text = Util.Decode(token.Substring(token.LastIndexOf('|') + 1)) ?? "";
                string[] parts = text.Split('|');
                if (parts.Length >= 4)
                {
                    string password = string.Join("|", parts.Skip(2).Take(parts.Length - 3));
                    JObject tenant = state.TenantById(Util.L(parts[0]));
                    JObject op = tenant == null ? null : CloudState.Operators(tenant).FirstOrDefault(o => Util.L(o["Id"]) == Util.L(parts[1]));
                    return Reply.Ok(new JValue(op != null && (string)op["Password"] == password));
                }
            }
            catch (FormatException)
            {
            }
            return Reply.Ok(new JValue(false));
        }
    }
}
