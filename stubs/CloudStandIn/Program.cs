// Stands in for the cloud platform and back-office APIs (云平台/后台替身) for local runs and tests.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    // 一次应答：JSON，或原始字节（zlib 下载）
    public class Reply
    {
        public int Status = 200;
        public JToken Json;
        public byte[] Raw;

        public static Reply Ok(JToken json)
        {
            return new Reply { Json = json };
        }

        public static Reply Fail(string message, int status = 200)
        {
            return new Reply { Status = status, Json = new JObject { ["Code"] = 1, ["Message"] = message } };
        }
    }

    public static class Program
    {
        public static int Port = 18080;
        private static CloudState state;

        public static int Main(string[] args)
        {
            string dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clouddata.json");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    Port = int.Parse(args[++i]);
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataPath = Path.GetFullPath(args[++i]);
                }
                else
                {
                    Console.Error.WriteLine("usage: mono CloudStandIn.exe [--port 18080] [--data path/clouddata.json]");
                    return 2;
                }
            }
            state = new CloudState(dataPath);
            state.Load();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Console.WriteLine("cloud stand-in listening on http://127.0.0.1:" + Port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + path);
            Reply reply;
            try
            {
                string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject body = text.Trim().Length == 0 ? new JObject() : Util.Parse(text) as JObject;
                lock (state)
                {
                    reply = body == null ? Reply.Fail("request body is not a JSON object", 400) : Route(path.ToLowerInvariant(), body, request) ?? Reply.Fail("unknown api", 404);
                }
            }
            catch (JsonException ex)
            {
                reply = Reply.Fail("bad json: " + ex.Message, 400);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex);
                reply = Reply.Fail(ex.Message, 500);
            }
            Write(context.Response, reply);
        }

        private static Reply Route(string path, JObject body, HttpListenerRequest request)
        {
            switch (path)
            {
                case "/platform/clientsystem/shakehandspublic": return Auth.Shakehands(state, body);
                case "/platform/message/messagelist": return Auth.MessageList(state, body);
                case "/_test/reset":
                    state.Load();
                    return Reply.Ok(new JObject { ["Code"] = 0 });
                case "/_test/upsert": return TestApi.Upsert(state, body);
                case "/_test/delete": return TestApi.Delete(state, body);
            }
            if (!path.StartsWith("/api/"))
            {
                return null;
            }
            string api = path.Substring(5);
            switch (api)
            {
                case "client/clientsystem/login": return Auth.Login(state, body);
                case "client/clientsystem/anonymouscheckuserinfo": return Auth.AnonymousCheck(state, request.Url.Query);
                case "client/clientsystem/getdogno":
                    // 加密狗校验：一律拒绝
                    return Reply.Fail("未授权", 403);
                case "client/scaletransfer/tasklist": return Transfers.TaskList(state, body);
                case "client/scaletransfer/taskdetail": return Transfers.TaskDetail(state, body);
                case "client/scaletransfer/updatestatus": return Transfers.UpdateStatus(state, body);
                case "client/scaletransfer/scales": return Transfers.Scales(state, body);
            }
            Reply reply = ClientApi.Handle(state, api, body);
            return reply ?? Downloads.Handle(state, api, body);
        }

        private static void Write(HttpListenerResponse response, Reply reply)
        {
            try
            {
                byte[] data = reply.Raw ?? new UTF8Encoding(false).GetBytes(reply.Json.ToString(Formatting.None));
                response.ContentType = reply.Raw != null ? "application/octet-stream" : "application/json; charset=utf-8";
                response.StatusCode = reply.Status;
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
                response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("write failed: " + ex.Message);
            }
        }
    }
}
