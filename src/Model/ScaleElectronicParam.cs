/*
 * Holds per-tenant and per-branch settings for weighed-item barcodes. Most options are stored as
 * short code strings, and read-only properties turn them into numbers. PluFreshAmt maps
 * PluFreshAmtFlag to a power of ten. WeightDec and CountDec map the two precision codes to step
 * sizes. IsPluBarWght is derived from BlanceWeightBarcodeType. The constructor fills in defaults,
 * so a fresh instance already yields factor 100, weight step 0.01 and count step 1.
 */
using System;

namespace BalancePubLib.Model
{
    public class ScaleElectronicParam
    {
        public ScaleElectronicParam()
        {
            //默认按金额条码计重
            BlanceWeightBarcodeType = PosBlanceWeightBarcodeTypeEnum.Amount;
            PosPluBarcode = "2210001111111";
            PluFreshNo = "22";
            PluFreshAmtFlag = "2";
            PosPluFreshQty = "2";
            PosPluFreshCount = "0";
            WeightLen = 5;
        }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 公司代码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 条码前几位
        /// </summary>
        public string  PosPluBarcode { get; set; }

        /// <summary>
        /// 条码前几位包含的位数
        /// </summary>
        public string PluFreshNo { get; set; }

        /// <summary>
        /// 新鲜度包含的数值
        /// </summary>
        public decimal PluFreshAmt
        {
            get
            {
                // Maps flag "0", "1", "2" or "3" to 1, 10, 100 or 1000. Any other value, null
                // included, falls through to 10000, so flag "3" gives 1000 and "x" gives 10000.
                return Convert.ToDecimal(PluFreshAmtFlag == "2" ? 100 : PluFreshAmtFlag == "0" ? 1 : PluFreshAmtFlag == "1" ? 10 : PluFreshAmtFlag == "3" ? 1000 : 10000);
            }
        }

        /// <summary>
        /// 新鲜度标志
        /// </summary>
        public string PluFreshAmtFlag { get; set; }

        /// <summary>
        /// 是否LK900翔式称
        /// </summary>
        public bool IsPluBarWght
        {
            get
            {
                // True for every barcode type except Amount, so the default constructed instance
                // reports false.
                return this.BlanceWeightBarcodeType != PosBlanceWeightBarcodeTypeEnum.Amount;
            }
            // Assignments are discarded, so the value can only change through
            // BlanceWeightBarcodeType.
            set { }
        }

        /// <summary>
        /// 秤条码密文数字串长度
        /// </summary>
        public int WeightLen { get; set; }

        /// <summary>
        /// 秤条码数量精度
        /// </summary>
        public string PosPluFreshQty { get; set; }

        /// <summary>
        /// 秤条码数量精度
        /// </summary>
        public decimal WeightDec
        {
            get
            {
                // "0" gives 1, "3" gives 0.001 and "4" gives 0.0001. Every other code, including
                // "1", "2" and null, gives 0.01, so the default "2" yields 0.01.
                switch (PosPluFreshQty)
                {
                    case "0":
                         return 1.00M;
                    case "3":
                         return 0.001M;
                    case "4":
                         return 0.0001M;
                    default:
                         return 0.01M;
                }
            }
           
        }

        /// <summary>
        /// 精度
        /// </summary>
        public string PosPluFreshCount { get; set; }
        /// <summary>
        /// 秤条码数量精度
        /// </summary>
        public decimal CountDec
        {
            get
            {
                // Same mapping as WeightDec but read from PosPluFreshCount, so the default "0"
                // yields a step of 1.
                switch (PosPluFreshCount)
                {
                    case "0":
                         return 1.00M;
                    case "3":
                         return 0.001M;
                    case "4":
                         return 0.0001M;
                    default:
                         return 0.01M;
                }
            }

        }

        /// <summary>
        /// 是不是验证商品条码最后一位数
        /// </summary>
        public bool PluFreshEan13Chk { get; set; }

        /// <summary>
        /// 是否支持数量条码
        /// </summary>
        public bool IsQtyMultiply
        {
            // Always false, whatever the other settings hold.
            get { return false; }
        }

        public PosBlanceWeightBarcodeTypeEnum BlanceWeightBarcodeType { get; set; }
    }
  }
