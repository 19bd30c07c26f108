/*
 * Holds process-wide settings as static members: server and tenant details, scale label options,
 * transfer and service flags, and the list of open forms. Only Model is persisted, in the ini file
 * beside the executable, read and written through SIIniFile. The class also wraps the Win32
 * private-profile functions and offers conversion helpers. TryDec parses money text to a decimal.
 * ChineseToCoding turns text into four-digit codes per character, using byte arithmetic for
 * Chinese characters and the strJson table for all other characters after widening them with
 * ToSBC.
 */
using BalancePubLib.Enums;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace BalancePubLib.BLL
{
    public class GloabConfig
    {              
        public static string APP_TITLE = "商云|智选传秤服务";
        /// <summary>
        /// 网址
        /// </summary>
        [Description("接口地址")]
        public static string WebUrl { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        [Description("门店编号")]
        public static string BranchId { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        [Description("商户号")]
        public static string TenantNo { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        [Description("商户ID")]
        public static string TenantId { get; set; }

        /// <summary>
        /// 当前用户
        /// </summary>
        [Description("当前用户")]
        public static string User { get; set; }

        #region 条码秤相关
        /// <summary>
        /// 定时获取待执行任务时间间隔
        /// </summary> 
        [Description("定时获取待执行任务时间间隔")]
        public static string ExcuteTimeSpan = "60";
        /// <summary>
        /// 寺岗商品名称字体
        /// </summary>
        [Description("寺岗商品名称字体")]
        public static string SMfontSize { get; set; }

        /// <summary>
        /// 寺岗标签格式
        /// </summary>
        [Description("寺岗标签格式")]
        public static string SMlabeFormat { get; set; }

        /// <summary>
        /// 石田字体大小
        /// </summary>
        [Description("石田字体大小")]
        public static string STFontSize { get; set; }

        /// <summary>
        /// 顶尖条码秤下传单位
        /// </summary>
        [Description("顶尖条码秤下传单位")]
        public static string DJuint { get; set; } = "4";

        /// <summary>
        /// 是否有任务正在下传
        /// </summary>
        [Description("是否有任务正在下传")]
        public static bool IsDoTransfer = false;

        /// <summary>
        /// 当前的传秤模式（0后台做单 1手动做单）
        /// </summary>
        [Description("当前的传秤模式（0后台做单 1手动做单）")]
        public static int Model
        {
            // Writes straight to the ini file under section Model, key CurrentModel. Nothing is
            // cached, so every get reads the file again.
            set
            {
                SIIniFile.SetLocalSysParam("Model", "CurrentModel", value.ToString(), IniFilePath);
            }
            get
            {
                try
                {
                    // A missing key yields the default "1" and an empty value maps to 1. Text that
                    // int.Parse rejects throws and is caught, so anything unreadable also falls
                    // back to 1.
                    var currentModel = SIIniFile.GetLocalSysParam("Model", "CurrentModel", "1", IniFilePath);
                    if (!string.IsNullOrEmpty(currentModel))
                    {
                        return int.Parse(currentModel);
                    }
                    else
                    {
                        return 1;
                    }
                }
                catch
                {
                    return 1;
                }
            }
        }
        #endregion

        /// <summary>
        /// 重连次数rabbit
        /// </summary>
        [Description("重连次数rabbit")]
        public static int ReConnectRabbitCount = 1;
        /// <summary>
        /// 标识是否连接成功rabbit
        /// </summary>
        [Description("标识是否连接成功rabbit")]
        public static bool IsConnectRabbit { get; set; }
        /// <summary>
        /// 每页显示条数
        /// </summary>
        [Description("每页显示条数")]
        public static int PageSize = 20;
        /// <summary>
        /// 显示几天前的数据
        /// </summary>
        [Description("显示几天前的数据")]
        public static int ShowDataDaysAgo = 1;

        [Description("是否自动登录")]
        public static bool IsAutoLogin = true;
        [Description("是否开机自启")]
        public static bool IsAutoStart = false;
        [Description("服务是否已停止")]
        public static bool IsStopService = false;


        /// <summary>
        /// Resolved once, when the class is first used, from the folder of the running executable;
        /// Model reads and writes this file.
        /// </summary>
        [Description("ini配置文件地址")]
        public static string IniFilePath = Application.StartupPath + "\\SysIni.ini";

        public static bool IsUseSpecialPrice = true;
        public static bool IsDownLoad = false;
        public static bool IsDownLoadAll = false;
        public static bool IsAndroid = false;//是否在随身秤界面
        public static bool IsChange = false;
        public static ToolType ToolType = ToolType.LabelPro3;//当前工具类型

        public static List<Form> Forms = new List<Form>();
        public static List<int> frmTips = new List<int>();

        /// <summary>
        /// Win32 ini file functions from kernel32. The path should be absolute, because the API
        /// looks up a bare file name in the Windows directory.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString( string strSection, string strKey, string strVal, string strFilePath );
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString( string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath );
        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="section">配置文件中名称 </param>
        /// <param name="key">配置文件中的项</param>
        /// <param name="value">值</param>
        /// <param name="filePath">配置文件的路径</param>
        /// <returns></returns>
        public static long SetLocalSysParam( string section, string key, string value, string filePath )
        {
            return WritePrivateProfileString( section, key, value, filePath );
        }
        /// <summary>
        /// 读取系统参数
        /// </summary>
        /// <param name="section">配置文件中名称 </param>
        /// <param name="key">配置文件中的项</param>
        /// <param name="def">如果项为空则赋 def值给项</param>
        /// <param name="filePath">配置文件的路径</param>
        /// <returns></returns>
        public static string GetLocalSysParam( string section, string key, string def, string filePath )
        {
            // The 255-character buffer caps the result, so a longer value comes back cut to 254
            // characters. A missing key gives def.
            StringBuilder temp = new StringBuilder( 255 );
            GetPrivateProfileString( section, key, def, temp, 255, filePath );
            return temp.ToString();
        }

        /// <summary>
        /// 转十进制整数
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal TryDec(object obj)
        {
            // Uses 0 as the fallback value.
            return TryDec(obj, 0);
        }
        public static decimal TryDec( object obj, decimal defDec )
        {
            decimal dec;
            dec = 0;
            // null, DBNull and the empty string return defDec. Otherwise the signs ￥ and $ are
            // removed before parsing, so "￥12.50" gives 12.50 and "abc" gives defDec.
            if( obj == null || obj == DBNull.Value || obj.Equals( "" ) )
            {
                return defDec;
            }
            obj=obj.ToString().Replace("￥","").Replace("$","");
            if( decimal.TryParse( obj.ToString(), out dec ) )
            {
                return dec;
            }
            return defDec;
        }
        /// <summary>
        /// 汉字转编码
        /// </summary>
        /// <param name="chinese">汉字</param>
        /// <returns></returns>
        public static string ChineseToCoding(string chinese)
        {
            // Appends four digits per input character, so a 3-character input yields 12 digits
            // when every character gets a code.
            string r = "";
            for (int i = 0; i < chinese.Length; i++)
            {
                string tempc = chinese.Substring(i, 1);
                if (CheckStringChineseReg(tempc))
                {
                    // For a character in the Chinese range, each of the two bytes from
                    // Encoding.Default has 160 subtracted and is written as two digits. Bytes 176
                    // and 161 give 16 and 1, written as "1601". This relies on Encoding.Default
                    // encoding such a character as two bytes.
                    Byte[] splitBytes = System.Text.Encoding.Default.GetBytes(tempc);
                    int rowCode = splitBytes[0] - 160;
                    int cellCode = splitBytes[1] - 160;
                    r += rowCode.ToString().PadLeft(2, '0') + cellCode.ToString().PadLeft(2, '0');

                }
                else
                {
                    // Other characters are widened first because the table keys are full-width
                    // forms. A character with no entry falls back to the entry for the widened
                    // question mark.
                    string fullWidth=ToSBC(tempc);
                    r += (JSONObject[fullWidth]??JSONObject[ToSBC("?")])?.ToString();
                }
            }
            return r;
        }
        //全角半角转换
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // A space maps to U+3000, and every other code below 127 moves up by 65248 into
                // the full-width block, so 'A' (65) becomes 65313, 'Ａ'. Codes of 127 and above are
                // left unchanged.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }
        public static JObject JSONObject
        {
            get
            {
                // Parses strJson again on every read, so ChineseToCoding does one or two parses
                // per non-Chinese character.
                return JObject.Parse(strJson);
            }
        }
        //判断是否是汉字
        public static bool CheckStringChineseReg(string text)
        {
            // True when the text ends with a character from U+4E00 to U+9FBB. ChineseToCoding
            // passes one character at a time, so this tests that character.
            return Regex.IsMatch(text, @"[\u4e00-\u9fbb]+$", RegexOptions.Multiline);
        }
        /// <summary>
        /// Maps single full-width and symbol characters to four-digit codes. Keys must match
        /// ToSBC's output for the lookup in ChineseToCoding to find them.
        /// </summary>
        static string strJson = @"{' ':'0101','、':'0102','。':'0103','·':'0104','ˉ':'0105','ˇ':'0106','¨':'0107','〃':'0108','々':'0109','—':'0110','～':'0111','‖':'0112','…':'0113','‘':'0114','’':'0115','“':'0116','”':'0117','〔':'0118','〕':'0119','〈':'0120','〉':'0121','《':'0122','》':'0123','「':'0124','」':'0125','『':'0126','』':'0127','〖':'0128','〗':'0129','【':'0130','】':'0131','±':'0132','×':'0133','÷':'0134','∶':'0135','∧':'0136','∨':'0137','∑':'0138','∏':'0139','∪':'0140','∩':'0141','∈':'0142','∷':'0143','√':'0144','⊥':'0145','∥':'0146','∠':'0147','⌒':'0148','⊙':'0149','∫':'0150','∮':'0151','≡':'0152','≌':'0153','≈':'0154','∽':'0155','∝':'0156','≠':'0157','≮':'0158','≯':'0159','≤':'0160','≥':'0161','∞':'0162','∵':'0163','∴':'0164','♂':'0165','♀':'0166','°':'0167','′':'0168','″':'0169','℃':'0170','＄':'0171','¤':'0172','￠':'0173','￡':'0174','‰':'0175','§':'0176','№':'0177','☆':'0178','★':'0179','○':'0180','●':'0181','◎':'0182','◇':'0183','◆':'0184','□':'0185','■':'0186','△':'0187','▲':'0188','※':'0189','→':'0190','←':'0191','↑':'0192','↓':'0193','〓':'0194','ⅰ':'0201','ⅱ':'0202','ⅲ':'0203','ⅳ':'0204','ⅴ':'0205','ⅵ':'0206','ⅶ':'0207','ⅷ':'0208','ⅸ':'0209','ⅹ':'0210','⒈':'0217','⒉':'0218','⒊':'0219','⒋':'0220','⒌':'0221','⒍':'0222','⒎':'0223','⒏':'0224','⒐':'0225','⒑':'0226','⒒':'0227','⒓':'0228','⒔':'0229','⒕':'0230','⒖':'0231','⒗':'0232','⒘':'0233','⒙':'0234','⒚':'0235','⒛':'0236','⑴':'0237','⑵':'0238','⑶':'0239','⑷':'0240','⑸':'0241','⑹':'0242','⑺':'0243','⑻':'0244','⑼':'0245','⑽':'0246','⑾':'0247','⑿':'0248','⒀':'0249','⒁':'0250','⒂':'0251','⒃':'0252','⒄':'0253','⒅':'0254','⒆':'0255','⒇':'0256','①':'0257','②':'0258','③':'0259','④':'0260','⑤':'0261','⑥':'0262','⑦':'0263','⑧':'0264','⑨':'0265','⑩':'0266','㈠':'0269','㈡':'0270','㈢':'0271','㈣':'0272','㈤':'0273','㈥':'0274','㈦':'0275','㈧':'0276','㈨':'0277','㈩':'0278','Ⅰ':'0281','Ⅱ':'0282','Ⅲ':'0283','Ⅳ':'0284','Ⅴ':'0285','Ⅵ':'0286','Ⅶ':'0287','Ⅷ':'0288','Ⅸ':'0289','Ⅹ':'0290','Ⅺ':'0291','Ⅻ':'0292','！':'0301','＂':'0302','＃':'0303','￥':'0304','％':'0305','＆':'0306','＇':'0307','（':'0308','）':'0309','＊':'0310','＋':'0311','，':'0312','－':'0313','．':'0314','／':'0315','０':'0316','１':'0317','２':'0318','３':'0319','４':'0320','５':'0321','６':'0322','７':'0323','８':'0324','９':'0325','：':'0326','；':'0327','＜':'0328','＝':'0329','＞':'0330','？':'0331','＠':'0332','Ａ':'0333','Ｂ':'0334','Ｃ':'0335','Ｄ':'0336','Ｅ':'0337','Ｆ':'0338','Ｇ':'0339','Ｈ':'0340','Ｉ':'0341','Ｊ':'0342','Ｋ':'0343','Ｌ':'0344','Ｍ':'0345','Ｎ':'0346','Ｏ':'0347','Ｐ':'0348','Ｑ':'0349','Ｒ':'0350','Ｓ':'0351','Ｔ':'0352','Ｕ':'0353','Ｖ':'0354','Ｗ':'0355','Ｘ':'0356','Ｙ':'0357','Ｚ':'0358','［':'0359','＼':'0360','］':'0361','＾':'0362','＿':'0363','｀':'0364','ａ':'0365','ｂ':'0366','ｃ':'0367','ｄ':'0368','ｅ':'0369','ｆ':'0370','ｇ':'0371','ｈ':'0372','ｉ':'0373','ｊ':'0374','ｋ':'0375','ｌ':'0376','ｍ':'0377','ｎ':'0378','ｏ':'0379','ｐ':'0380','ｑ':'0381','ｒ':'0382','ｓ':'0383','ｔ':'0384','ｕ':'0385','ｖ':'0386','ｗ':'0387','ｘ':'0388','ｙ':'0389','ｚ':'0390','｛':'0391','｜':'0392','｝':'0393','￣':'0394',}";
        public static string currentProcessName="BalancePubLib";
    }
}
