/*
 * Static data access for one local SQLite file kept in an AppData folder beside the executable.
 * Most reads and writes open their own connection from connectStr. SetSQLiteParameters turns
 * positional arguments into @parmN parameters, and SetSQLiteParametersForCommand binds them after
 * mapping null to DBNull and some enums to strings. Writes can also be deferred: LayzingExecute
 * queues statements and starts a task that drains the shared queue inside one transaction, and
 * WaitLayzing waits for every flush started so far. InitSQLite must run first; it tests the
 * connection and then runs SqliteInitHelper's table, index and update steps.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using BalancePubLib.BLL;
using BalancePubLib.Common;
using System.Data.SQLite;

namespace BalancePubLib.DAL
{
    /// <summary>
    /// SqlLite数据操作处理类
    /// </summary>
    public class SqlLiteDal
    {
        private SQLiteCommand _cmd;

        public SqlLiteDal()
        {
           
        }
        /// <summary>
        /// Shared instance used from outside this class, for example by DataService's hourly
        /// download check.
        /// </summary>
        public static SqlLiteHelper SqlLiteHelper = new SqlLiteHelper();
        public class SqlExcuteLazyingModel
        {
            /// <summary>
            /// Sql 执行的SQL
            /// </summary>
            public string Sql { get; set; }

            /// <summary>
            /// Params 执行Sql的参数
            /// </summary>
            public object[] Params { get; set; }
        }

        /// <summary>
        /// 在事务中执行的操作
        /// </summary>
        /// <param name="tran"></param>
        public delegate void ExecuteSqlAction(SQLiteTransaction tran);

        #region 一些初始化方法和公共方法

        private static SqliteInitHelper sqliteInitHelper = new SqliteInitHelper();
        /// <summary>
        /// Resolved from the executable's folder once, at type initialization, so every connection
        /// goes to this single file.
        /// </summary>
        private static string dbPath = Application.StartupPath + "\\AppData\\BalanceDown.db";
        /// <summary>
        /// Every method here connects with this string, except the transaction overload of
        /// ExecuteSql, which reuses the transaction's connection.
        /// </summary>
        private static string connectStr = "Data Source=" + dbPath + ";Emulator=True;Encoding=UTF8;";
        /// <summary>
        /// A non-generic Queue; enqueues from callers and dequeues in the background tasks lock it.
        /// </summary>
        private static Queue _sqlLiteAsyncQueue = new Queue();
        /// <summary>
        /// 尚未完成的延迟执行任务
        /// </summary>
        private static Task _layzingTask;
        /// <summary>
        /// 初始化创建本地数据库和空表
        /// </summary>
        /// <returns></returns>
        public static bool InitSQLite()
        {
            // The folder must exist first, because SQLite cannot create the file in a missing
            // directory.
            if (!Directory.Exists(Application.StartupPath + "\\AppData"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\AppData");
            }
            // Order matters here. A failed connection test throws before any table or index step
            // runs, and tables are created before their indexes.
            InitLocalHelper(dbPath);
            sqliteInitHelper.CreateTables();
            sqliteInitHelper.CreateIndex();
            sqliteInitHelper.CreatePubIDataTables();
            sqliteInitHelper.UpdateSql();
            return true;
        }

        /// <summary>
        /// 获取当前数据库文件连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetConnectStr()
        {
            return connectStr;
        }

        /// <summary>
        /// 执行SQLite事务 带返回值
        /// </summary>
        /// <returns></returns>
        public static bool SqliteTran(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectStr))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                // The whole sql string runs as one command in this transaction, so any error rolls
                // back everything it changed and returns false instead of throwing.
                SQLiteTransaction sqliteTransaction = conn.BeginTransaction();
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                try
                {
                    cmd.ExecuteNonQuery();
                    sqliteTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    sqliteTransaction.Rollback();
                    LogHelper.WriteErrorLog("批量插入失败，失败信息:" + ex.ToString());
                    return false;
                }
            }
        }

        /// <summary>
        /// 延迟执行sql语句，非公共方法
        /// </summary>
        /// <param name="strSql"></param>
        public static void ExecuteSqlAsync(string strSql, params object[] parms)
        {
            // wait is always true here, so the statement is only queued. It runs when the queue
            // passes 200 entries or when a later non-waiting LayzingExecute call starts a flush.
            SqlLiteDal.LayzingExecute(strSql, true, parms);
        }

        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static T GetModel<T>(string strSql, SQLiteParameter[] cmdParams)
        {
            // Strings and value types come from the first column of the first row, converted to T;
            // a DBNull or null result gives the default.
            if (typeof(T).Equals(typeof(string)) ||
                typeof(T).IsValueType)
            {
                var value = GetSingle(strSql, cmdParams);
                if (value == null || value is DBNull)
                {
                    return default(T);
                }
                // Nullable targets convert to their underlying type. For T of int? and a stored
                // Int64 value of 5, ChangeType yields Int32 5, which the cast turns into int? 5.
                return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
            }
            else
            {
                // Other types are built from the first row only, by DataConvertHelper.CreateItem;
                // a query with no rows gives null.
                DataTable data = GetData(strSql, cmdParams);
                if (data != null && data.Rows.Count > 0)
                {
                    return DataConvertHelper.CreateItem<T>(data.Rows[0]);
                }
                return default(T);
            }
        }

        /// <summary>
        /// 延迟执行SQLite语句，会启用队列
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="wait">如果为true则不执行，等到队列数量达到指定数量时统一执行</param>
        /// <param name="parms"></param>
        public static void LayzingExecute(string strSql, bool wait, params object[] parms)
        {
            // The model is queued whatever wait says; wait only decides whether this call also
            // starts a flush.
            var sqlExcuteModel = new SqlExcuteLazyingModel()
            {
                Sql = strSql,
                Params = parms,
            };
            lock (_sqlLiteAsyncQueue)
            {
                _sqlLiteAsyncQueue.Enqueue(sqlExcuteModel);
            }
            // Flushes when the caller does not wait, or when the queue holds more than 200
            // entries. With wait true, the 201st queued statement starts a flush.
            if ((!wait && _sqlLiteAsyncQueue.Count > 0) || _sqlLiteAsyncQueue.Count > 200)
            {
                IDbTransaction tran = null;
                Task flush = TaskHelper.StartNewTask(Task.Factory, System.Reflection.MethodBase.GetCurrentMethod(), () =>
                {
                    try
                    {
                        using (SQLiteConnection cnn = new SQLiteConnection(connectStr))
                        {
                            try
                            {
                                SQLiteCommand cmd = new SQLiteCommand(cnn);
                                // All statements drained in this pass share one connection, one
                                // command and one transaction.
                                cnn.Open();
                                tran = cnn.BeginTransaction();
                                SqlExcuteLazyingModel sqlModel;
                                lock (_sqlLiteAsyncQueue)
                                {
                                    // Another flush may already have emptied the queue; in that
                                    // case this task ends without committing anything.
                                    if (_sqlLiteAsyncQueue.Count <= 0)
                                    {
                                        tran.Dispose();
                                        return;
                                    }
                                    // The non-generic queue holds objects, so the item is cast
                                    // back; anything of another type becomes null and ends the
                                    // loop.
                                    sqlModel = _sqlLiteAsyncQueue.Dequeue() as SqlExcuteLazyingModel;
                                }
                                // Statements are taken one at a time under the lock, so items
                                // queued while this loop runs join the same transaction. The loop
                                // ends when the queue is empty.
                                while (sqlModel != null)
                                {
                                    string sql = sqlModel.Sql;
                                    if (string.IsNullOrEmpty(sql))
                                    {
                                        // An empty SQL text ends this pass early; entries still in
                                        // the queue wait for the next flush.
                                        break;
                                    }
                                    // A SQLiteParameter array is bound as is. Other values rewrite
                                    // {0}, {1}… in sql into @parm0, @parm1….
                                    SQLiteParameter[] cmdParams = sqlModel.Params is SQLiteParameter[] ? sqlModel.Params as SQLiteParameter[] : SetSQLiteParameters(ref sql, sqlModel.Params);
                                    cmd.CommandText = sql;
                                    SetSQLiteParametersForCommand(cmd, cmdParams);
                                    try
                                    {
                                        // A failing statement is logged and skipped, and the rest
                                        // of the batch still commits.
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.WriteErrorLog(string.Format("延迟执行sql语句异常，异常信息：{0} sql语句：[{1}]", ex.Message, sql));
                                    }
                                    // Clearing keeps one statement's parameters from being bound
                                    // to the next statement.
                                    cmd.Parameters.Clear();
                                    lock (_sqlLiteAsyncQueue)
                                    {
                                        if (_sqlLiteAsyncQueue.Count > 0)
                                        {
                                            sqlModel = _sqlLiteAsyncQueue.Dequeue() as SqlExcuteLazyingModel;
                                            continue;
                                        }
                                    }
                                    sqlModel = null;
                                }
                                // Commit happens once, after the queue is drained, so the whole
                                // batch becomes visible together.
                                tran.Commit();
                            }
                            catch (SQLiteException ex)
                            {
                                // Rollback happens only while the connection is still open. The
                                // exception then goes to the outer catch, which logs it.
                                if (tran != null && tran.Connection != null && tran.Connection.State == ConnectionState.Open)
                                    tran.Rollback();
                                throw ex;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner try around logging keeps a logging failure from escaping the
                        // task.
                        try
                        {
                            LogHelper.WriteErrorLog("延迟执行SQLite发生异常：" + (ex.InnerException ?? ex).Message);
                        }
                        catch { }
                    }
                });
                // 之前尚未完成的执行可能已取走本次的结束标记，等待时一并等待
                lock (_sqlLiteAsyncQueue)
                {
                    // If flush A is still running when flush B starts, _layzingTask becomes
                    // WhenAll(A, B). Once A has completed, the next flush replaces the chain with
                    // itself alone.
                    _layzingTask = _layzingTask == null || _layzingTask.IsCompleted ? flush : Task.WhenAll(_layzingTask, flush);
                }
            }
        }

        /// <summary>
        /// 等待已启动的延迟执行全部完成
        /// </summary>
        protected static void WaitLayzing()
        {
            // Blocks until every flush chained so far finishes; if no flush has started, it
            // returns at once.
            _layzingTask?.Wait();
        }

        #endregion

        #region 公用方法

        /// <summary>
        /// 根据sql获取数据表第一行第一列值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static object GetSingle(string strSql, SQLiteParameter[] cmdParams)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectStr))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    // ExecuteScalar gives the first column of the first row, or null when there
                    // are no rows.
                    return cmd.ExecuteScalar();
                }
                catch (SQLiteException e)
                {
                    // SQLite errors reach callers as a plain Exception that carries only the
                    // message text.
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// 根据sql返回受影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int ExcuteSQL(string sql)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectStr))
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    SQLiteCommand command = new SQLiteCommand(sql, conn);
                    // Returns the affected row count. A failure is logged with the full exception
                    // and then rethrown as a plain Exception with only the message.
                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(string.Format("执行sql语句异常，异常信息：{0} sql语句：[{1}]", ex.ToString(), sql));
                throw new Exception(ex.Message);
            }
        }
      
        /// <summary>
        /// 在Sqlite文件中执行事务
        /// </summary>
        /// <param name="action"></param>
        public static void WithSqliteTrans(ExecuteSqlAction action)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The action gets tran and reaches the connection through it. Commit runs
                        // only when the action returns normally; any exception rolls back and
                        // propagates.
                        action(tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 在Sqlite文件中执行事务
        /// </summary>
        /// <param name="action"></param>
        public static void WithPubIDataSqliteTrans(ExecuteSqlAction action)
        {
            // Uses the same connectStr as WithSqliteTrans, so both run against the one database
            // file.
            using (SQLiteConnection conn = new SQLiteConnection(connectStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        action(tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static T GetModel<T>(string strSql, params object[] parms)
        {
            // For example, "select * from t where id={0}" with the value 7 becomes "...id=@parm0",
            // with 7 bound to @parm0.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetModel<T>(strSql, cmdParams);
        }

        /// <summary>
        /// SQLiteCommand参数重新添加
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="cmdParms"></param>
        private static void SetSQLiteParametersForCommand(SQLiteCommand cmd, SQLiteParameter[] cmdParms)
        {
            if (cmdParms == null || cmdParms.Length == 0)
            {
                return;
            }
            foreach (SQLiteParameter parm in cmdParms)
            {
                // Enum values go through SIString.GetEnumValue. Only a string result replaces the
                // value and sets DbType.String; any other result leaves the enum unchanged.
                if (parm.Value != null && parm.Value.GetType().IsEnum)
                {
                    object storedValue = Common.SIString.GetEnumValue(parm.Value.GetType(), parm.Value);
                    if (storedValue.GetType().Equals(typeof(string)))//如果是string 类型 重置类型 重置值
                    {
                        parm.DbType = DbType.String;
                        parm.Value = storedValue;
                    }
                }
                else if (parm.Value == null)
                {
                    // A null argument is bound as a database NULL.
                    parm.Value = DBNull.Value;
                }
                // The caller's parameter objects are changed in place and then added to this
                // command.
                cmd.Parameters.Add(parm);
            }
        }

        /// <summary>
        /// 根据obj实体来产生可以执行方法的参数数组
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private SQLiteParameter[] SetSQLiteParametersFromObjEntity(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            // Makes one parameter per public property, named @ plus the property name, with its
            // value read by GetFieldValue.
            var parms = from f in obj.GetType().GetProperties()
                        select new SQLiteParameter(string.Format("@{0}", f.Name), obj.GetFieldValue(f.Name));
            return parms.ToArray();
        }

        /// <summary>
        /// 根据sql获取数据表第一行第一列值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static object GetSingle(string strSql, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetSingle(strSql, cmdParams);
        }

        /// <summary>
        /// 根据sql返回datatable
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static DataTable GetData(string strSql, SQLiteParameter[] cmdParams)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectStr))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    DataTable table = new DataTable();
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    sda.Fill(table);
                    // A query with no rows returns an empty table, not null.
                    return table;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// 根据sql返回datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable ExcuteSql(string sql)
        {
            DataSet dataSet = new DataSet();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectStr))
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    SQLiteCommand command = new SQLiteCommand(sql, conn);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
                    sda.Fill(dataSet);
                }
                // Unlike ExcuteSQL, this method logs errors and returns null instead of throwing;
                // a result with no table also gives null.
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    return dataSet.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("执行sql语句异常，异常信息：" + ex.ToString() + "sql语句：" + sql);
                return null;
            }
        }

        /// <summary>
        /// 本地SQLite数据库测试
        /// </summary>
        /// <param name="dbPath"></param>
        private static void InitLocalHelper(string dbPath)
        {
            if (!TestLite(connectStr))
            {
                // Reached only when TestLite returns false; a failing Open throws its own
                // exception out of TestLite instead.
                throw new Exception("本地数据库[" + dbPath + "]连接失败！请确认文件是否丢失");
            }
        }

        /// <summary>
        /// 测试SQLite连接
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool TestLite(string strConn)
        {
            using (SQLiteConnection conn = new SQLiteConnection(strConn))
            {
                conn.Open();
                if (conn.State != ConnectionState.Open)
                {
                    return false;
                }
                conn.Close();
                return true;
            }
        }

       

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static int ExecuteSql(string strSql, SQLiteParameter[] cmdParams)
        {
            // Runs without a transaction on a fresh connection, so each call commits on its own.
            using (SQLiteConnection connection = new SQLiteConnection(connectStr))
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
                catch (SQLiteException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="objs"></param>
        /// <returns></returns>
        protected static SQLiteParameter[] SetSQLiteParameters(ref string sql, params object[] objs)
        {
            if (objs == null || objs.Length <= 0)
            {
                return null;
            }
            // At least {0} must appear when arguments are given. With no arguments, the sql is
            // left unchanged and null is returned.
            if (sql.IndexOf("{0}") < 0)
            {
                throw new Exception("语句中无可匹配参数的位置!");
            }
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            List<string> strParmKeys = new List<string>();
            for (int i = 0; i < objs.Length; i++)
            {
                string parmKey = string.Format("@parm{0}", i);
                SQLiteParameter parm = new SQLiteParameter(parmKey, objs[i]);
                parms.Add(parm);
                strParmKeys.Add(parmKey);
            }
            // string.Format replaces {i} with @parm{i}, so "a={0} and b={1}" with two values
            // becomes "a=@parm0 and b=@parm1". Literal braces in the SQL must be doubled, and an
            // index beyond the argument count throws FormatException.
            sql = string.Format(sql, strParmKeys.ToArray());
            return parms.ToArray();
        }

        /// <summary>
        /// 根据sql参数使用事务执行语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="trans"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static int ExecuteSql(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            // Positional values become @parmN parameters first, then run on the transaction's
            // connection.
            return ExecuteSql(strSql, cmdParams, trans);
        }

        /// <summary>
        /// 根据sql语句cmdParams使用事务执行语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public static int ExecuteSql(string strSql, SQLiteParameter[] cmdParams, SQLiteTransaction trans)
        {
            int rows = 0;
            // The connection comes from trans, so trans must be non-null and open. Only the
            // command is disposed here, not the connection or the transaction.
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    // Parameters are added as given, without the null-to-DBNull and enum mapping
                    // that SetSQLiteParametersForCommand applies.
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parm in cmdParams)
                        {
                            cmd.Parameters.Add(parm);
                        }
                    }
                    if (trans != null)
                    {
                        cmd.Transaction = trans;
                    }
                    rows = cmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {

                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return rows;
        }

        /// <summary>
        /// 获取实体类集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static List<T> GetList<T>(string strSql, SQLiteParameter[] cmdParams)
        {
            DataTable data = GetData(strSql, cmdParams);
            if (data != null)
            {
                // GetData either returns a table or throws, so every successful query yields the
                // list built by DataConvertHelper.ConvertTo.
                return DataConvertHelper.ConvertTo<T>(data);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取实体类集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static List<T> GetList<T>(string strSql, params object[] parms)
        {
            // Uses the same placeholder rewriting as GetModel before it queries.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetList<T>(strSql, cmdParams);
        }

        #endregion
    }
}
