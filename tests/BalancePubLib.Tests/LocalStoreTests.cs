/*
 * Exercises the local SQLite store through SqlLiteDal and the per-tenant settings in
 * ClientUserContext, along with the deferred write queue, menu-click counting and month-old
 * cleanup built on that store. SqlLiteHelper.TenantId and ClientUserContext.Current are static and
 * several tests change them, so the tests share state. Because of this, the LocalStore collection
 * makes xUnit run these classes one after another, never in parallel. Tests clear the tables they
 * count before inserting, so rows left by other tests don't change the totals.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BalancePubLib.BLL;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using BalancePubLib.Model.Response;
using Xunit;

namespace BalancePubLib.Tests
{
    [Collection("LocalStore")]
    public class LocalStoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one: InitSQLite
        /// must succeed on an existing database, and the tenant goes back to 1001 after any test
        /// that switched it.
        /// </summary>
        public LocalStoreTests()
        {
            Assert.True(SqlLiteDal.InitSQLite());
            SqlLiteDal.SqlLiteHelper.TenantId = 1001;
        }

        [Fact]
        public void InitSQLite_CreatesTablesAndCanRunAgain()
        {
            // A second InitSQLite on a database that already has its tables must still return
            // true.
            Assert.True(SqlLiteDal.InitSQLite());
            Assert.True(SqlLiteDal.TestLite(SqlLiteDal.GetConnectStr()));
            foreach (var table in new[] { "SysParms", "BreakPoint", "Operators", "LoginLogs", "ScaleInformations", "PosMenuClickStatistics", "Categories", "Items", "TransferInfo", "ScaleTransTask", "ScaleTransTaskDetails", "t_pub_plan_rule" })
            {
                // {0} is bound to the first extra argument rather than formatted into the text;
                // count(*) comes back as a long, hence 1L.
                Assert.Equal(1L, SqlLiteDal.GetSingle("select count(*) from sqlite_master where type='table' and name={0}", table));
            }
            // 升级字段
            var columns = SqlLiteDal.ExcuteSql("PRAGMA table_info(ScaleInfo)");
            Assert.Contains(columns.Rows.Cast<DataRow>(), r => r["name"].ToString() == "ScaleCode");
        }

        [Fact]
        public void SqlLiteDal_ReadsAndWritesWithPlaceholdersAndTransactions()
        {
            // The parameterless ExcuteSQL empties the table so the Single check below counts only
            // this test's rows.
            SqlLiteDal.ExcuteSQL("delete from ItemColors");
            SqlLiteDal.WithSqliteTrans(tran => SqlLiteDal.ExecuteSql("insert into ItemColors(Id,TenantId,Code,Name,Type) values({0},{1},{2},{3},{4})", tran, 1, 1001, "01", "红", 2));
            // When the delegate throws, the exception reaches the caller and the insert of row 2
            // is rolled back, which is why only one row is found afterwards.
            Assert.Throws<InvalidOperationException>(() => SqlLiteDal.WithSqliteTrans(tran =>
            {
                SqlLiteDal.ExecuteSql("insert into ItemColors(Id,TenantId,Code,Name) values({0},{1},{2},{3})", tran, 2, 1001, "02", "蓝");
                throw new InvalidOperationException();
            }));

            var colors = SqlLiteDal.GetList<ItemColor>("select * from ItemColors where TenantId={0}", 1001);
            Assert.Single(colors);
            // The Type column maps to a nullable byte on ItemColor.
            Assert.Equal((byte?)2, colors[0].Type);
            Assert.Equal("红", SqlLiteDal.GetModel<ItemColor>("select * from ItemColors where Code={0}", "01").Name);
            // With no matching row GetModel gives null for a class type; for int it gives 1 from
            // count(*) and 0 when nothing matches.
            Assert.Null(SqlLiteDal.GetModel<ItemColor>("select * from ItemColors where Code={0}", "99"));
            Assert.Equal(1, SqlLiteDal.GetModel<int>("select count(*) from ItemColors"));
            Assert.Equal(0, SqlLiteDal.GetModel<int>("select Id from ItemColors where Code={0}", "99"));
            // 有参数但语句中没有占位符
            Assert.Throws<Exception>(() => SqlLiteDal.GetSingle("select count(*) from ItemColors", 1));
        }

        [Fact]
        public void ClientUserContext_KeepsParametersPerTenantAndTenantFree()
        {
            ClientUserContext.Set<ClientParamSale, string>(f => f.ClientCode, "C01");
            Assert.Equal("C01", ClientUserContext.Get<ClientParamSale, string>(f => f.ClientCode));
            Assert.Equal("C01", ClientUserContext.Get<ClientParamSale>().ClientCode);
            // Switching to tenant 1002 hides the value: the whole-object Get has a null
            // ClientCode, while the selector Get turns the missing string into "".
            SqlLiteDal.SqlLiteHelper.TenantId = 1002;
            Assert.Null(ClientUserContext.Get<ClientParamSale>().ClientCode);
            Assert.Equal("", ClientUserContext.Get<ClientParamSale, string>(f => f.ClientCode));

            var account = new ClientParamAccount { IsOutOfValidDate = true, LoginType = PosLoginType.Normal, LastLoginBranch = "7" };
            // The true flag stores the group without a tenant, since it was written under 1002 and
            // is read back under 1001; SetAsync only queues it, and SetSyncCommit writes it.
            ClientUserContext.SetAsync<ClientParamAccount>(account, true);
            ClientUserContext.SetSyncCommit();
            SqlLiteDal.SqlLiteHelper.TenantId = 1001;
            var back = ClientUserContext.Get<ClientParamAccount>(true);
            Assert.True(back.IsOutOfValidDate);
            // IsPayFor was never set, so it reads back as false.
            Assert.False(back.IsPayFor);
            Assert.Equal(PosLoginType.Normal, back.LoginType);
            Assert.Equal("7", ClientUserContext.Get<ClientParamAccount, string>(f => f.LastLoginBranch, true));
            Assert.Equal("", ClientUserContext.Get<HostParam, string>(f => f.RabbitPushServer, true));

            // 颜色按读取时的"r,g,b"格式保存
            ClientUserContext.Set(new LabelColorParam { Back = Color.FromArgb(255, 0, 0) });
            // ToArgb is compared because Color equality also compares how the color was created,
            // not only its channels.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), ClientUserContext.Get<LabelColorParam>().Back.ToArgb());

            // 已有租户时通过setter换上新的实例
            ClientUserContext.Current = new ClientUserContext();
            Assert.NotNull(ClientUserContext.CurrentHost);
        }

        /// <summary>
        /// Parameter group defined only by this test, to check that a Color property survives a
        /// save and a read.
        /// </summary>
        public class LabelColorParam
        {
            public Color Back { get; set; }
        }

        [Fact]
        public void DeferredQueue_LandsAfterLayzingCommit()
        {
            // The random suffix keeps keys apart between runs, so the LIKE count later matches
            // only this run's rows.
            var key = "Lazy" + Guid.NewGuid().ToString("N").Substring(0, 8);
            SqlLiteDal.SqlLiteHelper.SetSysParmAsync(key, "v1", "Settings");
            // Before LayzingCommit the queued value is not in the table, so the given default
            // "none" comes back.
            Assert.Equal("none", SqlLiteDal.SqlLiteHelper.GetSysParm(key, "none", false));
            SqlLiteDal.SqlLiteHelper.LayzingCommit();
            Assert.Equal("v1", SqlLiteDal.SqlLiteHelper.GetSysParm(key));

            // 多个线程同时入队
            Parallel.For(0, 4, t =>
            {
                for (int i = 0; i < 300; i++)
                {
                    SqlLiteDal.SqlLiteHelper.SetSysParmAsync(key + "_" + t + "_" + i, "v", "Settings");
                }
            });
            SqlLiteDal.SqlLiteHelper.LayzingCommit();
            Assert.Equal(1200L, SqlLiteDal.GetSingle("select count(*) from SysParms where KeyId like {0}", key + "_%"));

            // 失败的语句记入错误日志
            SqlLiteDal.ExecuteSqlAsync("insert into Missing" + key + " values(1)");
            SqlLiteDal.SqlLiteHelper.LayzingCommit();
            string errorLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyyMMdd") + ".Error.txt");
            Assert.Contains("Missing" + key, File.ReadAllText(errorLog));
        }

        [Fact]
        public void MenuClick_SecondClickSameDayCounts()
        {
            // Tenant 3003 keeps these click rows apart from other tests' rows.
            ClientUserContext.Current.User = new LoginResponse { TenantId = 3003 };
            SqlLiteDal.ExcuteSQL("delete from PosMenuClickStatistics");
            FuncHelper.InsertOrUpdateLocalMenuClick(MenuClickEnum.Login, "first");
            // Two clicks on the same day must update one row to ClickCount 2, not add a second
            // row.
            FuncHelper.InsertOrUpdateLocalMenuClick(MenuClickEnum.Login, "second");
            var rows = SqlLiteDal.ExcuteSql("select * from PosMenuClickStatistics where TenantId=3003");
            Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal(2L, Convert.ToInt64(rows.Rows[0]["ClickCount"]));
            Assert.Equal("独立传称工具登录", rows.Rows[0]["MenuName"]);
        }

        [Fact]
        public void DeleteDataMonthAgo_RemovesOnlyOldRowsAndLogs()
        {
            SqlLiteDal.ExcuteSQL("delete from ScaleTransTask");
            SqlLiteDal.ExcuteSQL("delete from ScaleTransTaskDetails");
            // Task 11 is 40 days old and task 12 is new; only 11 should leave both tables.
            foreach (var task in new[] { (11, DateTime.Now.AddDays(-40)), (12, DateTime.Now) })
            {
                // These inserts bind named SQLiteParameter values instead of {n} placeholders.
                SqlLiteDal.ExecuteSql("insert into ScaleTransTask(TransferId,TransferTaskId,CreateDate,Status) values(1,@Id,@Date,'0')", new[] { new SQLiteParameter("@Id", task.Item1), new SQLiteParameter("@Date", task.Item2) });
                SqlLiteDal.ExecuteSql("insert into ScaleTransTaskDetails(TransferId,TransferTaskId,ItemNo) values(1,@Id,'001')", new[] { new SQLiteParameter("@Id", task.Item1) });
            }
            // 程序按启动目录下的 Log 清理日志文件
            string folder = Path.Combine(System.Windows.Forms.Application.StartupPath, "Log");
            Directory.CreateDirectory(folder);
            // fresh lies in the same folder as old and differs only in its write time, so the
            // cleanup must judge by age, not by name.
            string old = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".txt"), fresh = old + ".txt";
            File.WriteAllText(old, "");
            File.WriteAllText(fresh, "");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-40));

            new LoginBLL().DeleteDataMonthAgo();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(fresh));
            File.Delete(fresh);

            // group_concat returns "12" only when task 12 is the one row left; Convert then gives
            // 12.
            Assert.Equal(12L, Convert.ToInt64(SqlLiteDal.GetSingle("select group_concat(TransferTaskId) from ScaleTransTask")));
            Assert.Equal(12L, Convert.ToInt64(SqlLiteDal.GetSingle("select group_concat(TransferTaskId) from ScaleTransTaskDetails")));
        }
    }
}
