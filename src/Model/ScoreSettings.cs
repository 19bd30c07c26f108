using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Loyalty-point rules for a tenant and branch, optionally tied to a member category. Yes/no
    /// switches are strings and multipliers are nullable shorts, so null means unset rather than
    /// zero.
    /// </summary>
    public class ScoreSettings
    {
        /// <summary>
        /// Id, TenantId and BranchId are non-nullable, while MemberCategoryId is nullable, so a
        /// rule with no category is allowed.
        /// </summary>
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// 会员类别
        /// </summary>
        public MemberCategory MemberCategory { get; set; }
        /// <summary>
        /// 会员类别Id
        /// </summary>
        public long? MemberCategoryId { get; set; }
        /// <summary>
        /// 积分方式 0 消费金额 1 消费次数  
        /// </summary>
        public byte ScoreWay { get; set; }
        /// <summary>
        /// 生日当天是否加分
        /// </summary>
        public string IsAddScoreOnBirthday { get; set; }
        /// <summary>
        /// 生日当天加分倍数
        /// </summary>
        public short? TimesOnBirthday { get; set; }
        /// <summary>
        /// 生日当月加分
        /// </summary>
        public string IsAddScoreOnBirthmonth { get; set; }
        /// <summary>
        /// 生日当月加分倍数
        /// </summary>
        public short? TimesOnBirthmonth { get; set; }
        /// <summary>
        /// 是否指定每动加分
        /// </summary>
        public string IsAddScoreEveryday { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? EverydayBeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EverydayEndTime { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 加分倍数
        /// </summary>
        public short? TimesEveryday { get; set; }
        /// <summary>
        /// 是否指定每周加分
        /// </summary>
        public string IsAddScoreEveryweek { get; set; }
        /// <summary>
        /// 指定每周哪天
        /// </summary>
        public byte? WhichDayOfWeek { get; set; }
        /// <summary>
        /// 加分倍数
        /// </summary>
        public short? TimesEveryweek { get; set; }
        /// <summary>
        /// 是否指定每月加分
        /// </summary>
        public string IsAddScoreEverymonth { get; set; }
        /// <summary>
        /// 指定每月哪天
        /// </summary>
        public string WhichDayOfMonth { get; set; }
        /// <summary>
        /// 加分倍数
        /// </summary>
        public short? TimesEverymonth { get; set; }
        /// <summary>
        /// 使用折扣价消费积分
        /// </summary>
        public string DiscountPriceAddScore { get; set; }

        /// <summary>
        /// 使用特价消费积分
        /// </summary>
        public string SpecialPriceAddScore { get; set; }

        /// <summary>
        /// 是否按照整数给积分
        /// </summary>
        public string AddScoreByInt { get; set; }
        /// <summary>
        /// 使用积分支付的交易是否加积分
        /// </summary>
        public string NoScorePaidByScore { get; set; }
        /// <summary>
        /// 父卡卡号是否加分
        /// </summary>
        public string ParentScoreSet { get; set; }
        /// <summary>
        /// 是否可以使用积分抵消费金额
        /// </summary>
        public string IsPaidByScore { get; set; }
        /// <summary>
        /// 积分转换成消费金额规则：多少积分抵消费多少金额
        /// </summary>
        public string ScoreChangeMoneySet { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal? Consume { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal? Score { get; set; }
        /// <summary>
        /// 子卡积分
        /// </summary>
        public string ChildScore { get; set; }
        /// <summary>
        /// 父卡积分
        /// </summary>
        public string ParentScore { get; set; }

        /// <summary>
        /// 是否生成亲情卡父卡
        /// </summary>
        public string CreateChildParentScore { get; set; }
        /// <summary>
        /// 每多少块钱产生一个积分
        /// </summary>
        public string PerScore { get; set; }
        /// <summary>
        /// 积分转换成消费金额规则：多少积分抵消费多少金额
        /// </summary>
        public string ChangeMoney { get; set; }

        /// <summary>
        /// 积分方式 0 消费金额 1 消费次数  
        /// </summary>
        public string ScoreWayDetails { get; set; }

        /// <summary>
        /// 储值卡支付是否加分
        /// </summary>
        public string NoStoredValuePaymentScore { get; set; }

        /// <summary>
        /// 抵用券支付是否加分
        /// </summary>
        public string NoGiftCertificatePaymentScore { get; set; }

        /// <summary>
        /// 最多可以使用的积分占消费金额百分之多少
        /// </summary>
        public int? MaximumUsageRatio { get; set; }

        /// <summary>
        /// 星期几
        /// </summary>
        public byte? DaysOfWeek { get; set; }

        /// <summary>
        /// 会员改价是否加积分
        /// </summary>
        public string ChangePriceOneAddScore { get; set; }
    }
}
