using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 控件Client工具调用类
    /// </summary>
    public class ClientCloudUtil
    {
        /// <summary>
        /// PKV获取
        /// </summary>
        /// <param name="lpszPKV">设备key缓冲区</param>
        [DllImport(@"EvmetorCloud.Util.dll")]
        private static extern bool PKV(StringBuilder lpszPKV, int dwSize);

        /// <summary>
        ///  应用名称获取
        /// </summary>
        /// <param name="lpszAppName">应用名称</param>
        [DllImport(@"EvmetorCloud.Util.dll")]
        private static extern bool AppName(StringBuilder lpszAppName, int dwSize);

        /// <summary>
        ///  单机数据加密
        /// </summary>
        /// <param name="lpszData">加密数据</param>
        /// <param name="lpszCipherText">加密数据</param>
        /// <param name="dwCipherTextSize">加密数据字符长度</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "Encrypt")]
        private static extern bool Encrypt(
            string lpszData,
            StringBuilder lpszCipherText,
            int dwCipherTextSize
        );

        /// <summary>
        ///  网络数据加密
        /// </summary>
        /// <param name="lpszData">加密数据</param>
        /// <param name="lpszCipherText">加密数据</param>
        /// <param name="dwCipherTextSize">加密数据字符长度</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "UsrEncrypt")]
        private static extern bool UsrEncrypt(
            string lpszData,
            StringBuilder lpszCipherText,
            int dwCipherTextSize
        );

        /// <summary>
        /// 设置TenantCode
        /// </summary>
        /// <param name="lpszTenantCode">ASCII字符串,MaxLength=32</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetTenantCode")]

        private static extern bool LibSetTenantCode(string lpszTenantCode);
        /// <summary>
        /// 设置OperatorCode
        /// </summary>
        /// <param name="lpszOperatorCode">ASCII字符串,MaxLength=32</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetOperatorCode")]

        private static extern bool LibSetOperatorCode(string lpszOperatorCode);
        /// <summary>
        /// 设置BranchCode
        /// </summary>
        /// <param name="lpszBranchCode">ASCII字符串,MaxLength=32</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetBranchCode")]

        private static extern bool LibSetBranchCode(string lpszBranchCode);
        /// <summary>
        /// 设置Shakehand
        /// </summary>
        /// <param name="lpszShakehands">ASCII字符串</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetShakehands")]
        private static extern bool LibSetShakehands(string lpszShakehands);
        /// <summary>
        /// 设置CheckCode
        /// </summary>
        /// <param name="lpszCheckCode">ASCII字符串,MaxLength=32</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetCheckCode")]

        private static extern bool LibSetCheckCode(string lpszCheckCode);

        /// <summary>
        /// 设置UserKey
        /// </summary>
        /// <param name="lpszUserKey">ASCII字符串,MaxLength=32</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetUserKey")]
        private static extern bool LibSetUserKey(string lpszUserKey);
        /// <summary>
        /// 请求Shakehands
        /// </summary>
        /// <param name="lpszText">ASCII字符串</param>
        /// <param name="dwTextSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "RequestShakehands")]

        private static extern bool RequestShakehands(StringBuilder lpszText, int dwTextSize);
        /// <summary>
        /// 请求TenantCode
        /// </summary>
        /// <param name="lpszText">ASCII字符串</param>
        /// <param name="dwTextSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "RequestTenantCode")]

        private static extern bool RequestTenantCode(StringBuilder lpszText, int dwTextSize);
        /// <summary>
        /// 生成本次使用的SessionKey
        /// </summary>
        /// <param name="lpszText">ASCII字符串</param>
        /// <param name="dwTextSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "RequestSessionKey")]

        private static extern bool RequestSessionKey(StringBuilder lpszText, int dwTextSize);
        /// <summary>
        /// 获取当前版本
        /// </summary> 
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "GetEdition")]
        private static extern int GetEdition();

        /// <summary>
        /// 本地用户帐号数据保存
        /// </summary>
        /// <param name="name">帐号名称</param>
        /// <param name="value">帐号数据</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "SetUserData")]

        private static extern bool LibSetUserData(string name, string value);
        /// <summary>
        /// 获取本地用户帐号数据
        /// </summary>
        /// <param name="name">帐号名称</param>
        /// <param name="lpszText">返回字符串缓冲</param>
        /// <param name="dwTextSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "GetUserData")]
        private static extern bool LibGetUserData(string name, StringBuilder lpszText, int dwTextSize);

        /// <summary>
        /// 获取支付宝Partner账户
        /// </summary>
        /// <param name="lpszText">返回字符串缓冲</param>
        /// <param name="dwTextSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "AlipayVersion")]
        private static extern bool LibAlipayVersion(StringBuilder lpszText, int dwTextSize);
        /// <summary>
        /// 获取支付宝Partner加密字符串
        /// </summary>
        /// <param name="lpszPartner">Partner帐号</param>
        /// <param name="lpszBillno">订单号</param>
        /// <param name="lpszAmount">订单金额</param>
        /// <param name="lpszBuffer">返回加密字符串缓冲</param>
        /// <param name="dwBufferSize">目标字符串缓冲区大小</param>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "AlipayEncrypt")]

        private static extern bool LibAlipayEncrypt(string lpszPartner, string lpszBillno, string lpszAmount, StringBuilder lpszBuffer, int dwBufferSize);

        /// <summary>
        /// 设置条码射频机操作
        /// </summary>
        /// <param name="port">串口号</param> 
        /// <param name="baud">比特率</param>
        /// <returns>返回指令的ID指针</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_init")]
        public static extern IntPtr mw_rf_init(int port, int baud);
        /// <summary>
        /// 取消条码射频机设定
        /// </summary>
        /// <param name="icdev">读写设备ID</param> 
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_exit")]
        public static extern Int16 mw_rf_exit(IntPtr icdev);
        /// <summary>
        /// 设置密码标志和密码
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="mode">加密模式（0=A加密 4=B加密）</param>
        /// <param name="sec">密码扇区号（0～15 也可以定义其他值 但需要在最后写入的时候对应）</param>
        /// <param name="nKey">读写密码指针</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_load_key")]
        public static extern Int16 mw_rf_load_key(IntPtr icdev, byte mode, byte sec, byte[] nKey);
        /// <summary>
        /// 寻卡命令
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="mode">寻卡状态（0=IDLE 1=ALL）</param>
        /// <param name="Snr">返回卡Snr</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_card")]
        public static extern Int16 mw_rf_card(IntPtr icdev, byte mode, ref UInt32 Snr);
        /// <summary>
        /// 对寻卡卡体的密码验证
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="mode">加密模式（0=A加密 4=B加密）</param>
        /// <param name="sec">密码扇区号（0～15 也可以定义其他值 但需要在最后写入的时候对应）</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_authentication")]
        public static extern Int16 mw_rf_authentication(IntPtr icdev, byte mode, byte sec);
        /// <summary>
        /// 读取卡体扇区信息
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="adr">读取扇区逻辑号（＝扇区数x 3 ＋块位置 例如 6x3 ＋1 可以获得第6个扇区1块的数据）</param>
        /// <param name="data">16个字节的指针</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_read")]
        public static extern Int16 mw_rf_read(
                                    IntPtr icdev,
                                    byte adr,
                                    [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)]Byte[] data);
        /// <summary>
        /// 写入卡体扇区信息
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="adr">写入扇区逻辑号（＝扇区数x 3 ＋块位置 例如 6x3 ＋1 可以获得第6个扇区1块的数据）</param>
        /// <param name="data">16个字节的指针</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_write")]
        public static extern Int16 mw_rf_write(IntPtr icdev, byte adr, byte[] data);
        /// <summary>
        /// 对卡体执行独立写入
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="Snr">卡序列号</param>
        /// <param name="mode">加密模式（0=A加密 4=B加密）</param>
        /// <param name="adr">写入扇区逻辑号（＝扇区数x 3 ＋块位置 例如 6x3 ＋1 可以获得第6个扇区1块的数据）</param>
        /// <param name="data">16个字节的指针</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_check_write")]
        public static extern Int16 mw_rf_check_write(IntPtr icdev, UInt32 Snr, byte mode, byte adr, byte[] data);
        /// <summary>
        /// 重新设置密码标志和密码
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="set">密码存放位置（0 在keyA后 1 在block3）</param>
        /// <param name="keyA">keyA的内容</param>
        /// <param name="b0">block0的控制字</param>
        /// <param name="b1">block1的控制字</param>
        /// <param name="b2">block2的控制字</param>
        /// <param name="b3">block3的控制字</param>
        /// <param name="bk">block3的内容</param>
        /// <param name="keyB">keyB的内容</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_changeb3")]
        public static extern Int16 mw_rf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);
        /// <summary>
        /// 对寻卡成功的卡进行挂起
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_halt")]
        public static extern Int16 mw_rf_halt(IntPtr icdev);
        /// <summary>
        /// 调用蜂鸣回音
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="p_time">指蜂鸣时间 p_time为＝0时为长响 p_time>0时为按时间长度响</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_beep")]
        public static extern Int16 mw_rf_beep(IntPtr icdev, UInt16 p_time);
        /// <summary>
        /// 射频机条码机冲功能
        /// </summary>
        /// <param name="icdev">读写设备ID</param>
        /// <param name="p_time">指冲时间 p_time为＝0时为长响 p_time>0时为按时间长度响</param>
        /// <returns>=0指操作正确 小于0时指操作错误</returns>
        [DllImport(@"EvmetorCloud.Util.dll", EntryPoint = "mw_rf_reset")]
        public static extern Int16 mw_rf_reset(IntPtr icdev, UInt16 p_time);







        /// <summary>
        /// Returns the native GetEdition value unchanged.
        /// </summary>
        public int GetEditionInfo()
        {
            return GetEdition();
        }
        /// <summary>
        /// 应用名称获取 
        /// </summary> 
        public string AppName()
        {
            // The same 128 is passed as the size so the native side knows the buffer limit. Both
            // numbers must change together.
            StringBuilder strAppName = new StringBuilder(128);
            // The bool result is ignored, so a failed call returns whatever text is in the fresh
            // buffer.
            AppName(strAppName, 128);
            return strAppName.ToString();
        }

        /// <summary>
        /// 设备key获取 
        /// </summary> 
        public string PKV()
        {
            // A 12-character buffer, with the size passed as 12 to match.
            StringBuilder strPKV = new StringBuilder(12);
            PKV(strPKV, 12);
            return strPKV.ToString();
        }

        /// <summary>
        /// 单机数据加密
        /// </summary> 
        /// <param name="data">加密原始数据</param> 
        /// <returns>加密后数据</returns> 
        public string Encrypt(string data)
        {
            // Throws ArgumentNullException for null data. Each non-ASCII character is counted as
            // one byte.
            int len = System.Text.Encoding.ASCII.GetByteCount(data);
            // Reserves 128 characters for each started 60-byte chunk, plus one. Integer division
            // makes 59 bytes -> 1*128+1 = 129, 60 bytes -> 2*128+1 = 257, and 0 bytes -> 129.
            len = (len / 60 + 1) * 128 + 1;
            StringBuilder buffer = new StringBuilder(len);
            // Native failure surfaces as an ApplicationException rather than an empty string.
            if (!Encrypt(data, buffer, len))
            {
                throw new ApplicationException("加密数据失败!");
            }
            return buffer.ToString();
        }

        /// <summary>
        /// 网络数据加密
        /// </summary> 
        /// <param name="data">加密原始数据</param> 
        /// <returns>加密后数据</returns> 
        public string UsrEncrypt(string data)
        {
            int len = System.Text.Encoding.ASCII.GetByteCount(data);
            // Same sizing as Encrypt: for example, 130 bytes -> (2+1)*128+1 = 385 characters.
            len = (len / 60 + 1) * 128 + 1;
            StringBuilder buffer = new StringBuilder(len);
            if (!UsrEncrypt(data, buffer, len))
            {
                throw new ApplicationException("加密数据失败!");
            }
            return buffer.ToString();
        }
        /// <summary>
        /// 设置shakehands
        /// </summary>
        /// <param name="shankehands">shakehand字符串</param>
        public void SetShakehands(string shankehands)
        {
            // The native result is ignored, so the caller cannot tell whether the value was
            // accepted.
            LibSetShakehands(shankehands);
        }

        /// <summary>
        /// 设置TenantCode
        /// </summary>
        /// <param name="TenantCode">TenantCode字符串</param>
        public void SetTenantCode(string TenantCode)
        {
            LibSetTenantCode(TenantCode);
        }
        /// <summary>
        /// 设置OperatorCode
        /// </summary>
        /// <param name="OperatorCode">OperatorCode字符串</param> 
        public void SetOperatorCode(string OperatorCode)
        {
            LibSetOperatorCode(OperatorCode);
        }
        /// <summary>
        /// 设置BranchCode
        /// </summary>
        /// <param name="BranchCode">BranchCode字符串</param> 
        public void SetBranchCode(string BranchCode)
        {
            LibSetBranchCode(BranchCode);
        }
        /// <summary>
        /// 设置UserKey
        /// </summary>
        /// <param name="UserKey">UserKey字符串</param> 
        public bool SetUserKey(string UserKey)
        {
            // Unlike the other setters, this returns the native result.
            return LibSetUserKey(UserKey);
        }
        /// <summary>
        /// 设置CheckCode
        /// </summary>
        /// <param name="CheckCode">CheckCode字符串</param> 
        public bool SetCheckCode(string CheckCode)
        {
            return LibSetCheckCode(CheckCode);
        }
        /// <summary>
        /// 请求shakehands
        /// </summary>
        /// <returns>shakehands字符串</returns> 
        public string RequestShakehands()
        {
            // The size passed must equal the StringBuilder capacity.
            const int dwTextSize = 256;
            StringBuilder lpszText = new StringBuilder(dwTextSize);

            if (!RequestShakehands(lpszText, dwTextSize))
            {
                throw new ApplicationException("RequestShakehands失败!");
            }

            // Trailing whitespace left by the native call is trimmed off.
            return lpszText.ToString().TrimEnd();
        }
        /// <summary>
        /// 请求TenantCode
        /// </summary>
        /// <returns>TenantCode字符串</returns> 
        public string RequestTenantCode()
        {
            const int dwTextSize = 256;
            StringBuilder lpszText = new StringBuilder(dwTextSize);

            if (!RequestTenantCode(lpszText, dwTextSize))
            {
                throw new ApplicationException("RequestTenantCode失败!");
            }

            return lpszText.ToString().TrimEnd();
        }
        /// <summary>
        /// 请求本次会话SessionKey
        /// </summary>
        /// <returns>SessionKey字符串</returns> 
        public string RequestSessionKey()
        {
            // Session keys get a larger buffer, 1024 characters, than the 256 used for tenant and
            // shakehands text.
            const int dwTextSize = 1024;
            StringBuilder lpszText = new StringBuilder(dwTextSize);

            if (!RequestSessionKey(lpszText, dwTextSize))
            {
                throw new ApplicationException("RequestSessionKey失败!");
            }

            return lpszText.ToString().TrimEnd();
        }
        /// <summary>
        /// 设置用户数据
        /// </summary>
        /// <param name="Name">数据名称</param>
        /// <param name="Data">数据值</param> 
        public void SetUserData(string Name, string Data)
        {
            LibSetUserData(Name, Data);
        }
        /// <summary>
        /// 读取用户数据
        /// </summary>
        /// <param name="Name">数据名称</param>
        /// <returns>数据值</returns> 
        public string GetUserData(string Name)
        {
            const int dwTextSize = 256;
            StringBuilder lpszText = new StringBuilder(dwTextSize);
            // No failure check: the caller gets whatever the native call left in the fresh buffer,
            // trimmed.
            LibGetUserData(Name, lpszText, dwTextSize);
            return lpszText.ToString().TrimEnd();
        }
        /// <summary>
        /// 读取支付宝Partner加密
        /// </summary> 
        /// <param name="PartnerNo">Partner帐号</param>
        /// <param name="BillNo">订单号</param>
        /// <param name="Amount">订单金额</param>
        /// <returns>加密字符串</returns> 
        public string AlipayEncrypt(string PartnerNo, string BillNo, string Amount)
        {
            const int dwBufSize = 1024;
            StringBuilder lpszText = new StringBuilder(dwBufSize);
            // The native result is ignored, so an encryption failure is not reported.
            LibAlipayEncrypt(PartnerNo, BillNo, Amount, lpszText, dwBufSize);
            return lpszText.ToString().TrimEnd();
        }
        /// <summary>
        /// 读取支付宝Partner版本号
        /// </summary>
        /// <returns>支付宝Partner版本号</returns>
        public string AlipayVersion()
        {
            const int BufSize = 64;
            StringBuilder lpszText = new StringBuilder(BufSize);
            LibAlipayVersion(lpszText, BufSize);
            // Unlike the other getters, this result is not trimmed.
            return lpszText.ToString();
        }
        /// <summary>
        /// TripleDES加密
        /// </summary>
        /// <param name="strData">原始数据</param>
        /// <returns>加密后的数据</returns> 
        public string TripleDESEncrypt(string strData)
        {
            var result = string.Empty;
            // The key must decode to 16 or 24 bytes, or the Key setter throws. In ECB mode the IV
            // is required by the setter but does not affect the output.
            var encryptor = new TripleDESCryptoServiceProvider()
            {
                Key = Convert.FromBase64String(ClientCloudUtil.customKey),
                IV = Convert.FromBase64String(ClientCloudUtil.customIV),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            }.CreateEncryptor();
            // ASCII encoding turns each non-ASCII character into '?', so such text does not
            // survive a round trip.
            byte[] buffer = new ASCIIEncoding().GetBytes(strData);
            using (var memory = new MemoryStream())
            using (var cryptoStream = new CryptoStream(memory, encryptor, CryptoStreamMode.Write))
            {
                cryptoStream.Write(buffer, 0, buffer.Length);
                // Writes the final PKCS7-padded block. The memory stream is read only after this,
                // or the output would be short.
                cryptoStream.FlushFinalBlock();
                result = Convert.ToBase64String(memory.ToArray());
                memory.Close();
                cryptoStream.Close();
            }
            return result;
        }
        /// <summary>
        /// TripleDES解密
        /// </summary>
        /// <param name="data">线上下载的数据</param>
        /// <returns>数据格式</returns> 
        public string TripleDESDecrypt(string data)
        {
            var result = string.Empty;
            var tripDES = new TripleDESCryptoServiceProvider();
            tripDES.Key = Convert.FromBase64String(ClientCloudUtil.customKey);
            tripDES.IV = Convert.FromBase64String(ClientCloudUtil.customIV);
            tripDES.Mode = CipherMode.ECB;
            tripDES.Padding = PaddingMode.PKCS7;
            // Must mirror TripleDESEncrypt's key, mode and padding. Bad Base64 throws
            // FormatException and a bad pad throws CryptographicException. Neither is caught here.
            using (var decryptor = tripDES.CreateDecryptor(tripDES.Key, tripDES.IV))
            using (var memory = new MemoryStream(Convert.FromBase64String(data)))
            using (var cryptoStream = new CryptoStream(memory, decryptor, CryptoStreamMode.Read))
            using (var reader = new StreamReader(cryptoStream, Encoding.ASCII))
            {
                result = reader.ReadToEnd();
                reader.Close();
                cryptoStream.Close();
                memory.Close();
            }
            return result;
        }

        #region 加密解密的Key和向量定义
        /// <summary>
        /// 加密解密的IV转数组
        /// </summary>
        private const String customIV = "CUSTOM_IV_PLACEHOLDER";
        /// <summary>
        /// 加密解密的KEY转数组
        /// </summary>
        private const String customKey = "CUSTOM_KEY_PLACEHOLDER";
        #endregion
    }
}
