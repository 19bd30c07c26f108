using System;

namespace BalancePubLib.Model
{
    /// <summary>
    ///接口参数文档
    /// </summary>
    public class DtoPropertyAttribute : Attribute
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 示范值
        /// </summary>
        public string SampleValue { get; set; }
    }
}
