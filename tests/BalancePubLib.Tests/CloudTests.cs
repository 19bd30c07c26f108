/*
 * Runs the login, client-info, system-parameter, member and stock-sheet calls of BalancePubLib
 * against the local cloud service and checks what they return. It also checks the static state
 * they leave behind in ClientUserContext, SqlLiteHelper and GloabConfig. Each test begins with
 * StandIns.SignIn() and then calls the business classes directly. Tests that repoint a static
 * address, host or ini path keep the old value and put it back in a finally block, so a failed
 * assertion does not carry the change into later tests.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BalancePubLib.BLL;
using BalancePubLib.DAL;
using BalancePubLib.Enums;
using BalancePubLib.Model;
using BalancePubLib.Model.MemberDto;
using BalancePubLib.Model.Purchase;
using Xunit;

namespace BalancePubLib.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another. These tests need that because
    /// they change shared static state, such as ClientUserContext.Current and
    /// SqlLiteHelper.BranchId, and use the same local database as DownloadTests.
    /// </summary>
    [Collection("LocalStore")]
    public class CloudTests
    {
        [Fact]
        public void OnlineLogin_ThenOfflineLoginWithSavedPassword()
        {
            StandIns.SignIn();
            Assert.Equal(1001, ClientUserContext.Current.User.TenantId);
            Assert.Equal(2001, SqlLiteDal.SqlLiteHelper.BranchId);
            Assert.Equal(OnlineLoginStatus.Successed, ClientUserContext.CurrentAccount.OnlineLoginStatus);
            Assert.Equal("2001", ClientUserContext.Get<ClientParamAccount, string>(f => f.LastLoginBranch, true));
            Assert.Equal("演示生鲜超市", ClientUserContext.Get<Model.Response.LoginResponse, string>(f => f.TenantName));
            // The locally saved password must equal LoginBLL's MD5 form of the plain password.
            // This saved copy is what the offline login further down is checked against.
            Assert.Equal(new LoginBLL().GetEncryptPasswordForMD5(StandIns.Password), SqlLiteDal.SqlLiteHelper.GetOperatorData(1001, 2001, StandIns.OperatorCode, "").Password);

            // 重启后离线登录：上次在线登录的状态不带过来
            ClientUserContext.Current = null;
            // Clearing Current drops the signed-in context, so this login has to rebuild it from
            // the local store; the last argument false selects the offline path.
            var offline = StandIns.Login(StandIns.OperatorCode, StandIns.Password, false);
            Assert.True(offline.Success, offline.Message);
            Assert.Equal("总店", ClientUserContext.Current.User.BranchName);
            Assert.NotEqual(OnlineLoginStatus.Successed, ClientUserContext.CurrentAccount.OnlineLoginStatus);

            // After Delete, GetOperatorData finds no local row for the operator and returns null.
            new LoginBLL().Delete(StandIns.TenantCode, StandIns.OperatorCode);
            Assert.Null(SqlLiteDal.SqlLiteHelper.GetOperatorData(1001, 2001, StandIns.OperatorCode, ""));
        }

        [Fact]
        public void WrongPassword_IsRefusedOnlineAndOffline()
        {
            StandIns.SignIn();
            var online = StandIns.Login(StandIns.OperatorCode, "wrong", true);
            Assert.False(online.Success);
            Assert.Equal("用户不存在或密码错误", online.Message);

            // The two paths word the refusal differently, and the offline text ends with "!". Both
            // strings are pinned exactly.
            var offline = StandIns.Login(StandIns.OperatorCode, "wrong", false);
            Assert.False(offline.Success);
            Assert.Equal("用户不存在或密码错误!", offline.Message);
        }

        [Fact]
        public void UnreachablePlatform_FailsHandshakeAndLogin()
        {
            StandIns.SignIn();
            // GetField with default binding flags finds the public static field named by nameof.
            // GetValue(null) and SetValue(null) read and write it on the type itself, and the old
            // value is kept so finally can restore it.
            var platform = typeof(ApiAddress).GetField(nameof(ApiAddress.DEFINITIZED_PLATFORM_API_ADDRESS));
            var saved = platform.GetValue(null);
            // Port 1 on loopback serves as an address where the connection fails, so the handshake
            // must come back with a nonzero Code.
            platform.SetValue(null, "http://127.0.0.1:1/platform/");
            try
            {
                var login = new LoginBLL();
                string errorMessage = "";
                Assert.NotEqual(0, login.ShankeHands(StandIns.TenantCode, "1002", ref errorMessage).Code);
                // 本地没有该操作员时离线登录先握手，握手失败则登录失败
                login.Delete(StandIns.TenantCode, "1002");
                // Operator 1002 has just been removed locally, so this offline login (last
                // argument false) cannot use a saved password and must fail with some message.
                var result = login.LoginRequest(PosLoginType.Normal, StandIns.TenantCode, 0, "1002", "abc", false);
                Assert.False(result.Success);
                Assert.NotEmpty(result.Message);
            }
            finally
            {
                platform.SetValue(null, saved);
            }
        }

        [Fact]
        public void ClientInfoAndCloudSettings()
        {
            StandIns.SignIn();
            var login = new LoginBLL();
            DateTime serverDate = DateTime.MinValue;
            string errorMessage = "";
            Assert.True(login.GetClientInfo(ref serverDate, ref errorMessage), errorMessage);
            // Only the date part is compared, so the server's time of day does not matter.
            Assert.Equal(DateTime.Today, serverDate.Date);
            Assert.Equal("2.0.0.0", login.ToolLowestVersion(ToolType.ElectronicScale2));
            var messages = login.GetRotationChart().List;
            // The titles must arrive in this order, and the second message keeps its ImageUrl as
            // the relative path it was given.
            Assert.Equal(new[] { "系统维护通知", "新功能上线" }, messages.Select(f => f.Title));
            Assert.Equal("upload/message/2.png", messages[1].ImageUrl);

            // 登录进行中的调用等登录完成后再访问接口
            ClientUserContext.CurrentAccount.OnlineLoginStatus = OnlineLoginStatus.LoggingIn;
            // The delayed task sets the status to Successed after about 300 ms. The call on the
            // next line must wait for it and still return the version. Wait then makes sure the
            // change has run before the test goes on.
            var loggedIn = Task.Delay(300).ContinueWith(_ => ClientUserContext.CurrentAccount.OnlineLoginStatus = OnlineLoginStatus.Successed);
            Assert.Equal("2.0.0.0", login.ToolLowestVersion(ToolType.ElectronicScale2));
            loggedIn.Wait();

            // 网关返回的不是JSON：按连接失败处理，不向调用方抛出
            var gateway = new HttpListener();
            gateway.Prefixes.Add("http://127.0.0.1:18097/");
            gateway.Start();
            gateway.BeginGetContext(ar =>
            {
                var context = gateway.EndGetContext(ar);
                byte[] page = Encoding.UTF8.GetBytes("<html>502 Bad Gateway</html>");
                context.Response.StatusCode = 502;
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }, null);
            var savedHost = HttpHelper.WebApiHost;
            HttpHelper.WebApiHost = "http://127.0.0.1:18097/";
            try
            {
                Assert.Equal("", login.ToolLowestVersion(ToolType.ElectronicScale2));
            }
            finally
            {
                // Restoring the host and closing the listener in finally frees port 18097 and
                // sends later calls back to the normal API, even when the assertion above fails.
                HttpHelper.WebApiHost = savedHost;
                gateway.Close();
            }
        }

        [Fact]
        public void GetSystemParamRemote_StoresScaleSettings()
        {
            StandIns.SignIn();
            var savedIni = GloabConfig.IniFilePath;
            var savedTool = GloabConfig.ToolType;
            // A fresh temp file takes the ini writes, so the Settings values that
            // GetSystemParamRemote stores land there and not in the configured ini file.
            GloabConfig.IniFilePath = System.IO.Path.GetTempFileName();
            GloabConfig.ToolType = ToolType.ElectronicScale2;
            try
            {
                new LoginBLL().GetSystemParamRemote();
                Assert.Equal("3", SqlLiteDal.SqlLiteHelper.GetSysParm("pos_plu_freshqty"));
                Assert.Equal("22", SqlLiteDal.SqlLiteHelper.GetSysParm("pos_plu_freshno"));
                Assert.Equal("1", GloabConfig.GetLocalSysParam("Settings", "IsUseSpecialPrice", "", GloabConfig.IniFilePath));
                // The fresh-quantity value stored as pos_plu_freshqty is expected again on
                // CurrentScaleElectronic.
                Assert.Equal("3", ClientUserContext.CurrentScaleElectronic.PosPluFreshQty);
            }
            finally
            {
                GloabConfig.IniFilePath = savedIni;
                GloabConfig.ToolType = savedTool;
            }
        }

        [Fact]
        public void MemberQuery_DecodesSavingAmount()
        {
            StandIns.SignIn();
            var helper = new MemberHelper();
            var response = helper.GetMemberInfo(new MemberGetRequest { CardNo = "880001" });
            Assert.Equal(0, response.Code);
            // SavingRemainAmt arrives encoded, and MemberSavingAmountEncrypt turns it back into a
            // decimal: 150.50 for card 880001. An empty string gives 0 instead of an error.
            Assert.Equal(150.50m, MemberHelper.MemberSavingAmountEncrypt(response.Member.SavingRemainAmt));
            Assert.Equal(0m, MemberHelper.MemberSavingAmountEncrypt(""));
            // An unknown card number gives Code 1 instead of 0.
            Assert.Equal(1, helper.GetMemberInfo(new MemberGetRequest { CardNo = "000000" }).Code);
        }

        [Fact]
        public void StockSheetQueries()
        {
            StandIns.SignIn();
            var helper = new PurchaseHelper();
            // With PageSize 1 the list holds one sheet, while TotalCount still counts both sheets
            // of branch 2001. So the total is not the page length.
            var list = helper.GetStockSheetListQuery(new GetStockSheetListRequest { PageNumber = 1, PageSize = 1, BranchId = "2001" });
            Assert.Equal(2, list.TotalCount);
            Assert.Single(list.StockSheetList);
            // Details are fetched by the sheet's master Id, and both of its detail rows must come
            // back.
            var details = helper.GetStockSheetDetailListQuery(new GetStockSheetDetailListRequest { MasterId = 7001 });
            Assert.Equal(2, details.Details.Count);
        }
    }
}
