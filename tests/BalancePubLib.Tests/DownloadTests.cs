/*
 * Runs TransferBll's download steps against the local cloud service and counts the rows they leave
 * in the SQLite tables. FullDownload is the shared setup: it signs in, empties BreakPoint and runs
 * every step from GetDownList in order, asserting that each one succeeds. The other tests then
 * change data, either in the cloud through StandIns.Cloud or locally through SQL. They run steps
 * again and check which rows end up in the tables, or which exception stops the run.
 */
using System;
using System.Linq;
using BalancePubLib.BLL;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using BalancePubLib.Model.Response;
using Xunit;

namespace BalancePubLib.Tests
{
    /// <summary>
    /// Sharing the LocalStore collection with CloudTests keeps xUnit from running these against the
    /// same database and sign-in state at the same time as those tests.
    /// </summary>
    [Collection("LocalStore")]
    public class DownloadTests
    {
        /// <summary>
        /// Callers pass a bare table name or a table name with a where clause, such as "Items where
        /// Id=302". The text goes straight into the count(*) query, and the result comes back as a
        /// long.
        /// </summary>
        private static long Count(string table)
        {
            return Convert.ToInt64(SqlLiteDal.GetSingle("select count(*) from " + table));
        }

        private static void FullDownload()
        {
            StandIns.SignIn();
            // BreakPoint holds the per-table download position, as read by GetBreakPointTimestamp
            // below. Emptying it makes every step start over, whatever earlier tests left behind.
            SqlLiteDal.ExcuteSQL("delete from BreakPoint");
            var bll = new TransferBll();
            foreach (DownSetting step in bll.GetDownList())
            {
                Assert.True(bll.Down(step));
            }
        }

        [Fact]
        public void FullDownload_FillsTheTables()
        {
            FullDownload();
            Assert.Equal(3, Count("Categories"));
            Assert.Equal(2, Count("Brands"));
            Assert.Equal(3, Count("Vendors"));
            Assert.Equal(2, Count("ItemMultcodes"));
            Assert.Equal(2, Count("ItemColors"));
            Assert.Equal(2, Count("ItemSizes"));
            Assert.Equal(3, Count("Items"));
            // Addendums are counted only for branch 2001, the branch the sign-in lands on.
            Assert.Equal(3, Count("ItemAddendums where BranchId=2001"));
            Assert.Equal(1, Count("PubPlanSheets"));
            Assert.Equal(2, Count("PubPlanDetailBs2 where MasterId=901"));
            Assert.Equal(2, Count("t_pub_plan_rule"));
            // 另一租户的资料不下载
            Assert.Equal(0, Count("Categories where Id=51") + Count("Items where Id=351") + Count("ItemAddendums where Id=851"));
            // A positive Items timestamp shows the run saved a position for the next incremental
            // download.
            Assert.True(SqlLiteDal.SqlLiteHelper.GetBreakPointTimestamp("Items") > 0);
            Assert.True(SqlLiteDal.SqlLiteHelper.IsExistAnHourAgoItem());
        }

        [Fact]
        public void BranchChange_ClearsTheLocalData()
        {
            FullDownload();
            // Operator 1003 signs in online and lands on branch 2002, so the session changes
            // branch.
            var result = StandIns.Login("1003", StandIns.Password, true);
            Assert.True(result.Success, result.Message);
            Assert.Equal(2002, SqlLiteDal.SqlLiteHelper.BranchId);
            // Every listed table, BreakPoint included, must be empty after the change, so the next
            // run downloads the new branch in full.
            foreach (string table in new[] { "Categories", "Items", "ItemAddendums", "PubPlanSheets", "PubPlanDetailBs2", "BreakPoint" })
            {
                Assert.Equal(0, Count(table));
            }
        }

