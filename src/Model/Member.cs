using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 会员档案
    /// </summary>
    public class Member
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 9键拼音
        /// </summary>
        public string PinYin9Code { get; set; }

        /// <summary>
        /// 首字母9键拼音
        /// </summary>
        public string FirstPinYin9Code { get; set; }

        /// <summary>
        /// 类ID
        /// </summary>
        public long MemberCategoryId { get; set; }

        /// <summary>
        /// 会员级别
        /// </summary>
        public string MemberCategoryName { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 电邮
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 累计积分
        /// </summary>
        public decimal? AccountScore { get; set; }

        /// <summary>
        /// 可用积分
        /// </summary>
        public decimal? RemainScore { get; set; }

        /// <summary>
        /// 储值余额
        /// </summary>
        public string SavingRemainAmt { get; set; }

        /// <summary>
        /// 赠送储值余额
        /// </summary>
        public string SavingGiveRemainAmt { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public bool HasPassword { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 会员卡状态
        /// </summary>
        public string IsWriteCard { get; set; }

        /// <summary>
        /// 自定义属性1
        /// </summary>
        public string CustomProperty1 { get; set; }

        /// <summary>
        /// 自定义属性2
        /// </summary>
        public string CustomProperty2 { get; set; }

        /// <summary>
        /// 自定义属性3
        /// </summary>
        public string CustomProperty3 { get; set; }

        /// <summary>
        /// 自定义属性4
        /// </summary>
        public string CustomProperty4 { get; set; }

        /// <summary>
        /// 自定义属性5
        /// </summary>
        public string CustomProperty5 { get; set; }

        /// <summary>
        /// 自定义属性6
        /// </summary>
        public string CustomProperty6 { get; set; }

        /// <summary>
        /// 自定义属性7
        /// </summary>
        public DateTime? CustomProperty7 { get; set; }

        /// <summary>
        /// 自定义属性8
        /// </summary>
        public DateTime? CustomProperty8 { get; set; }

        /// <summary>
        /// 自定义属性9
        /// </summary>
        public DateTime? CustomProperty9 { get; set; }

        /// <summary>
        /// 自定义属性10
        /// </summary>
        public DateTime? CustomProperty10 { get; set; }


        /// <summary>
        /// 是否可以使用积分支付
        /// </summary>
        public bool IsPaidByScore { get; set; }

        /// <summary>
        /// 兑换积分支付成多少个积分
        /// </summary>
        public decimal ExchangeScoreForPaying { get; set; }


        /// <summary>
        /// 积分等值多少消费金额
        /// </summary>
        public decimal ExchangeScoreWorthAmount { get; set; }
        /// <summary>
        /// 会员消费成功后就把有效期写入了
        /// </summary>
        public string ValidityDate { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 注册门店
        /// </summary>
        public string OperBranchName { get; set; }


        /// <summary>
        /// 注册门店id
        /// </summary>
        public long OpenBranchId { get; set; }


        /// <summary>
        /// 注册门店
        /// </summary>
        public string OpenBranchName { get; set; }

        /// <summary>
        /// 父卡号
        /// </summary>
        public string ParentMemberCode { get; set; }

        /// <summary>
        /// 储值卡钱包余额
        /// </summary>
        public decimal? ChangePurse { get; set; }

        /// <summary>
        /// 营业员ID
        /// </summary>
        public long? SalesmanId { get; set; }

        /// <summary>
        /// 营业员姓名
        /// </summary>
        public string SalesmanName { get; set; }

        /// <summary>
        /// 会员对应会员中心的用户ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 微信公众号关注人的openID
        /// </summary>
        public string WeChatOfficialAccountOpenID { get; set; }

        /// <summary>
        /// 会员消费次数
        /// </summary>
        public int? ConsumeCount { get; set; }


        /// <summary>
        /// 会员消费金额
        /// </summary>
        public decimal? ConsumeAmt { get; set; }
    }
}
