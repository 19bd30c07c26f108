/*
 * Local SQLite data layer built on the inherited SqlLiteDal helpers: placeholder queries through
 * Execute and GetSingle, named-parameter ExecuteSql, WithSqliteTrans and a delayed statement
 * queue. Most queries are scoped by the TenantId and BranchId properties, so these must be set
 * before use; TenantId 0 marks tenant-independent system parameters. Downloaded master data goes
 * through Import, which in one WithSqliteTrans call can wipe the tenant's rows, upserts rows
 * mapped from object properties by ImportRows, deletes removed IDs and records a BreakPoint for
 * the next incremental download. Transfer sheets and tasks are saved from the API or from push
 * messages and read back by GetTaskFromDB, which hands them to ApiHelper.SetWaitExcute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using BalancePubLib.BLL;
using BalancePubLib.Model;
using BalancePubLib.Model.Response;
using Newtonsoft.Json;

namespace BalancePubLib.DAL
{
    /// <summary>
    /// 本地SQLite业务数据操作（通过 SqlLiteDal.SqlLiteHelper 实例调用）
    /// </summary>
    public class SqlLiteHelper : SqlLiteDal
    {
        /// <summary>
        /// 当前租户ID，不区分租户的参数以0保存
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 当前门店ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// The placeholder order is tenant, key, value, type, menu. Both the immediate and the
        /// delayed save use this statement, and insert or replace overwrites a row that conflicts
        /// on a unique key of SysParms instead of failing.
        /// </summary>
        private const string SetSysParmSql = "insert or replace into SysParms(TenantId,KeyId,KeyValue,Type,Menu) values({0},{1},{2},{3},{4})";

        #region 系统参数

        /// <summary>
        /// 获取当前租户的参数值，没有时返回空字符串
        /// </summary>
        public string GetSysParm(string key)
        {
            return GetSysParm(TenantId.ToString(), key, "");
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="ignoreTenant">true时取不区分租户的参数</param>
        public string GetSysParm(string key, string defaultValue, bool ignoreTenant)
        {
            // ignoreTenant true reads the row stored under TenantId 0, the same slot that
            // SetSysParm writes when its ignoreTenant is true.
            return GetSysParm((ignoreTenant ? 0 : TenantId).ToString(), key, defaultValue);
        }

        /// <summary>
        /// 获取指定租户的参数值，没有时返回默认值
        /// </summary>
        public string GetSysParm(string tenantId, string key, string defaultValue)
        {
            // tenantId must be numeric text because of long.Parse; a missing row and a NULL value
            // both return defaultValue.
            object value = GetSingle("select KeyValue from SysParms where TenantId={0} and KeyId={1}", long.Parse(tenantId), key);
            return value == null || value == DBNull.Value ? defaultValue : value.ToString();
        }

        /// <summary>
        /// 获取某一参数类型的全部参数（列KeyId、KeyValue）
        /// </summary>
        public DataTable GetSysParmList(string settingModel, bool ignoreTenant)
        {
            // Tenant and type are bound as named parameters; ignoreTenant true lists the
            // tenant-independent rows stored under 0.
            return GetData("select KeyId,KeyValue from SysParms where TenantId=@TenantId and Type=@Type", new[]
            {
                new SQLiteParameter("@TenantId", ignoreTenant ? 0 : TenantId),
                new SQLiteParameter("@Type", settingModel),
            });
        }

        public void SetSysParm(string key, string value, string settingType, bool ignoreTenant)
        {
            SetSysParm(null, key, value, settingType, ignoreTenant);
        }

        public void SetSysParm(string key, string value, string settingType)
        {
            SetSysParm(null, key, value, settingType, false);
        }

        /// <summary>
        /// This overload and the three-string one differ only in argument count; with four strings
        /// the first one is the menu, not the key.
        /// </summary>
        public void SetSysParm(string menu, string key, string value, string settingType)
        {
            SetSysParm(menu, key, value, settingType, false);
        }

        /// <summary>
        /// 保存参数（立即执行）
        /// </summary>
        public void SetSysParm(string menu, string key, string value, string settingType, bool ignoreTenant)
        {
            // Runs at once through the inherited Execute, outside any transaction.
            Execute(SetSysParmSql, ignoreTenant ? 0 : TenantId, key, value, settingType, menu);
        }

        /// <summary>
        /// Despite the name, this forwards to SetSysParmLazying with no menu and the current
        /// tenant.
        /// </summary>
        public void SetSysParmAsync(string key, string value)
        {
            SetSysParmLazying(null, key, value, null, false);
        }

        public void SetSysParmAsync(string key, string value, string settingType)
        {
            SetSysParmLazying(null, key, value, settingType, false);
        }

        public void SetSysParmAsync(string menu, string key, string value, string settingType)
        {
            SetSysParmLazying(menu, key, value, settingType, false);
        }

        public void SetSysParmLazying(string key, string value, string settingType, bool ignoreTenant)
        {
            SetSysParmLazying(null, key, value, settingType, ignoreTenant);
        }

        /// <summary>
        /// 保存参数（进入延迟队列，LayzingCommit时提交）
        /// </summary>
        public void SetSysParmLazying(string menu, string key, string value, string settingType, bool ignoreTenant)
        {
            // Takes the same statement and values as the immediate SetSysParm and hands them to
            // LayzingExecute, with true as its second argument.
            LayzingExecute(SetSysParmSql, true, ignoreTenant ? 0 : TenantId, key, value, settingType, menu);
        }

        /// <summary>
        /// 提交延迟队列中的语句，并等待其执行完成
        /// </summary>
        public void LayzingCommit()
        {
            LayzingExecute(string.Empty, false);
            WaitLayzing();
        }

        #endregion

        #region 操作员与登录

        /// <summary>
        /// 获取本地操作员
        /// </summary>
        /// <param name="password">不为空时同时校验密码</param>
        public Operator GetOperatorData(long tenantId, long branchId, string loginCode, string password)
        {
            // An empty or null password turns the check into ''='', so the operator matches by
            // tenant, branch and code alone; any other value must equal the stored Password.
            return GetModel<Operator>("select * from Operators where TenantId={0} and BranchId={1} and Code={2} and ({3}='' or Password={3})", tenantId, branchId, loginCode, password ?? "");
        }

        /// <summary>
        /// 修改本地操作员密码；本地没有该操作员时按当前登录信息新增
        /// </summary>
        public void ChangeOperatorPassword(long tenantId, long branchId, string operatorCode, string password)
        {
            int rows = ExecuteSql("update Operators set Password=@Password where TenantId=@TenantId and BranchId=@BranchId and Code=@Code", new[]
            {
                new SQLiteParameter("@Password", password),
                new SQLiteParameter("@TenantId", tenantId),
                new SQLiteParameter("@BranchId", branchId),
                new SQLiteParameter("@Code", operatorCode),
            });
            LoginResponse user = ClientUserContext.Current.User;
            // A row is inserted only when the update hit no row and the logged-in user has the
            // same tenant and operator code; the branch is not compared. In every other case the
            // method stops here.
            if (rows > 0 || user == null || user.TenantId != tenantId || user.OperatorCode != operatorCode)
            {
                return;
            }
            // Fields the login response does not give are fixed: EmployeeId 0, Status 'Y' and
            // DiscountAmount 0. An empty IsCashier becomes "Y", a null OperatorName falls back to
            // the code, and DiscountLimit is cut to an integer.
            ExecuteSql(@"insert or replace into Operators(Id,TenantId,BranchId,TenantCode,BranchCode,Code,Name,Password,EmployeeId,Status,IsCashier,PosGrant,DiscountLimit,DiscountAmount)
                values(@Id,@TenantId,@BranchId,@TenantCode,@BranchCode,@Code,@Name,@Password,0,'Y',@IsCashier,@PosGrant,@DiscountLimit,0)", new[]
            {
                new SQLiteParameter("@Id", user.OperatorId),
                new SQLiteParameter("@TenantId", tenantId),
                new SQLiteParameter("@BranchId", branchId),
                new SQLiteParameter("@TenantCode", user.TenantCode),
                new SQLiteParameter("@BranchCode", user.BranchCode),
                new SQLiteParameter("@Code", operatorCode),
                new SQLiteParameter("@Name", user.OperatorName ?? operatorCode),
                new SQLiteParameter("@Password", password),
                new SQLiteParameter("@IsCashier", string.IsNullOrEmpty(user.IsCashier) ? "Y" : user.IsCashier),
                new SQLiteParameter("@PosGrant", user.PosGrant),
                new SQLiteParameter("@DiscountLimit", (int)user.DiscountLimit),
            });
        }

        /// <summary>
        /// 清除操作员的本地登录记录和本地操作员
        /// </summary>
        public void Delete(string tenantCode, string operatorCode)
        {
            // The two deletes are separate statements outside a transaction, and both match on
            // tenant code rather than tenant ID.
            Execute("delete from LoginLogs where TenantCode={0} and OperatorCode={1}", tenantCode, operatorCode);
            Execute("delete from Operators where TenantCode={0} and Code={1}", tenantCode, operatorCode);
        }

        /// <summary>
        /// 获取本地操作员所在的租户与门店
        /// </summary>
        public TenantBranchInfoModel GetTenantBranchInfo(string tenantCode, string operatorCode, PosLoginType loginType)
        {
            return GetModel<TenantBranchInfoModel>("select TenantId,BranchId from Operators where TenantCode={0} and Code={1}", tenantCode, operatorCode);
        }

        /// <summary>
        /// 记录登录信息（延迟执行）
        /// </summary>
        public void AddLoginLogAsync(string tenantCode, string operatorCode, PosLoginType loginType)
        {
            // The login type is stored as its integer value in text form.
            LayzingExecute("insert or replace into LoginLogs(TenantCode,OperatorCode,LoginType) values({0},{1},{2})", false, tenantCode, operatorCode, ((int)loginType).ToString());
        }

        #endregion

        #region 清理

        /// <summary>
        /// 切换门店时清除本地资料和传秤数据，失败时抛出异常
        /// </summary>
        public void DeleteData()
        {
            // All the tables are cleared in one batch through SqliteTran, which reports failure as
            // false. Tables not listed, such as SysParms, Operators, LoginLogs and Payments, keep
            // their rows.
            if (!SqliteTran(@"delete from Categories; delete from Brands; delete from Vendors; delete from Items; delete from ItemMultcodes;
                delete from ItemColors; delete from ItemSizes; delete from ItemAddendums; delete from PubPlanSheets; delete from PubPlanDetailBs2; delete from t_pub_plan_rule;
                delete from BreakPoint; delete from TransferInfo; delete from ScaleTransTask; delete from ScaleTransTaskDetails; delete from ScaleInfo;"))
            {
                throw new ApplicationException("清除本地资料失败");
            }
        }

        /// <summary>
        /// 删除一个月前的传秤记录和菜单点击统计
        /// </summary>
        public void DeleteDataMonthAgo()
        {
            // The cut-off is computed once, so all four deletes share the same moment; the deletes
            // are separate statements and do not share a transaction.
            DateTime monthAgo = DateTime.Now.AddMonths(-1);
            // Details must go before their tasks, because this subquery finds them through
            // ScaleTransTask.CreateDate; deleting the tasks first would leave their details out of
            // reach of this rule.
            Execute("delete from ScaleTransTaskDetails where TransferTaskId in (select TransferTaskId from ScaleTransTask where CreateDate<{0})", monthAgo);
            Execute("delete from ScaleTransTask where CreateDate<{0}", monthAgo);
            Execute("delete from ScaleTransTaskLog where TimeEnd<{0}", monthAgo);
            Execute("delete from TransferInfo where TimeCreate<{0}", monthAgo);
            // Menu clicks use a fixed 30 days rather than one calendar month.
            DeleteLocalMenuClick(-30);
        }

        /// <summary>
        /// 删除门店的条码秤设置
        /// </summary>
        public void DeleteScaleInformations(string tenantCode, long branchId)
        {
            Execute("delete from ScaleInformations where TenantCode={0} and BranchId={1}", tenantCode, branchId);
        }

        /// <summary>
        /// 删除指定天数（负数）之前的菜单点击统计
        /// </summary>
        public void DeleteLocalMenuClick(int days)
        {
            // days is added to the current time, so -30 deletes clicks whose LastClickDate is more
            // than 30 days old.
            Execute("delete from PosMenuClickStatistics where LastClickDate<{0}", DateTime.Now.AddDays(days));
        }

        #endregion

        #region 资料下载

        /// <summary>
        /// 获取表的断点时间戳，没有时为0（全量下载）
        /// </summary>
        public long GetBreakPointTimestamp(string tableName)
        {
            return GetBreakPoint(tableName, "Timestamp");
        }

        /// <summary>
        /// 获取表的断点已删除最大ID
        /// </summary>
        public long GetBreakPointDeleteId(string tableName)
        {
            return GetBreakPoint(tableName, "MaxDeleteId");
        }

        public void ImportItemCategories(List<CategoryDto> categories, List<long> deleteData, bool isFull, long timestamp, long maxDeleteId)
        {
            Import("Categories", categories, deleteData, isFull, timestamp, maxDeleteId);
        }

        public void ImportItemBrands(List<BrandDto> list, List<long> deleteData, bool isFull, long timestamp, long maxDeleteId)
        {
            Import("Brands", list, deleteData, isFull, timestamp, maxDeleteId);
        }

        public void ImportVendors(List<VendorDto> vendors)
        {
            Import("Vendors", vendors);
        }

        public void ImportItemMultcodes(List<ItemMultcodeIncDto> list, List<long> deleteData, bool isFull, long timestamp, long maxDeleteId)
        {
            Import("ItemMultcodes", list, deleteData, isFull, timestamp, maxDeleteId);
        }

        public void ImportItemColors(List<ItemColor> list)
        {
            Import("ItemColors", list);
        }

        public void ImportItemSizes(List<ItemSize> list)
        {
            Import("ItemSizes", list);
        }

        /// <summary>
        /// 导入促销单及其商品明细
        /// </summary>
        public void ImportPubPlans(List<PubPlanSheetDto> list, List<long> deleteData, bool isFull, long timestamp)
        {
            // Promotion sheets keep no delete ID, so 0 is stored as MaxDeleteId. The extra step
            // runs in the same transaction after the sheets are written. On a full load it clears
            // the tenant's details, then removes the details of deleted sheets and inserts each
            // sheet's DetailBs. A sheet whose DetailBs is null adds nothing.
            Import("PubPlanSheets", list, deleteData, isFull, timestamp, 0, tran =>
            {
                if (isFull)
                {
                    ExecuteSql("delete from PubPlanDetailBs2 where TenantId=@TenantId", new[] { new SQLiteParameter("@TenantId", TenantId) }, tran);
                }
                DeleteByIds(tran, "PubPlanDetailBs2", "MasterId", deleteData);
                foreach (PubPlanSheetDto plan in list ?? new List<PubPlanSheetDto>())
                {
                    ImportRows(tran, "PubPlanDetailBs2", plan.DetailBs);
                }
            });
        }

        /// <summary>
        /// 删除促销单及其商品明细
        /// </summary>
        public void DeletePubPlans(List<long> ids)
        {
            // Sheets and their details are deleted in one WithSqliteTrans call, with details
            // matched on MasterId.
            WithSqliteTrans(tran =>
            {
                DeleteByIds(tran, "PubPlanSheets", "Id", ids);
                DeleteByIds(tran, "PubPlanDetailBs2", "MasterId", ids);
            });
        }

        public void ImportPubPlanRules(List<PlanRules> rules)
        {
            Import("t_pub_plan_rule", rules);
        }

        /// <summary>
        /// 导入商品（删除的商品同时删除其多码和门店价格）
        /// </summary>
        public void ImportItems(List<DownLoadToolItemInfoDto> items, List<long> deletedItemIds, bool isFull, long timestamp)
        {
            // Columns Code and Name take their values from the properties ItemCode and ItemName. A
            // deleted item also loses its multcodes, matched by ItemId, and its store prices,
            // matched by MasterId.
            Import("Items", items, deletedItemIds, isFull, timestamp, 0, tran =>
            {
                DeleteByIds(tran, "ItemMultcodes", "ItemId", deletedItemIds);
                DeleteByIds(tran, "ItemAddendums", "MasterId", deletedItemIds);
            }, "Code=ItemCode", "Name=ItemName");
        }

        /// <summary>
        /// 导入当前门店的商品价格
        /// </summary>
        public void ImportItemAddendums(List<DownLoadToolItemAddendumsDto> list, bool isFull, long timestamp)
        {
            // No delete list is passed, so only a full load removes rows, and then only the
            // current branch's prices, because Import narrows ItemAddendums by BranchId.
            Import("ItemAddendums", list, null, isFull, timestamp, 0);
        }

        public void ImportPayments(List<Payments> list)
        {
            Import("Payments", list);
        }

        public void ImportPosClients(List<PosClients> list)
        {
            Import("PosClients", list);
        }

        public void ImportScoreSettings(List<ScoreSettings> list)
        {
            Import("ScoreSettings", list);
        }

        public void ImportScoreWayDetails(List<ScoreWayDetail> list)
        {
            Import("ScoreWayDetail", list);
        }

        public void ImportMemberCategories(List<MemberCategories> list)
        {
            Import("MemberCategories", list);
        }

        public void ImportOperators(List<Operators> list)
        {
            Import("Operators", list);
        }

        private long GetBreakPoint(string tableName, string column)
        {
            // The column name is formatted into the SQL; its two callers pass the fixed names
            // Timestamp and MaxDeleteId.
            object value = GetSingle(string.Format("select {0} from BreakPoint where TenantId=@TenantId and TableName=@TableName", column), new[]
            {
                new SQLiteParameter("@TenantId", TenantId),
                new SQLiteParameter("@TableName", tableName),
            });
            // A missing BreakPoint row and a NULL column both give 0.
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt64(value);
        }

        /// <summary>
        /// 不带断点的导入（插入或替换）
        /// </summary>
        private void Import(string table, IEnumerable rows)
        {
            // Rows are upserted in one transaction, with no clearing, no deleting and no
            // breakpoint change.
            WithSqliteTrans(tran => ImportRows(tran, table, rows));
        }

        /// <summary>
        /// 带断点的导入：全量时先清空当前租户（门店价格为当前门店）的数据，插入或替换，删除已删除的数据，保存断点
        /// </summary>
        private void Import(string table, IEnumerable rows, List<long> deleteData, bool isFull, long timestamp, long maxDeleteId, ExecuteSqlAction more = null, params string[] renames)
        {
            // The steps run in this order inside one WithSqliteTrans call: wipe on a full load,
            // upsert, delete IDs, extra step, breakpoint. Because deletion follows insertion, an
            // ID that appears both in rows and in deleteData ends up deleted.
            WithSqliteTrans(tran =>
            {
                if (isFull)
                {
                    // For ItemAddendums a full load clears only the current branch; every other
                    // table is cleared for the whole tenant.
                    ExecuteSql(string.Format("delete from {0} where TenantId=@TenantId{1}", table, table == "ItemAddendums" ? " and BranchId=@BranchId" : ""), new[]
                    {
                        new SQLiteParameter("@TenantId", TenantId),
                        new SQLiteParameter("@BranchId", BranchId),
                    }, tran);
                }
                ImportRows(tran, table, rows, renames);
                // ItemAddendums rows are matched on MasterId, so the delete list for that table
                // holds item IDs rather than row IDs.
                DeleteByIds(tran, table, table == "ItemAddendums" ? "MasterId" : "Id", deleteData);
                more?.Invoke(tran);
                // Deleting and then inserting keeps a single BreakPoint row per tenant and table,
                // holding the new timestamp and maxDeleteId.
                ExecuteSql("delete from BreakPoint where TenantId={0} and TableName={1}", tran, TenantId, table);
                ExecuteSql("insert into BreakPoint(TenantId,TableName,Timestamp,MaxDeleteId) values({0},{1},{2},{3})", tran, TenantId, table, timestamp, maxDeleteId);
            });
        }

        /// <summary>
        /// 按表的字段插入或替换行：字段取同名属性（忽略大小写和下划线，renames 形如 "Code=ItemCode"），
        /// 缺少的 TenantId/BranchId 取当前值，其余缺少的非空字段取 0 或空字符串
        /// </summary>
        private void ImportRows(SQLiteTransaction tran, string table, IEnumerable rows, params string[] renames)
        {
            // A null list changes nothing, while an empty list still reads the schema but inserts
            // nothing.
            if (rows == null)
            {
                return;
            }
            DataTable columns = new DataTable();
            new SQLiteDataAdapter(new SQLiteCommand(string.Format("PRAGMA table_info({0})", table), tran.Connection, tran)).Fill(columns);
            var names = columns.Rows.Cast<DataRow>().Select(f => f["name"].ToString()).ToList();
            // For columns Id and Name the statement is "insert or replace into T(Id,Name)
            // values(@p0,@p1)"; parameter numbers follow column order, which the loop below keeps.
            string sql = string.Format("insert or replace into {0}({1}) values({2})", table, string.Join(",", names), string.Join(",", names.Select((f, i) => "@p" + i)));
            foreach (object row in rows)
            {
                var properties = new Dictionary<string, System.Reflection.PropertyInfo>();
                foreach (var property in row.GetType().GetProperties())
                {
                    // Property names are lower-cased and stripped of underscores, so Item_Name and
                    // ItemName both become itemname; when two properties give the same key, the
                    // later one in GetProperties order wins.
                    properties[property.Name.Replace("_", "").ToLower()] = property;
                }
                var parms = new List<SQLiteParameter>();
                foreach (DataRow column in columns.Rows)
                {
                    string name = column["name"].ToString();
                    // A rename applies when it starts with the exact column name followed by "=":
                    // with "Code=ItemCode", column Code looks up itemcode. A column with no
                    // matching property gets null.
                    string rename = renames.FirstOrDefault(f => f.StartsWith(name + "="));
                    string key = (rename == null ? name : rename.Substring(name.Length + 1)).Replace("_", "").ToLower();
                    object value = properties.ContainsKey(key) ? properties[key].GetValue(row, null) : null;
                    // Only a null or a boxed long 0 counts as missing here, so an int property
                    // that holds 0 is written as 0 rather than replaced by the current ID.
                    if ((value == null || value.Equals(0L)) && (name == "TenantId" || name == "BranchId"))
                    {
                        value = name == "TenantId" ? TenantId : BranchId;
                    }
                    // A NOT NULL column without a default gets "" when its declared type contains
                    // char or text, as with VARCHAR(20), and 0 otherwise. A NOT NULL column that
                    // has a default is left NULL, which insert or replace resolves to that
                    // default.
                    if (value == null && Convert.ToInt32(column["notnull"]) == 1 && column["dflt_value"] == DBNull.Value)
                    {
                        string type = column["type"].ToString().ToLower();
                        value = type.Contains("char") || type.Contains("text") ? (object)"" : 0;
                    }
                    parms.Add(new SQLiteParameter("@p" + parms.Count, value ?? DBNull.Value));
                }
                ExecuteSql(sql, parms.ToArray(), tran);
            }
        }

        private static void DeleteByIds(SQLiteTransaction tran, string table, string column, List<long> ids)
        {
            // A null or empty list is a no-op, which lets callers pass deleteData straight
            // through.
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            // Each ID gets its own parameter: [5, 9] gives "delete from T where C in (@id0,@id1)".
            ExecuteSql(string.Format("delete from {0} where {1} in ({2})", table, column, string.Join(",", ids.Select((f, i) => "@id" + i))),
                ids.Select((f, i) => new SQLiteParameter("@id" + i, f)).ToArray(), tran);
        }

        #endregion

        #region 推送

        /// <summary>
        /// 删除商品及其多码和门店价格
        /// </summary>
        public void DeleteItems(List<long> ids)
        {
            // Items, multcodes and store prices are deleted in one transaction, using the same IDs
            // for Id, ItemId and MasterId.
            WithSqliteTrans(tran =>
            {
                DeleteByIds(tran, "Items", "Id", ids);
                DeleteByIds(tran, "ItemMultcodes", "ItemId", ids);
                DeleteByIds(tran, "ItemAddendums", "MasterId", ids);
            });
        }

        public void DeleteItemCategories(List<long> ids)
        {
            WithSqliteTrans(tran => DeleteByIds(tran, "Categories", "Id", ids));
        }

        public void DeleteItemBrands(List<long> ids)
        {
            WithSqliteTrans(tran => DeleteByIds(tran, "Brands", "Id", ids));
        }

        public void DeleteMemberCategories(List<long> ids)
        {
            WithSqliteTrans(tran => DeleteByIds(tran, "MemberCategories", "Id", ids));
        }

        /// <summary>
        /// 一小时内是否刷新过资料（INI中Settings的LastRefreshTime）
        /// </summary>
        public bool IsExistAnHourAgoItem()
        {
            DateTime lastRefreshTime;
            // A missing or unparseable LastRefreshTime gives false; otherwise the result is true
            // only when that time is later than one hour before now.
            return DateTime.TryParse(SIIniFile.GetLocalSysParam("Settings", "LastRefreshTime", "", GloabConfig.IniFilePath), out lastRefreshTime)
                && lastRefreshTime > DateTime.Now.AddHours(-1);
        }

        #endregion

        #region 传秤任务

        /// <summary>
        /// 保存接口返回的传秤单和任务
        /// </summary>
        public void SaveTransfers(List<TransferModel> transfers)
        {
            WithSqliteTrans(tran =>
            {
                // A null list writes nothing. The sheet status goes into column Statu as its
                // integer text, and each task's CreateDate is copied from its sheet's TimeCreate.
                foreach (TransferModel transfer in transfers ?? new List<TransferModel>())
                {
                    ExecuteSql("insert or replace into TransferInfo(TransferId,TransferNo,TimeCreate,TimeExcute,Statu) values({0},{1},{2},{3},{4})", tran,
                        transfer.TransferId, transfer.TransferNo, transfer.TimeCreate, transfer.TimeExcute, ((int)transfer.Status).ToString());
                    foreach (TransferTaskModel task in transfer.TransferTasks ?? new List<TransferTaskModel>())
                    {
                        ExecuteSql("insert or replace into ScaleTransTask(ScaleIP,ScalePort,ScaleDepartment,ScaleIdentity,BranchName,TransferId,TransferTaskId,CreateDate,ExcuteDate,EndDate,Status) values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})", tran,
                            task.ScaleIp, task.ScalePort, task.ScaleDepartmentNo, task.ScaleIdentity, transfer.BranchName, transfer.TransferId, task.TransferTaskId, transfer.TimeCreate, task.TimeExcute, task.TimeEnd, ((int)task.Status).ToString());
                    }
                }
            });
        }

        /// <summary>
        /// 保存推送的传秤单（RabbitMsgModel，实体为RabbitTransferModel）
        /// </summary>
        public void InsertTransferNo(string rabbitMsgJson)
        {
            // Unlike SaveTransfers, this also stores TransferType and IsClearScale, and the task
            // rows take their scale name and ID from the message.
            var message = JsonConvert.DeserializeObject<RabbitMsgModel<RabbitTransferModel>>(rabbitMsgJson);
            WithSqliteTrans(tran =>
            {
                foreach (RabbitTransferModel transfer in message.EntityList ?? new List<RabbitTransferModel>())
                {
                    // TransferNo falls back from SheetNo to TransferTaskNo.
                    ExecuteSql("insert or replace into TransferInfo(TransferId,TransferNo,TransferType,TimeCreate,TimeExcute,IsClearScale,Statu) values({0},{1},{2},{3},{4},{5},{6})", tran,
                        transfer.TransferId, transfer.SheetNo ?? transfer.TransferTaskNo, transfer.TransferType, transfer.TimeCreate, transfer.TimeExcute, transfer.IsClearScale, transfer.Status);
                    // The task list falls back from Tasks to TransferScaleTask and then to an
                    // empty list.
                    foreach (RabbitTransferTaskModel task in transfer.Tasks ?? transfer.TransferScaleTask ?? new List<RabbitTransferTaskModel>())
                    {
                        // The task ID is TransferTaskId when positive, otherwise TaskId. An empty
                        // Status is saved as WaitExcute's integer, and ExcuteDate is taken from
                        // the sheet's TimeExcute.
                        ExecuteSql("insert or replace into ScaleTransTask(ScaleName,ScaleId,ScaleIP,ScalePort,ScaleDepartment,ScaleIdentity,BranchName,TransferId,TransferTaskId,CreateDate,ExcuteDate,Status) values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})", tran,
                            task.ScaleName, task.ScaleID, task.ScaleIP, task.ScalePort, task.DepartmentCode, task.ScaleIdentity, task.BranchName, transfer.TransferId,
                            task.TransferTaskId > 0 ? task.TransferTaskId : task.TaskId, transfer.TimeCreate, transfer.TimeExcute, string.IsNullOrEmpty(task.Status) ? ((int)TaskStatusEnum.WaitExcute).ToString() : task.Status);
                    }
                }
            });
        }

        /// <summary>
        /// 保存任务的商品明细
        /// </summary>
        public void SaveTaskDetails(string transferId, string transferTaskId, List<ItemInfoModel> items)
        {
            WithSqliteTrans(tran =>
            {
                // The task's old details are deleted first, so downloading the same task again
                // replaces them instead of adding duplicates; this delete matches on
                // TransferTaskId only.
                ExecuteSql("delete from ScaleTransTaskDetails where TransferTaskId={0}", tran, transferTaskId);
                foreach (ItemInfoModel item in items ?? new List<ItemInfoModel>())
                {
                    ExecuteSql("insert into ScaleTransTaskDetails(TransferId,TransferTaskId,ItemNo,ItemName,ItemScaleNo,ItemPrice,ItemCountType,ItemValidDate,ItemUint,ItemClsNo,ItemDepartmentNo) values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})", tran,
                        transferId, transferTaskId, item.ItemNo, item.ItemName, item.ItemScaleNo, item.ItemPrice, item.ItemCountType, item.ItemValidDate, item.ItemUint, item.ItemClsNo, item.ItemDepartmentNo);
                }
            });
        }

        /// <summary>
        /// 获取本地保存的任务商品明细
        /// </summary>
        public List<ItemInfoModel> GetTaskDetails(string transferId, string transferTaskId)
        {
            // Both the sheet ID and the task ID must match, and rows are ordered by Id.
            return GetList<ItemInfoModel>("select Id,ItemNo,ItemName,ItemScaleNo,ItemPrice,ItemCountType,ItemValidDate,ItemUint,ItemClsNo,ItemDepartmentNo from ScaleTransTaskDetails where TransferId={0} and TransferTaskId={1} order by Id", transferId, transferTaskId);
        }

        /// <summary>
        /// 从本地读取待执行的任务到 MainFrmBLL.transferData.listWaitExcute
        /// </summary>
        /// <param name="operatorType">传秤单类型，为空时不限</param>
        public void GetTaskFromDB(string operatorType)
        {
            // Left joins keep tasks whose sheet or scale row is missing, with those fields empty.
            // A non-empty operatorType filters on i.TransferType, however, which also drops tasks
            // that have no TransferInfo row.
            DataTable dt = GetData(@"select t.TransferId,i.TransferNo,i.TimeCreate,i.TimeExcute,i.Statu,t.BranchName,t.TransferTaskId,t.ScaleIP,t.ScalePort,t.ScaleDepartment,t.ScaleIdentity,t.ExcuteDate,t.EndDate,t.Status,s.ScaleType,s.ScaleBarcodeType
                from ScaleTransTask t left join TransferInfo i on i.TransferId=t.TransferId left join ScaleInfo s on s.ScaleIp=t.ScaleIP and s.ScalePort=t.ScalePort
                where (@Type='' or i.TransferType=@Type) order by t.TransferId,t.TransferTaskId", new[] { new SQLiteParameter("@Type", operatorType ?? "") });
            var transfers = new List<TransferModel>();
            foreach (DataRow row in dt.Rows)
            {
                string transferId = row["TransferId"].ToString();
                // Rows are grouped into sheets by the string form of TransferId; the order by
                // keeps each sheet's tasks together and in task ID order.
                TransferModel transfer = transfers.Find(f => f.TransferId == transferId);
                if (transfer == null)
                {
                    // NULL text columns become "" through DBNull.ToString, and unreadable dates
                    // become DateTime.MinValue.
                    transfer = new TransferModel
                    {
                        TransferId = transferId,
                        TransferNo = row["TransferNo"].ToString(),
                        BranchName = row["BranchName"].ToString(),
                        TimeCreate = ToDateTime(row["TimeCreate"]),
                        TimeExcute = ToDateTime(row["TimeExcute"]),
                        Status = ToStatus(row["Statu"]),
                        TransferTasks = new List<TransferTaskModel>(),
                    };
                    transfers.Add(transfer);
                }
                // A NULL ScalePort becomes 0, and ScaleType and ScaleBarCodeType are "" when no
                // ScaleInfo row matched the IP and port.
                transfer.TransferTasks.Add(new TransferTaskModel
                {
                    TransferId = Convert.ToInt64(row["TransferId"]),
                    TransferTaskId = row["TransferTaskId"].ToString(),
                    ScaleIp = row["ScaleIP"].ToString(),
                    ScalePort = row["ScalePort"] == DBNull.Value ? 0 : Convert.ToInt32(row["ScalePort"]),
                    ScaleDepartmentNo = row["ScaleDepartment"].ToString(),
                    ScaleIdentity = row["ScaleIdentity"].ToString(),
                    ScaleType = row["ScaleType"].ToString(),
                    ScaleBarCodeType = row["ScaleBarcodeType"].ToString(),
                    TimeExcute = ToDateTime(row["ExcuteDate"]),
                    TimeEnd = ToDateTime(row["EndDate"]),
                    Status = ToStatus(row["Status"]),
                });
            }
            // SetWaitExcute then drops the non-waiting tasks and replaces MainFrmBLL's waiting
            // list, the same as on the API path.
            ApiHelper.SetWaitExcute(transfers);
        }

        /// <summary>
        /// 修改本地任务状态
        /// </summary>
        public void UpdateTransferTaskStatus(string transferNo, string transferTaskId, string status, DateTime time)
        {
            // The row is found by task ID alone, and ExcuteDate is overwritten with time on every
            // status change.
            Execute("update ScaleTransTask set Status={0},ExcuteDate={1} where TransferTaskId={2}", status, time, transferTaskId);
        }

        /// <summary>
        /// 修改本地传秤单状态
        /// </summary>
        public void UpdateTransferStatus(string transferId, string status)
        {
            Execute("update TransferInfo set Statu={0} where TransferId={1}", status, transferId);
        }

        /// <summary>
        /// 保存门店的电子秤
        /// </summary>
        public void SaveScales(List<ScaleInfoModel> scales)
        {
            WithSqliteTrans(tran =>
            {
                // A null list writes nothing; rows are upserted, so a conflict on a unique key of
                // ScaleInfo replaces the old row.
                foreach (ScaleInfoModel scale in scales ?? new List<ScaleInfoModel>())
                {
                    ExecuteSql("insert or replace into ScaleInfo(ScaleName,ScaleId,ScaleIp,ScalePort,ScaleIdentity,ScaleDepartmentNo,ScaleBarcodeType,ScaleType,status,ScaleMemo) values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})", tran,
                        scale.ScaleName, scale.ScaleId, scale.ScaleIp, scale.ScalePort, scale.ScaleIdentity, scale.ScaleDepartmentNo, scale.ScaleBarCodeType, scale.ScaleType, scale.status, scale.Memo);
                }
            });
        }

        private static DateTime ToDateTime(object value)
        {
            DateTime date;
            // A DBNull or unparseable text gives DateTime.MinValue.
            return value != DBNull.Value && DateTime.TryParse(value.ToString(), out date) ? date : DateTime.MinValue;
        }

        private static TaskStatusEnum ToStatus(object value)
        {
            int status;
            // Non-numeric text, including the "" of a NULL, gives Init; any integer is cast, even
            // one that no enum member names.
            return int.TryParse(value.ToString(), out status) ? (TaskStatusEnum)status : TaskStatusEnum.Init;
        }

        #endregion

        /// <summary>
        /// 执行带{n}占位符的语句
        /// </summary>
        private static int Execute(string sql, params object[] parms)
        {
            // The inherited SetSQLiteParameters takes sql by reference, and the text it leaves
            // there is what runs.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref sql, parms);
            return ExecuteSql(sql, cmdParams);
        }
    }
}
