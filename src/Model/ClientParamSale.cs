namespace BalancePubLib.Model
{
    /// <summary>
    /// 前台销售参数
    /// </summary>
    public class ClientParamSale
    {
        /// <summary>
        /// 前台代码
        /// </summary>
        public string ClientCode { get; set; }
    }
}
