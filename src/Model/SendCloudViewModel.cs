/*
 * An error report sent to the cloud. The default constructor leaves it blank at level A. The
 * exception constructor fills it at level B with the message, stack trace, target method and
 * declaring type.
 */
using System;
using System.Reflection;

namespace BalancePubLib.Model
{
    public class SendCloudViewModel
    {
        public SendCloudViewModel()
        {
            Level = "A";
        }

        /// <summary>
        /// ex must not be null, because its members are read right away. tag may be null.
        /// </summary>
        public SendCloudViewModel(Exception ex, string operName, PosSendCloudTag? tag)
        {
            Tag = tag;
            //普通异常
            Level = "B";
            // Only one level of nesting is followed: the inner exception if there is one,
            // otherwise ex itself.
            Exception innerException = (ex.InnerException ?? ex);
            // For example, with operName "Sync" and an inner exception, the text starts "Sync异常
            // -", then "子异常信息：" followed by the inner message, and then the outer exception's
            // stack trace.
            ErrorMessage = $"{operName}异常 - \r\n\t{(ex.InnerException != null ? "子" : "")}异常信息：{(ex.InnerException ?? ex).Message}\r\n\t错误堆栈：{ex.StackTrace}";
            FormInfo = innerException.TargetSite != null ? innerException.TargetSite.ToString() : string.Empty;

            // When TargetSite is known, FormInfo is overwritten with the declaring type's name. So
            // the earlier assignment only has an effect by leaving it empty.
            if (innerException.TargetSite != null)
            {
                ErrorTarget = innerException.TargetSite.ToString();
                FormInfo = innerException.TargetSite.DeclaringType?.Name;
            }
            // MethodInfo copies ErrorTarget, so both stay null when TargetSite is unknown.
            MethodInfo = ErrorTarget;
            // CustomerDescription stays null when operName is null or empty.
            CustomerDescription = (!string.IsNullOrEmpty(operName)) ? (operName + "发生异常") : null;
            OperName = operName;



        }

        public PosSendCloudTag? Tag { get; set; }

        public string AppVersion { get; set; }

        public string ErrorMessage { get; set; }

        public string FormInfo { get; set; }

        public string MethodInfo { get; set; }

        public string ErrorTarget { get; set; }

        public string CustomerDescription { get; set; }

        public string Level { get; set; }

        public string OperName { get; set; }
    }


}
