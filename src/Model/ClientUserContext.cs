/*
 * Keeps one shared client context and maps parameter sections between model classes and rows of
 * the SQLite parameter table. A section is named by the model type's name, each row's KeyId names
 * a property, and KeyValue holds its value as text, which GetValue converts to the property's type
 * on read and Set turns back into text on write. Reading Current loads the sections once a tenant
 * is set, then settles the Passport, back API and back office addresses on every read. Properties
 * carrying any attribute are skipped by every read and write path here.
 */
using BalancePubLib.BLL;
using static BalancePubLib.DAL.SqlLiteDal;
using BalancePubLib.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Drawing;
namespace BalancePubLib.Model
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class ClientUserContext
    {
        public readonly ClientCloudUtil ClientUtil = new ClientCloudUtil();
        /// <summary>
        /// Backing field for Current: created by the first read of Current and replaced only
        /// through its setter.
        /// </summary>
        private static ClientUserContext _current;

        /// <summary>
        /// app标识
        /// </summary>
        public static string APP_NAME = "cloud.pos.pro.Windows";
        /// <summary>
        /// app版本
        /// </summary>
        public static string APP_VERSION { get; set; }
        /// <summary>
        /// app标题
        /// </summary>
        public const string APP_TITLE = "商云|智选";
        /// <summary>
        /// 获取当前ClientUserContext实例
        /// </summary>
        public static ClientUserContext Current
        {
            get
            {
                // The first read creates an empty context with Successed false, so the loading
                // block below runs as soon as a tenant is available, even if that happens on a
                // later read.
                if (_current == null)
                {
                    _current = new ClientUserContext() { Account = new ClientParamAccount(), Host = new HostParam(), Successed = false };
                }
                // Host is also created here when Current was replaced through the setter.
                if (_current.Host == null)
                {
                    _current.Host = new HostParam();
                }
                // Sections load only while the SQLite helper exists with a positive TenantId and
                // Successed is false; until then every read of Current skips this block and tries
                // again next time. A context assigned through the setter with Successed false gets
                // its missing sections filled on the next read.
                if (SqlLiteHelper != null && SqlLiteHelper.TenantId > 0 && !_current.Successed)
                { 
                    if (_current.Sale == null)
                    {
                        // Loaded with tenant scope; Get returns an instance even when nothing is
                        // stored, so Sale is never null past this point.
                        _current.Sale = Get<ClientParamSale>();
                    }
                    if (_current.Sale != null && string.IsNullOrEmpty(_current.Sale.ClientCode))
                    {
                        // Falls back to a single-key lookup of ClientCode when the section load
                        // left it empty.
                        _current.Sale.ClientCode = Get<ClientParamSale, string>(f => f.ClientCode);
                    }
                    if (string.IsNullOrEmpty(_current.Host.PassportAddress) && string.IsNullOrEmpty(_current.Host.ShakehandsPassportAddress))
                    {
                        // Read without tenant scope, and only when neither the stored nor the
                        // handshake Passport address is set.
                        _current.Host.PassportAddress = Get<Model.HostParam, string>(f => f.PassportAddress, true);
                    }
                    if (string.IsNullOrEmpty(_current.Host.BackApiAddress) && string.IsNullOrEmpty(_current.Host.ShakehandsBackApiAddress))
                    {
                        // Same rule for the back API address, though a non-empty priority address
                        // below still overrides whatever is read here.
                        _current.Host.BackApiAddress = Get<Model.HostParam, string>(f => f.BackApiAddress, true);
                    }
                    
                    // The electronic scale and pricing-scale sections are each loaded once with
                    // tenant scope and kept while non-null.
                    if (_current.ScaleElectronic == null)
                    {
                        _current.ScaleElectronic = Get<ScaleElectronicParam>();
                    }
                    if (_current.ScalePricing == null)
                    {
                        _current.ScalePricing = Get<ScalePricingParam>();
                    }
                    // Account is reloaded without tenant scope unless it already carries
                    // IsLoginSuccessReset. The IsOffLine value of the object being replaced is
                    // copied into IsOffLineLogin on the fresh one, so it survives the reload; with
                    // no previous Account it is false.
                    if (_current.Account == null || (!_current.Account.IsLoginSuccessReset))
                    {
                        var isOffLine = _current.Account != null && _current.Account.IsOffLine;
                        _current.Account = Get<ClientParamAccount>(true);
                        // Marking the fresh Account means a context that comes back into this
                        // block with Successed false keeps it instead of loading it again.
                        _current.Account.IsLoginSuccessReset = true;
                        _current.Account.IsOffLineLogin = isOffLine;
                    }
                    // Set even when some sections came back with only defaults, so this block runs
                    // at most once per context instance unless Successed is cleared.
                    _current.Successed = true;
                }
                // Passport resolution: a non-empty stored address is kept as is; when it is empty,
                // the priority address wins, then the handshake address. E.g. stored empty,
                // priority empty and handshake H gives H; stored empty and priority P gives P
                // whether or not a handshake value exists.
                if (string.IsNullOrEmpty(_current.Host.PassportAddress) && !string.IsNullOrEmpty(_current.Host.ShakehandsPassportAddress))
                {
                    _current.Host.PassportAddress = string.IsNullOrEmpty(ApiAddress.PRIORITY_PASSPORT_ADDRESS) ? _current.Host.ShakehandsPassportAddress : ApiAddress.PRIORITY_PASSPORT_ADDRESS;
                }
                else if (string.IsNullOrEmpty(_current.Host.PassportAddress) && !string.IsNullOrEmpty(ApiAddress.PRIORITY_PASSPORT_ADDRESS))
                {
                    _current.Host.PassportAddress = ApiAddress.PRIORITY_PASSPORT_ADDRESS;
                }
                //后台api地址优先返回握手包返回的
                if (!string.IsNullOrEmpty(ApiAddress.PRIORITY_BACK_API_ADDRESS))
                {
                    // A non-empty priority back API address overwrites the current one on every
                    // read of Current, whatever was stored or received in the handshake.
                    _current.Host.BackApiAddress = ApiAddress.PRIORITY_BACK_API_ADDRESS;
                }
                else if (!string.IsNullOrEmpty(_current.Host.ShakehandsBackApiAddress))
                {
                    // Reached only when the priority address is empty, so comparing with it
                    // matters only for an empty current address, which the first test already
                    // catches; in effect the handshake address replaces any current address that
                    // differs from it. E.g. current X with handshake Y gives Y; current Y stays Y.
                    if (string.IsNullOrEmpty(_current.Host.BackApiAddress)
                        || (!_current.Host.BackApiAddress.Equals(_current.Host.ShakehandsBackApiAddress)
                        && !_current.Host.BackApiAddress.Equals(ApiAddress.PRIORITY_BACK_API_ADDRESS)))//如果当前的api与握手包的api不一样或者与优先的api不一样则表示后台api地址更改
                    {
                        // The priority address is empty in this branch, so the handshake address
                        // is the one assigned.
                        _current.Host.BackApiAddress = string.IsNullOrEmpty(ApiAddress.PRIORITY_BACK_API_ADDRESS) ? _current.Host.ShakehandsBackApiAddress : ApiAddress.PRIORITY_BACK_API_ADDRESS; 
                    }
                }
                // Last fallback: read the stored back API address without tenant scope; unlike the
                // load block this needs only the SQLite helper, not a tenant.
                if (SqlLiteHelper!=null && string.IsNullOrEmpty(_current.Host.BackApiAddress))//兼容未关闭前保持服务API失效问题（
                {
                    _current.Host.BackApiAddress = Get<Model.HostParam, string>(f => f.BackApiAddress, true);
                }
                if (string.IsNullOrEmpty(_current.Host.BackOfficeAddress) && !string.IsNullOrEmpty(_current.Host.BackApiAddress))
                {
                    // Derived only while the back office address is empty, by removing every
                    // "api." occurrence from the back API address, so a value starting with
                    // api.host gives one starting with host. It is not recomputed when the back
                    // API address changes later.
                    _current.Host.BackOfficeAddress = _current.Host.BackApiAddress.Replace("api.", "");
                }

                // Get always returns an instance, so this loads once per context instance, whether
                // or not a tenant is set yet; if the lookup fails, an instance holding constructor
                // defaults stays in place and is not reloaded.
                if (_current.IncrementalDownload == null)
                {
                    _current.IncrementalDownload = Get<ClientParamIncrementalDownload>();
                }
                return _current;
            }
            set { _current = value; }
        }
        public static HostParam CurrentHost
        {
            get
            {
                // Goes through the full Current getter, so reading CurrentHost also runs the
                // section loading and address resolution.
                return Current.Host;
            }
        }
        /// <summary>
        /// 提交延迟保存的参数
        /// </summary>
        public static void SetSyncCommit()
        {
            // Calls LayzingCommit on the SQLite helper. The entity SetAsync overloads and the
            // expression overloads given an ignoreTenant value write through SetSysParmLazying,
            // while the expression SetAsync without one uses SetSysParmAsync.
            SqlLiteHelper.LayzingCommit();
        }
        /// <summary>
        /// 非当前类型参数下载属性
        /// </summary>
        public List<string> FunctionGrants { get; set; }
        /// <summary>
        /// 客户端账户参数
        /// </summary>
        public ClientParamAccount Account { get; set; }
        /// <summary>
        /// 快捷账户参数
        /// </summary>
        public static ClientParamAccount CurrentAccount
        {
            get
            {
                // Also runs the Current getter, so the first read may reload Account from storage.
                return Current.Account;
            }
        }
        /// <summary>
        /// 增量下载参数
        /// </summary>
        public ClientParamIncrementalDownload IncrementalDownload { get; set; }
        /// <summary>
        /// 主机参数
        /// </summary>
        public HostParam Host { get; set; }

        /// <summary>
        /// 登录成功响应实体
        /// </summary>
        public LoginResponse User { get; set; }
        /// <summary>
        /// 电子秤
        /// </summary>
        public ScaleElectronicParam ScaleElectronic { get; set; }

        /// <summary>
        /// 称量多价签参数
        /// </summary>
        public ScalePricingParam ScalePricing { get; set; }
        /// <summary>
        /// 零售参数
        /// </summary>
        public ClientParamSale Sale { get; set; }
        /// <summary>
        /// 参数下载是否已成功
        /// </summary>
        public bool Successed { get; set; }
        /// <summary>
        /// 获取特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <returns>TModel.</returns>
        public static TModel Get<TModel>() where TModel : new()
        {
            // Reads with tenant scope, that is, ignoreTenant false.
            return Get<TModel>(false);
        }

        /// <summary>
        /// Gets the specified ignore tenant.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="ignoreTenant">if set to <c>true</c> [ignore tenant].</param>
        /// <returns>TModel.</returns>
        public static TModel Get<TModel>(bool ignoreTenant) where TModel : new()
        {
            try
            {
                // Builds a TModel from every row of the section named after the type. Keys with no
                // matching property are ignored, properties with no row keep their initializer
                // values, and GetValue gets no default here, so an empty stored bool becomes false
                // and an unparsable number yields null.
                var modelType = typeof(TModel);
                var settingModel = modelType.Name;
                var model = new TModel();
                var key = string.Empty;
                var val = string.Empty;
                try
                {
                    // A failure while listing is logged with the last key and value seen, and the
                    // model, filled up to that point, is still returned.
                    DataTable dt = SqlLiteHelper.GetSysParmList(settingModel, ignoreTenant);
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each row has its own try, so one bad value is logged and skipped
                            // without stopping the rest.
                            try
                            {
                                key = dr["KeyId"].ToString();
                                val = (dr["KeyValue"] ?? "").ToString();
                                // GetProperty matches names case-sensitively, so a KeyId of
                                // clientcode does not fill ClientCode.
                                PropertyInfo property = modelType.GetProperty(key);
                                if (property != null && property.CanWrite && !property.IsDefined(typeof(Attribute), false))
                                {
                                    //输出有值的属性名称和属性值
                                    property.SetValue(model, GetValue(property, val, null), null);
                                }
                            }
                            catch (Exception innerEx)
                            {
                                // Prefers the inner exception, so a failure thrown inside a
                                // property setter, which reflection wraps, is logged with its own
                                // message.
                                LogHelper.WriteErrorLog("获取值为[" + (val ?? "null") + "]的参数" + settingModel + "." + (key ?? "null") + "#1" + "发生异常：" + (innerEx.InnerException ?? innerEx).Message);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("获取值为[" + (val ?? "null") + "]的参数" + settingModel + "." + (key ?? "null") + "#2" + "发生异常：" + ex.Message);
                }

                return model;
            }
            catch
            {
            }
            // Reached only when something outside the inner try throws.
            return new TModel();
        }

        /// <summary>
        /// 获取特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <returns>TValue.</returns>
        public static TValue Get<TModel, TValue>(Expression<Func<TModel, TValue>> expr)
        {
            // Expression overloads without a tenant argument read with tenant scope, that is,
            // ignoreTenant false.
            return Get<TModel, TValue>(expr, false);
        }

        /// <summary>
        /// Gets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="ignoreTenant">忽略租户ID</param>
        /// <returns>TValue.</returns>
        public static TValue Get<TModel, TValue>(Expression<Func<TModel, TValue>> expr, bool ignoreTenant)
        {
            return Get<TModel, TValue>(expr, ignoreTenant, null);
        }

        /// <summary>
        /// Gets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="tenantId">租户ID</param>
        /// <returns>TValue.</returns>
        public static TValue Get<TModel, TValue>(Expression<Func<TModel, TValue>> expr, long tenantId)
        {
            // Passes no ignoreTenant value, which sends the private overload down its tenant-id
            // path.
            return Get<TModel, TValue>(expr, null, tenantId);
        }

        /// <summary>
        /// Gets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="ignoreTenant">忽略租户</param>
        /// <param name="tenantId">租户ID</param>
        /// <returns>TValue.</returns>
        private static TValue Get<TModel, TValue>(Expression<Func<TModel, TValue>> expr, bool? ignoreTenant, long? tenantId)
        {
            // Reads one property: the key is the member text of expr, and the value a fresh TModel
            // holds for that property is the fallback when the stored text does not parse.
            TValue defaultValue;
            var key = ExpressionHelper.GetExpressionText(expr);
            string val = "";
            defaultValue = default(TValue);
            // A property carrying any attribute is not stored, so default(TValue) is returned
            // without reading storage or creating a TModel.
            if (!typeof(TModel).GetProperty(key).IsDefined(typeof(Attribute), false))
            {
                var property = typeof(TModel).GetProperty(key);


                // The creation and the lookup run through FuncHelper.ExceptionHandle under a
                // description naming the key; if it returns after a failure, defaultValue and val
                // keep whatever they held at that point.
                FuncHelper.ExceptionHandle(() =>
                {
                    var model = Activator.CreateInstance<TModel>();
                    defaultValue = (TValue)property.GetValue(model, null);
                    if (property.CanWrite)
                    {
                        // The public overloads set exactly one of ignoreTenant and tenantId. The
                        // flag path looks the key up with the flag; the id path passes the tenant
                        // id, the key, and the default rendered as text.
                        if (ignoreTenant.HasValue)//租户ID
                        {
                            val = SqlLiteHelper.GetSysParm(key, "", ignoreTenant.Value);
                        }
                        else
                        {
                            val = SqlLiteHelper.GetSysParm(tenantId.Value + "", key, (defaultValue == null ? "" : defaultValue.ToString()) + "");
                        }
                    }
                }, $"获取参数{key}的值");


                // Read-only properties return the value a fresh TModel holds; writable ones go
                // through GetValue with that value as fallback. E.g. for an int property
                // initialised to 15, stored "abc" gives 15 and stored "20" gives 20, while a
                // string property gets the stored text as is.
                if (property.CanWrite)//如果可写入值代表已经初始化过
                {
                    return (TValue)GetValue(property, val, defaultValue);
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>System.Object.</returns>
        private static object GetValue(PropertyInfo property, string value, object defaultValue)
        {
            //默认只存储字符串
            object result = null;
            // Converts stored text by the property's exact type and falls back to defaultValue
            // when parsing fails; numeric and date types with no default give null. Null is also
            // returned for a missing, read-only or attributed property.
            if (property != null && property.CanWrite && !property.IsDefined(typeof(Attribute), false))
            {
                // For bool and bool?, empty text returns the default when there is one; otherwise
                // only Y or TRUE, in any case and ignoring surrounding spaces, give true, so " yes
                // " and "1" both give false.
                if (property.PropertyType.Equals(typeof(bool)) || property.PropertyType.Equals(typeof(bool?)))
                {
                    if (string.IsNullOrEmpty(value) && defaultValue != null)
                    {
                        result = defaultValue;
                    }
                    else
                    {
                        value = (value??"").ToUpper().Trim();
                        result = value == "Y" || value == "TRUE" ? true : false;
                    }
                }
                else if (property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(int?)))
                {
                    int intVal;
                    // TryParse uses the current culture; the byte, decimal, short, long and
                    // DateTime branches below follow the same parse-or-default pattern.
                    if (int.TryParse(value, out intVal))
                    {
                        result = intVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(byte)) || property.PropertyType.Equals(typeof(byte?)))
                {
                    byte byteVal;
                    // A value outside 0 to 255, such as 300, fails to parse and falls back to the
                    // default.
                    if (byte.TryParse(value, out byteVal))
                    {
                        result = byteVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(decimal?)))
                {
                    decimal decimalVal = 0;
                    if (decimal.TryParse(value, out decimalVal))
                    {
                        result = decimalVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(short)) || property.PropertyType.Equals(typeof(short?)))
                {
                    short shortVal;
                    if (short.TryParse(value, out shortVal))
                    {
                        result = shortVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(long)) || property.PropertyType.Equals(typeof(long?)))
                {
                    long longVal = 0;
                    if (long.TryParse(value, out longVal))
                    {
                        result = longVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(DateTime)) || property.PropertyType.Equals(typeof(DateTime?)))
                {
                    // TryParse overwrites the initial DateTime.Now either way, so it never reaches
                    // the result.
                    DateTime dateVal = DateTime.Now;
                    if (DateTime.TryParse(value, out dateVal))
                    {
                        result = dateVal;
                    }
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.IsEnum)
                {
                    // Empty text is passed as "", which Enum.Parse rejects, so it falls to the
                    // default or, with none, to the enum's zero value from Activator. Enum.Parse
                    // accepts a member name, matched case-sensitively, or a numeric string.
                    object enumVal = Activator.CreateInstance(property.PropertyType);
                    try
                    {
                        value = (value != null && !value.Equals(DBNull.Value) && !string.IsNullOrEmpty(value + "")) ? value : "";
                        result = Enum.Parse(property.PropertyType, value);
                    }
                    catch
                    {
                        if (defaultValue != null)
                        {
                            result = defaultValue;
                        }
                        else
                        {
                            result = enumVal;
                        }
                    }
                }
                else if (property.PropertyType.Equals(typeof(char)))
                {
                    // Only a single non-blank character after trimming parses; "ab" falls back to
                    // the default.
                    char charVal = '1';
                    if (!string.IsNullOrEmpty(value) && char.TryParse(value.Trim(), out charVal))
                        result = charVal;
                    else if (defaultValue != null)
                    {
                        result = defaultValue;
                    }
                }
                else if (property.PropertyType.Equals(typeof(Color)))
                {
                    // Text with exactly three integer parts, e.g. "255,0,0" for red, becomes an
                    // opaque colour. Anything else, including a parse error or a component above
                    // 255, leaves Color.Transparent, and defaultValue is not used for colours.
                    var color = Color.Transparent;
                    if (!string.IsNullOrEmpty(value) && value.IndexOf(",")>0)
                    {
                        try
                        {
                            var rgb = value.Split(',');
                            if (rgb.Length == 3)
                                color = Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                        }
                        catch
                        { }
                    }
                    result = color;
                }
                else
                {
                    // Every other type, including string, receives the text unchanged.
                    try
                    {
                        result = value;
                    }
                    catch
                    {
                        if (defaultValue != null)
                        {
                            result = defaultValue;
                        }
                    }
                }
            }


            return result;
        }
        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.Boolean.</returns>
        public static bool Set<TModel, TValue>(Expression<Func<TModel, TValue>> expr, string value) where TModel : class
        {
            // Writes at once with no ignoreTenant value.
            return Set<TModel, TValue>(expr, value, null);
        }
        /// <summary>
        /// Asynchronouses the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        public static void SetAsync<TModel, TValue>(Expression<Func<TModel, TValue>> expr, string value) where TModel : class
        {
            // Takes the lazy path with no ignoreTenant value, which ends in SetSysParmAsync.
            SetAsync<TModel, TValue>(expr, value, null);
        }


        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <param name="ignoreTenant">忽略租户</param>
        /// <returns>System.Boolean.</returns>
        public static bool Set<TModel, TValue>(Expression<Func<TModel, TValue>> expr, string value, bool? ignoreTenant) where TModel : class
        {
            return Set<TModel, TValue>(expr, value, ignoreTenant, false);
        }

        /// <summary>
        /// Asynchronouses the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <param name="ignoreTenant">忽略租户id</param>
        public static void SetAsync<TModel, TValue>(Expression<Func<TModel, TValue>> expr, string value, bool? ignoreTenant) where TModel : class
        {
            // Takes the lazy path with an ignoreTenant value, which ends in SetSysParmLazying.
            Set<TModel, TValue>(expr, value, ignoreTenant, true);
        }

        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <param name="ignoreTenant">忽略租户ID</param>
        /// <param name="lazyingCommit">延迟无事务的批量插入或更新</param>
        /// <returns>System.Boolean.</returns>
        private static bool Set<TModel, TValue>(Expression<Func<TModel, TValue>> expr, string value, bool? ignoreTenant, bool lazyingCommit) where TModel : class
        {
            // Writes one property as text, with a null value stored as an empty string. The result
            // is false for an unknown or attributed property, and otherwise whatever
            // FuncHelper.ExceptionHandle returns for the write.
            var key = ExpressionHelper.GetExpressionText(expr);
            value = value ?? "";
            var property = typeof(TModel).GetProperty(key);
            if (property == null)
                return false;
            if (!property.IsDefined(typeof(Attribute), false))
            {
                return FuncHelper.ExceptionHandle(() =>
                {
                    // For ClientParam types, the copy held on Current is updated first: removing
                    // the prefix gives the member name (ClientParamSale gives Sale,
                    // ClientParamIncrementalDownload gives IncrementalDownload), and the converted
                    // value is set on that object. Reading Current here runs its getter, and
                    // GetValue gets no default, so an empty bool is cached as false.
                    if (typeof(TModel).Name.StartsWith("ClientParam"))//如果当前需要保存的参数是以"ClientParam"开头的参数名
                    {
                        var configName = typeof(TModel).Name.Replace("ClientParam", "");
                        var cachedParams = UtilHelper.GetFieldValue(Current, configName);//这些缓存数据一律以“ClientParam”开头，因此在类型名前添加ClientParam
                        if (cachedParams != null)
                        {
                            //此处需要特别的指出来，cachedParams是保存到的全局变量这些字段，修改cachedParams及其实际已经在更改到缓存中了，且缓存中的cachedParams的字段属性已因cachedParams的字段属性更改而保持同步更改到了，无需再次更新
                            var propertyValue = GetValue(property, value, null);
                            UtilHelper.SetFieldValue(cachedParams, key, propertyValue);
                        }
                    }
                    // With an ignoreTenant value the flag goes to the helper, lazily through
                    // SetSysParmLazying or at once through SetSysParm; without one,
                    // SetSysParmAsync or the flagless SetSysParm is used.
                    if (ignoreTenant.HasValue)//租户ID
                    {
                        if (lazyingCommit)
                        {
                            SqlLiteHelper.SetSysParmLazying(key, value, typeof(TModel).Name, ignoreTenant.Value);
                        }
                        else
                        {
                            SqlLiteHelper.SetSysParm(key, value, typeof(TModel).Name, ignoreTenant.Value);
                        }

                    }
                    else
                    {
                        if (lazyingCommit)
                        {
                            SqlLiteHelper.SetSysParmAsync(key, value, typeof(TModel).Name);
                        }
                        else
                        {
                            SqlLiteHelper.SetSysParm(key, value, typeof(TModel).Name);
                        }
                    }
                }, $"保存参数{key}的值为{value}");
            }
            // Returned for an attributed property, which is never written.
            return false;
        }

        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="menu">参数分类</param>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.Boolean.</returns>
        public static bool Set<TModel, TValue>(string menu, Expression<Func<TModel, TValue>> expr, string value) where TModel : class
        {
            return Set<TModel, TValue>(menu, expr, value, null);
        }
        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="menu">参数分类</param>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <param name="ignoreTenant">忽略租户</param>
        /// <returns>System.Boolean.</returns>
        public static bool Set<TModel, TValue>(string menu, Expression<Func<TModel, TValue>> expr, string value, bool? ignoreTenant) where TModel : class
        {
            return Set<TModel, TValue>(menu, expr, value, ignoreTenant, false);
        }

        /// <summary>
        /// Sets the specified expr.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="menu">参数分类</param>
        /// <param name="expr">The expr.</param>
        /// <param name="value">The value.</param>
        /// <param name="ignoreTenant">忽略租户ID</param>
        /// <param name="lazyingCommit">延迟无事务的批量插入或更新</param>
        /// <returns>System.Boolean.</returns>
        private static bool Set<TModel, TValue>(string menu, Expression<Func<TModel, TValue>> expr, string value, bool? ignoreTenant, bool lazyingCommit) where TModel : class
        {
            // Same steps as the overload without menu, except that menu is passed first to every
            // SQLite write call.
            var key = ExpressionHelper.GetExpressionText(expr);
            value = value ?? "";

            var property = typeof(TModel).GetProperty(key);
            if (property == null)
                return false;
            if (!property.IsDefined(typeof(Attribute), false))
            {
                return FuncHelper.ExceptionHandle(() =>
                {
                    if (typeof(TModel).Name.StartsWith("ClientParam"))//如果当前需要保存的参数是以"ClientParam"开头的参数名
                    {
                        var configName = typeof(TModel).Name.Replace("ClientParam", "");
                        var cachedParams = UtilHelper.GetFieldValue(Current, configName);//这些缓存数据一律以“ClientParam”开头，因此在类型名前添加ClientParam
                        if (cachedParams != null)
                        {
                            //此处需要特别的指出来，cachedParams是保存到的全局变量这些字段，修改cachedParams及其实际已经在更改到缓存中了，且缓存中的cachedParams的字段属性已因cachedParams的字段属性更改而保持同步更改到了，无需再次更新
                            var propertyValue = GetValue(property, value, null);
                            UtilHelper.SetFieldValue(cachedParams, key, propertyValue);
                        }
                    }
                    if (ignoreTenant.HasValue)//租户ID
                    {
                        if (lazyingCommit)
                        {
                            SqlLiteHelper.SetSysParmLazying(menu, key, value, typeof(TModel).Name, ignoreTenant.Value);
                        }
                        else
                        {
                            SqlLiteHelper.SetSysParm(menu, key, value, typeof(TModel).Name, ignoreTenant.Value);
                        }

                    }
                    else
                    {
                        if (lazyingCommit)
                        {

                            SqlLiteHelper.SetSysParmAsync(menu, key, value, typeof(TModel).Name);
                        }
                        else
                        {
                            SqlLiteHelper.SetSysParm(menu, key, value, typeof(TModel).Name);
                        }
                    }
                }, $"保存参数{key}的值为{value}");
            }
            return false;
        }

        /// <summary>
        /// 保存特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="entity">The entity.</param>
        public static void Set<TModel>(TModel entity) where TModel : class
        {
            // Writes at once with tenant scope, that is, ignoreTenant false.
            Set<TModel>(entity, false, false);
        }


        /// <summary>
        /// 保存特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="entity">The entity.</param>
        public static void SetAsync<TModel>(TModel entity) where TModel : class
        {
            // Lazy write through SetSysParmLazying with ignoreTenant false.
            Set<TModel>(entity, true, false);
        }

        /// <summary>
        /// 保存特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="entity">The entity.</param>
        /// <param name="ignoreTenant">忽略租户ID</param>
        public static void SetAsync<TModel>(TModel entity, bool ignoreTenant) where TModel : class
        {
            Set<TModel>(entity, true, ignoreTenant);
        }

        /// <summary>
        /// 保存特定Section中的参数
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="entity">The entity.</param>
        /// <param name="async">是否异步操作</param>
        /// <param name="ignoreTenant">忽略租户ID</param>
        private static void Set<TModel>(TModel entity, bool async, bool ignoreTenant) where TModel : class
        {
            // Writes every writable, attribute-free public property of entity as one row under the
            // type name, as text in the format GetValue reads back. It does not update Current, so
            // the cached section changes only if entity is that same object.
            var settingType = typeof(TModel).Name;
            FuncHelper.ExceptionHandle(() =>
            {
                var propertyInfos = typeof(TModel).GetProperties().Where(f => f.CanWrite && !f.IsDefined(typeof(Attribute), false));
                foreach (var property in propertyInfos)
                {
                    var key = property.Name;
                    var val = property.GetValue(entity, null);
                    if (property.PropertyType.Equals(typeof(bool)) || property.PropertyType.Equals(typeof(bool?)))
                    {
                        // true becomes Y, false becomes N, and a null bool? becomes an empty
                        // string, matching what GetValue accepts.
                        val = val != null && val.Equals(true) ? "Y" : (val != null && val.Equals(false) ? "N" : "");
                    }
                    // E.g. Color.FromArgb(10, 20, 30) is stored as 10,20,30, which GetValue parses
                    // back to the same RGB values.
                    if (val is Color)
                    {
                        //与读取时的"r,g,b"格式一致，未设置的颜色存空
                        var color = (Color)val;
                        val = color.IsEmpty ? "" : string.Format("{0},{1},{2}", color.R, color.G, color.B);
                    }
                    if (async)
                    {
                        // Other values use ToString, and null becomes an empty string; async only
                        // chooses SetSysParmLazying over SetSysParm, and both receive the
                        // ignoreTenant flag.
                        SqlLiteHelper.SetSysParmLazying(key, (val ?? "").ToString(), settingType, ignoreTenant);
                    }
                    else
                    {
                        SqlLiteHelper.SetSysParm(key, (val ?? "").ToString(), settingType, ignoreTenant);
                    }
                }
            }, $"全量保存{settingType}类型的参数");
        }

        #region 电子秤   
        /// <summary>
        /// 当前电子秤参数
        /// </summary>
        public static ScaleElectronicParam CurrentScaleElectronic
        {
            get
            {
                // Also runs the Current getter, so a first read loads the sections once a tenant
                // is set.
                return Current.ScaleElectronic;
            }
        }
        #endregion
        #region 采购入库单,销售打印   
        /// <summary>
        /// 餐饮条码类型
        /// </summary>
        public int DOWN_BlanceWeightBarcodeType { get; set; }

        /// <summary>
        /// 32位
        /// </summary>
        public string DOWN_PosPluBarcode { get; set; }
        /// <summary>
        /// 条码编号类型第(3-7)位的编码
        /// </summary>
        public int DOWN_PluFreshNo { get; set; }

        /// <summary>
        ///  金额是否乘以数量通用参数
        /// </summary>
        public string DOWN_PluFreshAmtFlag { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string DOWN_PosPluFreshQty { get; set; }
        /// <summary>
        /// 件数
        /// </summary>
        public string DOWN_PosPluFreshCount { get; set; }

        /// <summary>
        /// 下挂生鲜电子称是否为13位有效
        /// </summary>
        public bool DOWN_PluFreshEan13Chk { get; set; }

        /// <summary>
        /// 导出路径
        /// </summary>
        public string ExportFilePath { get; set; }

        /// <summary>
        /// 打开Excel导入模板自动转换电子秤数据
        /// </summary>
        public bool OpenAutoTransferScale { get; set; }
        #endregion

        #region 商品促销方式
        /// <summary>
        /// 商品促销方式
        /// </summary>
        public static ProductPromotionMode ProductPromotionMode { get; set; }
        #endregion
    }
}
