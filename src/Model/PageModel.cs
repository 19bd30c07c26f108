using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 分页模型 2018-12-26
    /// </summary>
    public class PageModel
    {
        /// <summary>
        /// 当前页
        /// </summary>
        [Description("当前页")]
        public int currentPage { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        [Description("总页数")]
        public int totalPages { get; set; }
        /// <summary>
        /// 每页显示数
        /// </summary>
        [Description("每页显示数")]
        public int pageSize { get; set; }
        /// <summary>
        /// 标识上一页按钮是否可用
        /// </summary>
        [Description("标识上一页按钮是否可用")]
        public bool pageLastVisible { get; set; }
        /// <summary>
        /// 标识下一页按钮是否可用
        /// </summary>
        [Description("标识下一页按钮是否可用")]
        public bool pageNextVisible { get; set; }

        /// <summary>
        /// 记录当前菜单
        /// </summary>
        [Description("记录当前菜单")]
        public MenuEnum currentMenu { get; set; }
    }
}
