/*
 * Turns department or class query rows into code-to-name lookups. The first row for a code sets
 * its name, and at most one later duplicate row, whose two linking columns are both blank, adds
 * its name after a '-'.
 */
using BalancePubLib.BLL;
using BalancePubLib.Model;
using System;
using System.Collections.Generic;
using System.Data;
namespace BalancePubLib.DAL
{
    /// <summary>
    ///  服务类 实现接口代码
    /// </summary>
    public partial class TBaseDepartmentLogic
    {
        #region 解决字典冲突方法
        /// <summary>
        /// 解决字典重复值，有用/*解决字典值重复*/标记
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ConvertDepartmentDict(DataTable data)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (DataRow row in data.Rows)
            {
                string DepartmentNo = row["DepartmentNo"].ToString();
                // Appending an empty string turns a DBNull or null cell into an empty string, so
                // blank columns can be tested with IsNullOrWhiteSpace.
                string DepartmentName = row["DepartmentName"] + "";
                string ClassNo_Root = row["ClassNo_Root"] + "";
                string ClassNo_Branch = row["ClassNo_Branch"] + "";
                if (!result.ContainsKey(DepartmentNo))
                {
                    result.Add(DepartmentNo, DepartmentName);
                }
                else
                {
                    // A duplicate row is joined only when both of its linking columns are blank,
                    // and only while the stored name has no '-'. E.g. rows (D1, Fruit, class A),
                    // (D1, Veg, blank, blank) and (D1, Meat, blank, blank) give D1 = Fruit-Veg;
                    // Meat is dropped because the value now splits into two parts. A first name
                    // that already contains '-' never gets anything appended.
                    if (string.IsNullOrWhiteSpace(ClassNo_Root) && string.IsNullOrWhiteSpace(ClassNo_Branch))
                    {
                        //如果当前key没有类别，而循环中的数据有类别，则拼接此类别
                        if (result[DepartmentNo].Split('-').Length == 1)
                        {
                            //将Key值添加值
                            result[DepartmentNo] = $"{result[DepartmentNo]}-{DepartmentName}";
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 解决字典重复值，有用/*解决字典值重复*/标记
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ConvertClassDepartmentNoDict(DataTable data)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (DataRow row in data.Rows)
            {
                string ClassNo = row["ClassNo"].ToString();
                string ClassName = row["ClassName"] + "";
                string DepartmentNo_Root = row["DepartmentNo_Root"] + "";
                string DepartmentNo_Branch = row["DepartmentNo_Branch"] + "";
                // Same rule as ConvertDepartmentDict, keyed by ClassNo, with the two department
                // columns deciding which duplicates are joined.
                if (!result.ContainsKey(ClassNo))
                {
                    result.Add(ClassNo, ClassName);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(DepartmentNo_Root) && string.IsNullOrWhiteSpace(DepartmentNo_Branch))
                    {
                        //如果当前key没有类别，而循环中的数据有类别，则拼接此类别
                        if (result[ClassNo].Split('-').Length == 1)
                        {
                            //将Key值添加值
                            result[ClassNo] = $"{result[ClassNo]}-{ClassName}";
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
