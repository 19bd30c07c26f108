using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 实体基类接口
    /// </summary>
    interface IEntity
    {
        /// <summary>
        /// 主键的值
        /// </summary>
        Object Key { get; }
    }
}
