using System.IO.Ports;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Serial-port and reading settings for a weighing scale attached to the till.
    /// </summary>
    public class ScalePricingParam
    {
        public ScalePricingParam()
        {
            // "NONE" keeps IsGetWgt false until a model is set.
            ScalePricingName = "NONE";
            // Response time defaults to 900. ScalePricingFreshTime has no default and starts at 0.
            ScalePricingResponseTime = 900;
            // Serial defaults are COM1, 8 data bits, 9600 baud, 1 stop bit and parity 'E'. They
            // are stored as byte and char rather than System.IO.Ports enums, so callers must
            // convert them.
            ScalePricingPrinterPort = "COM1";
            ScalePricingByteSize = 8;
            ScalePricingBaudRate = 9600;
            ScalePricingStopBits = 1;
            ScalePricingCparity = 'E';
            decimal_place = "4";
        }

        /// <summary>
        /// 是否与Max17BA相同。1.去皮去皮去皮后为负重量时按“0”进行记录。
        /// </summary>
        public bool G100_use_durableFlag { get; set; }

        public bool IsGetWgt
        {
            get
            {
                // Empty string, "0" and "NONE" all mean no scale. Null passes all three checks and
                // returns true.
                return ScalePricingName != "" && ScalePricingName != "0" && ScalePricingName != "NONE";
            }
        }

        /// <summary>
        /// 电子秤型号
        /// </summary>
        public string ScalePricingName { get; set; }

        /// <summary>
        /// 电子秤端口
        /// </summary>
        public string ScalePricingPrinterPort { get; set; }

        /// <summary>
        /// 电子秤重量刷新频率
        /// </summary>
        public int ScalePricingFreshTime { get; set; }

        /// <summary>
        /// 电子秤响应时间
        /// </summary>
        public int ScalePricingResponseTime { get; set; }

        /// <summary>
        /// 电子秤数据位
        /// </summary>
        public byte ScalePricingByteSize { get; set; }

        /// <summary>
        /// 电子秤波特率
        /// </summary>
        public int ScalePricingBaudRate { get; set; }

        /// <summary>
        /// 电子秤停止位
        /// </summary>
        public byte ScalePricingStopBits { get; set; }

        /// <summary>
        /// 电子秤校验位
        /// </summary>
        public char ScalePricingCparity { get; set; }

        /// <summary>
        /// 是否是快速读取重量模式
        /// </summary>
        public bool IsQuickModeWgt { get; set; }

        /// <summary>
        /// 是否是连续发送重量信息的秤
        /// </summary>
        public bool IsContisGetWgt { get; set; }

        /// <summary>
        /// 是否是从秤盘取数据
        /// </summary>
        public bool IsChangeWeight { get; set; }

        /// <summary>
        /// 是否是计算转成价格，买多少公斤的产生价格
        /// </summary>
        public bool IsConvertWeight { get; set; }

        /// <summary>
        /// 二磅 新型号ND-3200A小数位数有区别 
        /// </summary>
        public bool IsEnNew { get; set; }

        /// <summary>
        /// 不为零 字母W  为零 字母 N
        /// </summary>
        public bool IsStockNotZero { get; set; }
        
        /// <summary>
        /// 主秤小数位数
        /// </summary>
        public string decimal_place { get; set; }

        /// <summary>
        /// 秤是否切纸
        /// </summary>
        public bool IsPCScaleCutPaper { get; set; }
        /// <summary>
        /// 是否打开串口
        /// </summary>
        public bool IsOpenCom { get; set; }
    }
}
