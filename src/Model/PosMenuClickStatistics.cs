using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// pos按钮触发统计
    /// </summary>
    public class PosMenuClickStatistics
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 按钮code
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 点击次数
        /// </summary>
        public int ClickCount { get; set; }

        /// <summary>
        /// 第一次点击时间
        /// </summary>
        public DateTime FirstClickDate { get; set; }

        /// <summary>
        /// 最后点击时间
        /// </summary>
        public DateTime LastClickDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
