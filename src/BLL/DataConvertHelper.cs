/*
 * Converts between objects and ADO.NET tables by reflection. CreateTable derives a DataTable
 * schema from T's properties, and ConvertTo(IList<T>) fills one row per item. The other two
 * ConvertTo overloads go the other way: each row becomes a new T through CreateItem, or the first
 * column is cast when T is a value type or string. Columns and properties are matched by exact
 * name. CreateItem converts each value by the property's type, skips DBNull, and leaves a property
 * unset when its conversion fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BalancePubLib.Model;
using System.ComponentModel;
using System.Reflection;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 用于集合数据类型和DataTable之间， DataRow之间的互相转化  
    /// </summary>
    public class DataConvertHelper
    {
        #region 将List<类>转化为数据表

        /// <summary>
        /// 将List<类> 转化为 table
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static DataTable ConvertTo<T>(IList<T> list)
        {
            //创建属性的集合    
            DataTable table = CreateTable<T>();

            //获取类的类型 
            Type objType = typeof(T);

            //获取类名称的描述器描述集合
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(objType);

            //遍历 
            foreach (T item in list)
            {
                //创建行 
                DataRow row = table.NewRow();

                //遍历 
                foreach (PropertyDescriptor prop in properties)
                {

                    //获取每一行类泛型属性对应的数据,赋值
                    object someValue = prop.GetValue(item);

                    //判断 
                    if (someValue == null)
                        someValue = DBNull.Value;

                    // Column names match because CreateTable built them from the same
                    // TypeDescriptor properties. A null value is replaced by DBNull.Value, the
                    // table's marker for a missing value. The list must not be null, since the
                    // foreach would throw.
                    row[prop.Name] = someValue;
                }

                //添加 
                table.Rows.Add(row);
            }

            //返回值 
            return table;
        }

        #endregion

        #region 将数据表转化为集合泛型

        /// <summary>
        /// 将数据行集合转化为List<类> ，简单类型则取每行第一列的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static List<T> ConvertTo<T>(IList<DataRow> rows)
        {

            // A null input gives null rather than an empty list; an empty row list gives an empty
            // list.
            List<T> list = null;

            if (rows != null)
            {
                list = new List<T>();

                foreach (DataRow row in rows)
                {
                    // string is a class too, so it is excluded here and read like a value type.
                    if (typeof(T).IsClass && !typeof(T).Equals(typeof(string)))
                    {
                        T item = CreateItem<T>(row);

                        list.Add(item);
                    }
                    else
                    {
                        // A plain cast or unbox of column 0, with no conversion. The stored object
                        // must already be exactly T (an Int64 value does not unbox to int), and a
                        // DBNull throws here because no catch surrounds this line.
                        list.Add((T)row[0]);
                    }
                }

            }
            return list;
        }

        /// <summary>
        /// 将数据表  转化为 类泛型集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static List<T> ConvertTo<T>(DataTable table)
        {

            // A null table yields null, matching the row overload.
            if (table == null)
            {
                return null;
            }
            //遍历数据表中的行，并添加到行集合中
            List<DataRow> rows = new List<DataRow>();
            // The rows are copied into a list because DataRowCollection does not implement
            // IList<DataRow>.
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }
            return ConvertTo<T>(rows);
        }

        #endregion

        #region 创建类的一行数据对象

        /// <summary>
        /// 将数据行转化为类对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        public static T CreateItem<T>(DataRow row)
        {

            // A null row returns default(T), which is null for reference types.
            T obj = default(T);

            if (row != null)
            {
                //创建该反射类的对象
                obj = Activator.CreateInstance<T>();

                //遍历数据行的列集合
                foreach (DataColumn column in row.Table.Columns)
                {
                    //找到与DataRow对应的列Column

                    PropertyInfo prop = obj.GetType().GetProperty(column.ColumnName);
                    // GetProperty matches the column name case-sensitively against public
                    // properties; a column with no writable property of that name is ignored.
                    if ((prop != null) && (prop.CanWrite))
                    {
                        // Each column is converted inside its own try, so a failed conversion
                        // leaves that property at its default while the rest of the row still
                        // loads. For example, an Int64 value 3000000000 bound for an int property
                        // overflows int.Parse, and the property stays 0.
                        try
                        {
                            //获取到Column名称对应的值
                            object value = row[column.ColumnName];
                            // A DBNull leaves the property at its default value.
                            if (value == System.DBNull.Value || value == null)
                                continue;

                            /////处理枚举赋值类型///////////////////////////////
                            if (prop.PropertyType.IsEnum)
                            {
                                string strValue = value.ToString();
                                // A one-character string is read as a character code, not as a
                                // digit: "A" becomes "65" and "3" becomes "51", and Enum.Parse
                                // then maps that number. Longer strings and non-string values are
                                // parsed as a name or number as they stand.
                                if (value.GetType().Equals(typeof(string)) && value.ToString().Length == 1)
                                {
                                    int intValue = Convert.ToChar(value);
                                    strValue = intValue.ToString();
                                }

                                prop.SetValue(obj, Enum.Parse(prop.PropertyType, strValue), null);
                                continue;
                            }

                            // Exact runtime-type match only. A boxed value carries its underlying
                            // type, so an int? property never matches here and falls to the int
                            // branch below. The numeric branches go through the string form, e.g.
                            // an Int64 7 becomes "7" and then the int 7.
                            if (value.GetType().Equals(prop.PropertyType))
                            {
                                //发射值
                                prop.SetValue(obj, value, null);
                            }
                            else if (prop.PropertyType == typeof(string)) //对字符型 时间默认格式做处理
                            {
                                string dateFormt = "yyyy-MM-dd HH:mm:ss.fff";
                                // The default format keeps milliseconds; a DataFormatAttribute on
                                // the property with a non-empty FormatString overrides it.
                                if (prop.IsDefined(typeof(DataFormatAttribute), false))
                                {
                                    DataFormatAttribute attr = prop.GetFieldAttribute<DataFormatAttribute>();
                                    if (attr != null && !string.IsNullOrEmpty(attr.FormatString)) dateFormt = attr.FormatString;
                                }
                                if (value is DateTime)
                                {
                                    prop.SetValue(obj, ((DateTime)value).ToString(dateFormt), null);
                                }
                                else if (value is DateTime?)
                                {
                                    prop.SetValue(obj, value == null ? "" : ((DateTime?)value).Value.ToString(dateFormt), null);
                                }
                                else
                                {
                                    // Any non-date value bound for a string property is stored
                                    // through ToString.
                                    prop.SetValue(obj, value.ToString(), null);
                                }
                            }
                            else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?))
                            {
                                //发射值
                                prop.SetValue(obj, int.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(byte) || prop.PropertyType == typeof(byte?))
                            {
                                //发射值
                                prop.SetValue(obj, byte.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(short) || prop.PropertyType == typeof(short?))
                            {
                                //发射值
                                prop.SetValue(obj, short.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(DateTime?) || prop.PropertyType == typeof(DateTime))
                            {
                                //发射值
                                prop.SetValue(obj, DateTime.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(float?))
                            {
                                //发射值
                                prop.SetValue(obj, float.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                            {
                                //发射值
                                prop.SetValue(obj, double.Parse(value.ToString()), null);
                            }
                            else if (prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(decimal?))
                            {
                                //发射值
                                prop.SetValue(obj, decimal.Parse(value.ToString()), null);
                            }
                            else
                            {
                                // Any other property type receives the raw value; SetValue throws
                                // if the types are incompatible, and the catch absorbs it.
                                prop.SetValue(obj, value, null);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            return obj;
        }

        #endregion

        #region 创建类的列数据对象

        /// <summary>
        /// 创建表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static DataTable CreateTable<T>()
        {
            Type entType = typeof(T);
            // The table is named after T's short type name.
            DataTable tbl = new DataTable(entType.Name);

            PropertyDescriptorCollection proCollection = TypeDescriptor.GetProperties(entType);
            foreach (PropertyDescriptor pro in proCollection)
            {

                Type colType = pro.PropertyType;
                // DataColumn does not accept Nullable<> types, so a decimal? property becomes a
                // decimal column, with nulls later stored as DBNull.
                if (pro.PropertyType.Name.StartsWith("Nullable`"))
                {
                    colType = colType.GetGenericArguments()[0];
                }
                // These are the same TypeDescriptor property names that ConvertTo uses to index
                // each row.
                tbl.Columns.Add(pro.Name, colType);
            }
         
            return tbl;
        }

        #endregion





    }
}
