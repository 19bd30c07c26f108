using BalancePubLib.Enums;
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    /// <summary>
    /// 登陆响应
    /// </summary>
    public class LoginResponse : ApiResponse
    {
        /// <summary>
        /// ExclusiveKfCode starts empty rather than null, so string checks on it do not need a null
        /// test.
        /// </summary>
        public LoginResponse()
        {
            ExclusiveKfCode = "";
        }
        /// <summary>
        /// Key returned at login for this tenant.
        /// </summary>
        public string TenantKey { get; set; }

        /// <summary>
        /// 登陆验证码
        /// </summary>
        public string LoginCode { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 租户在CRM对应的ID
        /// </summary>
        public int? CrmTenantId { get; set; }

        /// <summary>
        /// 租户代码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 租户名
        /// </summary>
        public string TenantName { get; set; }

        /// <summary>
        /// 服务截止日期
        /// </summary>
        public string ValidDate { get; set; }

        /// <summary>
        /// 服务是否过期
        /// </summary>
        public bool IsOutOfValidDate { get; set; }



        /// <summary>
        /// 门店ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 门店代码
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 门店名
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public string BranchType { get; set; }

        /// <summary>
        /// 时区
        /// </summary>
        public string TimeZone { get; set; }


        /// <summary>
        /// 操作员ID
        /// </summary>
        public long OperatorId { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string OperatorCode { get; set; }

        /// <summary>
        /// 操作员名
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier { get; set; }

        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool IsAdministrator { get; set; }

        /// <summary>
        /// 是否老板：并不是直接判断文件GroupName
        /// </summary>
        public bool IsShopowner { get; set; }
        /// <summary>
        /// 收银核心权限
        /// 1：可查看所有商品
        /// 2：可查看所有会员
        /// 4：可修改所有商品
        /// 8：可修改所有会员
        /// 16：修改商品允许新增
        /// 32：修改会员允许新增
        /// 64：可修改厂商资料
        /// 128：可修改供应商
        /// 256：可使用会员服务管理
        /// 512：允许创建开瓶商品
        /// 1024：可编辑品牌
        /// 2048：状态
        /// 4096：不含VIP商品
        /// 8192：可查看削价
        /// 262144：仅限POS操作
        /// </summary>
        public int PosGrant { get; set; }

        /// <summary>
        /// 角色权限控制
        /// 1：未授权不可查看全部门店数据
        /// 2：未授权不可批量删除商品
        /// 4：未授权不可改系统商品
        /// 8：未授权不可开联营合同
        /// 16：未授权不可91敬请期待
        /// 32：未授权不可91敬请期待
        /// 64：未授权不可看商品采进价
        /// 128：未授权不可看商品销售价
        /// 256：未授权不可看会员积分
        /// 512：未授权不可看会员收支明细
        /// 1024：未授权不可看会员储值收支明细
        /// 2048：未授权不可看会员券收支明细
        /// 4096：未授权不可看员工档案
        /// 8192：未授权不可看当前业务数据
        /// 16384：未授权不可看加盟客户资料
        /// 65536：未授权不可编辑供应商资料
        /// 131072：未授权不可编辑会员资料
        /// </summary>
        public int RoleGrant { get; set; }

        /// <summary>
        /// 让利设置，小于100，则只能用不大于此百分比的让利券
        /// </summary>
        public short DiscountLimit { get; set; }

        /// <summary>
        /// 是否可删除单据
        /// 1：采购
        /// 2：采购退货
        /// 4：赠品入库
        /// 8：积分兑换
        /// 16：返厂
        /// 32：销售
        /// 64：报溢
        /// 128：报损
        /// 256：碎料
        /// 512：小票合并
        /// </summary>
        public int SheetGrant { get; set; }

        /// <summary>
        /// 离线证书
        /// </summary>
        public string OfflineCertificate { get; set; }

        /// <summary>
        /// 专属短信门店 格式：“，3，6，9,”
        /// </summary>
        public string ExclusiveKfCode { get; set; }

        /// <summary>
        /// 是否测试账户
        /// </summary>
        public bool IsBeta { get; set; }

        /// <summary>
        /// 账号异常类型
        /// </summary>
        public ClientOperatorAbnormal AbnormalType { get; set; }

        /// <summary>
        /// PosStatus is a numeric status code from the server.
        /// </summary>
        public long PosStatus { get; set; }

        /// <summary>
        /// 门店在总部档案下传权限设置
        /// </summary>
        public string IsFranchiseeAddItems { get; set; }
        /// <summary>
        /// 是否已加盟
        /// </summary>
        public bool IsJoinTenant { get; set; }

        /// <summary>
        /// PosClientId identifies this client on the server.
        /// </summary>
        public long PosClientId { get; set; }

        /// <summary>
        /// FunctionGrants may be null when the reply omits it.
        /// </summary>
        public System.Collections.Generic.List<string> FunctionGrants { get; set; }
        /// <summary>
        /// InPriceGrant is nullable, and null means no value was sent.
        /// </summary>
        public int? InPriceGrant { get; set; }
        public string CloudValidDate { get; set; }
        public string AgentCode { get; set; }
        public string AgentName { get; set; }

        public string AgentPhone { get; set; }
        public string AgentContactName { get; set; }

        /// <summary>
        /// Status codes are integers whose meaning is set by the server.
        /// </summary>
        public int UnionPayStatus { get; set; }
        public string UnionPayEndDate { get; set; }
        public int WxdStatus { get; set; }

        /// <summary>
        /// Token from login, to be used on later calls.
        /// </summary>
        public string Token { get; set; }

        public string WechatMallCode { get; set; }

        public string WechatMallCodeInfo { get; set; }
        public string SoftKey { get; set; }
        /// <summary>
        /// 是否独立收银 0:不独立,1:独立
        /// </summary>
        public int IsPaymentIndependent { get; set; }
    }
}