        [Fact]
        public void IncrementalDownload_BringsOnlyTheChanges()
        {
            FullDownload();
            // 本地改动的行在增量下载中不应被覆盖
            SqlLiteDal.ExcuteSQL("update Categories set Name='本地' where Id=11");
            // Category 12 is renamed in the cloud and item 302 is removed there. Category 11 is
            // left as it is in the cloud, so the incremental run has no newer copy of it to write.
            StandIns.Cloud("upsert", "{\"List\":\"Categories\",\"Row\":{\"Id\":12,\"Code\":\"02\",\"Name\":\"改名类别\",\"ParentId\":0,\"Status\":1,\"SortNo\":2}}");
            StandIns.Cloud("delete", "{\"List\":\"Items\",\"Id\":302}");

            var bll = new TransferBll();
            // BreakPoint is not cleared here, so the steps continue from the positions the full
            // download saved. Only the tables are checked afterwards, not the return values.
            foreach (DownSetting step in bll.GetDownList())
            {
                bll.Down(step);
            }

            Assert.Equal("改名类别", SqlLiteDal.GetSingle("select Name from Categories where Id=12"));
            Assert.Equal("本地", SqlLiteDal.GetSingle("select Name from Categories where Id=11"));
            Assert.Equal(0, Count("Items where Id=302"));
            // Removing item 302 must also remove its ItemAddendums rows, and Items drops from 3 to
            // 2.
            Assert.Equal(0, Count("ItemAddendums where MasterId=302"));
            Assert.Equal(2, Count("Items"));
        }

        [Fact]
        public void PagedSteps_GetEveryRow()
        {
            FullDownload();
            SqlLiteDal.ExcuteSQL("delete from Categories; delete from Vendors");
            var bll = new TransferBll();
            // RequestCount 1 asks for one row per request. Getting all 3 categories and all 3
            // vendors back shows each step keeps requesting pages until every row has arrived.
            bll.Down(new DownSetting { DownType = typeof(CategoriesIncResponse), DownConfiguration = new DownloadRequest { RequestCount = 1 } });
            bll.Down(new DownSetting { DownType = typeof(VendorsResponse), DownConfiguration = new DownloadRequest { RequestCount = 1 } });
            Assert.Equal(3, Count("Categories"));
            Assert.Equal(3, Count("Vendors"));

            // 花色与尺码共用一份下载配置：花色翻页不影响尺码的起始ID
            StandIns.Cloud("upsert", "{\"List\":\"ItemSizes\",\"Row\":{\"Id\":5,\"TenantId\":1001,\"Code\":\"Z00\",\"Name\":\"中果\",\"TypeId\":1,\"Ts\":3}}");
            SqlLiteDal.ExcuteSQL("delete from ItemColors; delete from ItemSizes");
            var steps = bll.GetDownList();
            // Colors and sizes share one DownloadRequest, so setting RequestCount on the colors
            // step also sets it for sizes. After colors have paged through their rows, sizes must
            // still return all 3.
            steps.First(f => f.DownType == typeof(ItemColorsResponse)).DownConfiguration.RequestCount = 1;
            bll.Down(steps.First(f => f.DownType == typeof(ItemColorsResponse)));
            bll.Down(steps.First(f => f.DownType == typeof(ItemSizesResponse)));
            Assert.Equal(2, Count("ItemColors"));
            Assert.Equal(3, Count("ItemSizes"));
            SqlLiteDal.ExcuteSQL("delete from ItemSizes where Id=5");
        }

        [Fact]
        public void BranchPriceFailure_StopsTheRun()
        {
            FullDownload();
            // 替代件重置后会话失效，接口返回错误码
            StandIns.Cloud("reset");
            var bll = new TransferBll();
            string reached = null;
            // reached is set before each Down, so after the throw it names the step that threw.
            // Every step before it returned without an exception, even though the session is no
            // longer valid.
            var ex = Assert.Throws<ApplicationException>(() =>
            {
                foreach (DownSetting step in bll.GetDownList())
                {
                    reached = step.ShowName;
                    bll.Down(step);
                }
            });
            // Both the exception text and the step name are pinned exactly.
            Assert.Equal("商品机构价格表下载异常，将终止下载！", ex.Message);
            Assert.Equal("商品机构价格表", reached);
        }
    }
}
