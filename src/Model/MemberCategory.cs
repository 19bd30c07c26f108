using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 会员类别
    /// </summary>
    public class MemberCategory
    {
        /// <summary>
        /// 会员类别
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 方案
        /// </summary>
        public string Scheme { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public short DiscountRate { get; set; }
        /// <summary>
        /// 计算积分
        /// </summary>
        public string IsCountScore { get; set; }
        /// <summary>
        /// 固定储值
        /// </summary>
        public string IsSaving { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 标记
        /// </summary>
        public byte Flag { get; set; }

    }
}
