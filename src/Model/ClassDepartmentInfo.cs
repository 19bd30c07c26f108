/*
 * Holds a department code, class code and class name, each labelled by a Description attribute.
 */
using System.ComponentModel;

namespace BalancePubLib.Model
{
    class ClassDepartmentInfo
    {
        [Description("部门编码")]
        public string DepartmentNo { get; set; }
        [Description("类别编码")]
        public string ClassNo { get; set; }
        [Description("类别名称")]
        public string ClassName { get; set; }
    }
}
