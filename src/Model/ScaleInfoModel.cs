using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 秤的信息
    /// </summary>
   public class ScaleInfoModel
    {
        /// <summary>
        /// 秤ID
        /// </summary>
        [Description("秤ID")]
        public string ScaleId { get; set; }

        /// <summary>
        /// 秤名称
        /// </summary>
        [Description("秤名称")]
        public string ScaleName { get; set; }
        /// <summary>
        /// 秤IP
        /// </summary>
        [Description("秤IP")]
        public string ScaleIp { get; set; }
        /// <summary>
        /// 秤端口 
        /// </summary>
        [Description("秤端口")]
        public int ScalePort { get; set; }
        /// <summary>
        /// 秤条码类型
        /// </summary>
        [Description("秤条码类型")]
        public string ScaleBarCodeType { get; set; }
        /// <summary>
        /// 秤条码类型
        /// </summary>
        [Description("秤条码类型")]
        public string ScaleBarCodeType2 { get; set; }
        /// <summary>
        /// 秤标识
        /// </summary>
        [Description("秤标识")]
        public string ScaleIdentity { get; set; }
        /// <summary>
        /// 秤部门
        /// </summary>
        [Description("秤部门")]
        public string ScaleDepartmentNo { get; set; }
        /// <summary>
        /// 秤类型,根据这个判断是哪个秤
        /// </summary>
        [Description("秤类型,根据这个判断是哪个秤")]
        public string ScaleType { get; set; }
        /// <summary>
        /// 状态0停用 1启用
        /// </summary>
        [Description("0停用 1启用")]
        public string status { get; set; }
        /// <summary>
        /// 秤备注
        /// </summary>
        [Description("秤备注")]
        public string Memo { get; set; }
    }
}
