using System.Net;
using BalancePubLib.BLL;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using Xunit;

namespace BalancePubLib.Tests
{
    /// <summary>
    /// 测试用：云端替代件（test.sh 启动于 127.0.0.1:18080）的数据操作与登录
    /// </summary>
    internal static class StandIns
    {
        public const string TenantCode = "T001";
        public const string OperatorCode = "1001";
        public const string Password = "123456";

        /// <summary>
        /// 调用替代件的测试接口：reset、upsert（{List,Row}）、delete（{List,Id}）
        /// </summary>
        public static void Cloud(string action, string json = "{}")
        {
            // UploadString POSTs the JSON body; an HTTP error status throws a WebException, which
            // fails the calling test.
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.UploadString("http://127.0.0.1:18080/_test/" + action, json);
            }
        }

        /// <summary>
        /// 握手后登录
        /// </summary>
        public static LoginResultModel Login(string operatorCode, string password, bool online)
        {
            Assert.True(SqlLiteDal.InitSQLite());
            var login = new LoginBLL();
            string errorMessage = "";
            if (online)
            {
                // The handshake runs only for an online login and must return Code 0.
                Assert.Equal(0, login.ShankeHands(TenantCode, operatorCode, ref errorMessage).Code);
            }
            var result = login.LoginRequest(PosLoginType.Normal, TenantCode, 0, operatorCode, password, online);
            // Writes queued during login are flushed here so the caller's reads see them.
            SqlLiteDal.SqlLiteHelper.LayzingCommit();
            return result;
        }

        /// <summary>
        /// 重置替代件数据并在线登录
        /// </summary>
        public static void SignIn()
        {
            Cloud("reset");
            var result = Login(OperatorCode, Password, true);
            // The login's own Message becomes the failure text if sign-in is refused.
            Assert.True(result.Success, result.Message);
        }
    }
}
