/*
 * Pairs a department code with a class code, each labelled by a Description attribute.
 */
using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 部门和类别
    /// </summary>
    public class DepartmentNoAndClsNoModel
    {
        [Description("部门")]
        public string DepartmentNo { get; set; }
        [Description("类别")]
        public string ClsNo { get; set; }
    }
}
