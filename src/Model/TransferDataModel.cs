/*
 * Sorts transfer entries into four lists by outcome: waiting, succeeded, expired and cancelled.
 * Each list starts out empty instead of null, so it can be added to right away.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    public class TransferDataModel
    {
        /// <summary>
        /// 等待执行
        /// </summary>
        public List<TransferModel> listWaitExcute = new List<TransferModel>();

        /// <summary>
        /// 成功执行
        /// </summary>
        public List<TransferModel> listSuccess = new List<TransferModel>();


        /// <summary>
        /// 超时
        /// </summary>
        public List<TransferModel> listExpire = new List<TransferModel>();
        /// <summary>
        /// 取消
        /// </summary>
        public List<TransferModel> listCancle = new List<TransferModel>();
    }
}
