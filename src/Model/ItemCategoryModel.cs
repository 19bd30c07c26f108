using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Wrapper for a JSON object whose category list sits under TransferScaleItemTree.
    /// </summary>
    public class ItemCategoryModel
    {
        public List<ItemCategoryResponseModel> TransferScaleItemTree { get; set; }
    }

    public class ItemCategoryResponseModel
    {
        /// <summary>
        /// Parent and Sort are typed object, so any JSON shape deserializes into them without a
        /// check.
        /// </summary>
        public object Parent { get; set; }

        public int TenantId { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        public string ParentCodeAndName { get; set; }
        /// <summary>
        /// 默认编码
        /// </summary>
        public string DefaultCode { get; set; }
        /// <summary>
        /// 默认名称
        /// </summary>
        public string DefaultName { get; set; }
        /// <summary>
        /// 父节点ID
        /// </summary>
        public long ParentId { get; set; }
        /// <summary>
        /// 是否是末节点
        /// </summary>
        public string IsLeaf { get; set; }
        /// <summary>
        /// 编码规则
        /// </summary>
        public object Sort { get; set; }
        /// <summary>
        /// 排序字段
        /// </summary>
        public int SortNo { get; set; }
        /// <summary>
        /// 显示状态
        /// </summary>
        public string DisplayStatus { get; set; }

        /// <summary>
        /// Lower-case name; Newtonsoft matches it case-insensitively when reading but writes it as
        /// spelled.
        /// </summary>
        public bool secondSave { get; set; }
        /// <summary>
        /// Id is an int here, while ParentId is a long.
        /// </summary>
        public int Id { get; set; }
    }
}
