/*
 * Carries one item record to be sent down to a scale, together with the target scale's connection
 * and department fields. It has no logic of its own, so every field keeps its type default until
 * assigned.
 */
using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 下传到秤的品项信息
    /// </summary>
    public class ScaleDTO
    {
        public decimal id { get; set; }
        public string scale_type { get; set; }
        public DateTime? oper_date { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string internal_no { get; set; }
        /// <summary>
        /// Nullable, so a record can leave price and tare empty instead of reading them as zero.
        /// </summary>
        public decimal? sale_price { get; set; }
        public string measure_flag { get; set; }
        public decimal? tare { get; set; }
        public int? usedate { get; set; }
        public string ip_addr { get; set; }
        /// <summary>
        /// Unlike ip_addr, port is a plain int and reads 0 when it is not assigned.
        /// </summary>
        public int port { get; set; }
        public string department_no { get; set; }
        public string scale_name { get; set; }
        public int? bartype { get; set; }
        public string freshno { get; set; }
        public string scaleId { get; set; }
        public string weighing { get; set; }
        public string unit { get; set; }
        public string packtype { get; set; }
        public string packweight { get; set; }
        public string packerror { get; set; }
        public string account { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public string other4 { get; set; }
        public string other5 { get; set; }
        public string other6 { get; set; }
        public string other7 { get; set; }
        public string other8 { get; set; }
        public string mnemonic { get; set; }
        /// <summary>
        /// These three flags are false on a new instance.
        /// </summary>
        public bool allowPromotion { get; set; }
        public bool allowDiscount { get; set; }
        public bool allowChangePrice { get; set; }
        /// <summary>
        /// The special-price dates are kept as strings, unlike oper_date, so nothing here parses or
        /// checks them.
        /// </summary>
        public string specialPriceBeginDate { get; set; }
        public string specialPriceEndDate { get; set; }
        public decimal specialPrice { get; set; }
    }
}
