// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 登录后的会话
    public class Session
    {
        public JObject Tenant, Branch;
    }

    // 数据文件与内存中的状态（会话、握手、任务状态）
    public class CloudState
    {
        public readonly string DataPath;
        public JObject Data;
        public long MaxTs;
        public Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public Dictionary<string, string> Handshakes = new Dictionary<string, string>();
        public Dictionary<string, int> TaskStatus = new Dictionary<string, int>();

        public CloudState(string dataPath)
        {
            DataPath = dataPath;
        }

        // 重新读取数据文件，清空会话和状态
        public void Load()
        {
            Data = (JObject)Util.Parse(File.ReadAllText(DataPath, Encoding.UTF8));
            Sessions.Clear();
            Handshakes.Clear();
            TaskStatus.Clear();
            MaxTs = 0;
            foreach (JProperty list in ((JObject)Data["Lists"]).Properties())
            {
                foreach (JToken row in Rows(list.Name).Concat(Deleted(list.Name)))
                {
                    MaxTs = Math.Max(MaxTs, Util.L(row["Ts"]));
                }
            }
        }

        public IEnumerable<JObject> Array(string name)
        {
            return (Data[name] as JArray ?? new JArray()).Children<JObject>();
        }

        // Lists 下的一个列表 {Rows, Deleted}，名称不分大小写
        public JObject List(string name)
        {
            return ((JObject)Data["Lists"]).Properties().Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value as JObject).FirstOrDefault();
        }

        public JArray Rows(string name)
        {
            return Part(name, "Rows");
        }

        public JArray Deleted(string name)
        {
            return Part(name, "Deleted");
        }

        private JArray Part(string name, string part)
        {
            JObject list = List(name);
            if (list != null && !(list[part] is JArray))
            {
                list[part] = new JArray();
            }
            return list?[part] as JArray ?? new JArray();
        }

        public JObject TenantByCode(string code)
        {
            return Array("Tenants").FirstOrDefault(t => string.Equals((string)t["Code"], code, StringComparison.OrdinalIgnoreCase));
        }

        public JObject TenantById(long id)
        {
            return Array("Tenants").FirstOrDefault(t => Util.L(t["Id"]) == id);
        }

        public static IEnumerable<JObject> Operators(JObject tenant)
        {
            return (tenant["Operators"] as JArray ?? new JArray()).Children<JObject>();
        }

        public static JObject Branch(JObject tenant, long branchId)
        {
            return (tenant["Branches"] as JArray ?? new JArray()).Children<JObject>().FirstOrDefault(b => Util.L(b["Id"]) == branchId);
        }

        // 核对请求体里的 TenantCode 与 SessionKey，失败返回 null
        public Session CheckSession(JObject body)
        {
            Session session;
            if (!Sessions.TryGetValue((string)body["SessionKey"] ?? "", out session))
            {
                return null;
            }
            return string.Equals((string)body["TenantCode"], (string)session.Tenant["Code"], StringComparison.OrdinalIgnoreCase) ? session : null;
        }

        public static JObject LoginInvalid()
        {
            return new JObject { ["Code"] = 1, ["ErrorCode"] = "LOGIN_INVALID", ["Message"] = "登录已失效" };
        }
    }

    public static class Util
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        // 解析 JSON：日期保持字符串，小数用 decimal
        public static JToken Parse(string text)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(text)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                return JToken.ReadFrom(reader);
            }
        }

        // 取整数：数字或数字字符串，其余为 0
        public static long L(JToken token)
        {
            long value;
            if (token != null && (token.Type == JTokenType.Integer || token.Type == JTokenType.Float))
            {
                return (long)token;
            }
            return token != null && token.Type == JTokenType.String && long.TryParse((string)token, out value) ? value : 0;
        }

        // 解码原生库 Encrypt/UsrEncrypt 的输出：十六进制 → 每字节异或 0x5A → UTF-8；非法返回 null
        public static string Decode(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0)
            {
                return null;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b;
                if (!int.TryParse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber, null, out b))
                {
                    return null;
                }
                bytes[i] = (byte)(b ^ 0x5A);
            }
            return Encoding.UTF8.GetString(bytes);
        }

        // 复制一行并去掉内部字段
        public static JObject Without(JObject row, params string[] names)
        {
            JObject copy = (JObject)row.DeepClone();
            foreach (string name in names)
            {
                copy.Remove(name);
            }
            return copy;
        }

        public static string RandomHex(int bytes)
        {
            byte[] data = new byte[bytes];
            random.GetBytes(data);
            return BitConverter.ToString(data).Replace("-", "");
        }

        // zlib 流：头 78 9C + 原始 deflate + Adler-32（大端）
        public static byte[] Zlib(byte[] data)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                memory.Write(new byte[] { 0x78, 0x9C }, 0, 2);
                using (DeflateStream deflate = new DeflateStream(memory, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint a = 1, b = 0;
                foreach (byte x in data)
                {
                    a = (a + x) % 65521;
                    b = (b + a) % 65521;
                }
                memory.Write(new[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a }, 0, 4);
                return memory.ToArray();
            }
        }
    }
}
