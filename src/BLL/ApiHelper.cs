/*
 * Wraps the back-end transfer endpoints. The transfer calls post through PostForData, which turns
 * an empty reply or a non-zero code into an ApplicationException, and their results are written to
 * local SQLite through SqlLiteDal.SqlLiteHelper. The task list is also filtered into
 * MainFrmBLL.transferData.listWaitExcute by SetWaitExcute, which SqlLiteHelper.GetTaskFromDB
 * reuses for tasks read back from the local store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BalancePubLib.DAL;
using BalancePubLib.Model;
using BalancePubLib.Model.Response;
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 传秤服务的后台接口
    /// </summary>
    public class ApiHelper
    {
        /// <summary>
        /// 获取门店的系统参数
        /// </summary>
        public SettingResponse GetSysParams(SettingRequest request)
        {
            // Goes through HttpHelper.Request, which returns a default value on a connection
            // failure instead of throwing, unlike the PostForData calls below.
            return HttpHelper.Request<SettingResponse>(request.GetApiName(), request);
        }

        /// <summary>
        /// 获取门店待执行的传秤单和任务，保存到本地并更新待执行列表
        /// </summary>
        public void GetTaskList(ApiRequestInfo info)
        {
            List<TransferModel> transfers = PostForData<List<TransferModel>>("client/scaletransfer/tasklist", info);
            // Saving comes before SetWaitExcute because that method replaces each TransferTasks
            // list with only its waiting tasks; in the other order, finished tasks would never
            // reach the local store.
            SqlLiteDal.SqlLiteHelper.SaveTransfers(transfers);
            SetWaitExcute(transfers);
        }

        /// <summary>
        /// 获取任务的商品明细，保存到本地
        /// </summary>
        public void GetTaskDetails(GetTaskDetailRequestModel request)
        {
            List<ItemInfoModel> items = PostForData<List<ItemInfoModel>>("client/scaletransfer/taskdetail", request);
            SqlLiteDal.SqlLiteHelper.SaveTaskDetails(request.SheetId, request.TaskId, items);
        }

        /// <summary>
        /// 上报任务状态
        /// </summary>
        public void UpdateTaskStatus(ApiUpdateInfo info)
        {
            PostForData<object>("client/scaletransfer/updatestatus", info);
        }

        /// <summary>
        /// 获取门店的电子秤，保存到本地
        /// </summary>
        public void GetBaseInfo(ApiRequestInfo info)
        {
            List<ScaleInfoModel> scales = PostForData<List<ScaleInfoModel>>("client/scaletransfer/scales", info);
            SqlLiteDal.SqlLiteHelper.SaveScales(scales);
        }

        /// <summary>
        /// 待执行（初始、待执行状态）的任务放入 MainFrmBLL.transferData.listWaitExcute
        /// </summary>
        internal static void SetWaitExcute(List<TransferModel> transfers)
        {
            var waits = new List<TransferModel>();
            foreach (TransferModel transfer in transfers)
            {
                // Keeps only Init and WaitExcute tasks and treats a null task list as empty; the
                // transfer objects are changed in place. A sheet with one Init task and one
                // Excuted task keeps only the Init task, while a sheet with only Excuted tasks is
                // dropped.
                transfer.TransferTasks = (transfer.TransferTasks ?? new List<TransferTaskModel>()).Where(f => f.Status == TaskStatusEnum.Init || f.Status == TaskStatusEnum.WaitExcute).ToList();
                if (transfer.TransferTasks.Count > 0)
                {
                    waits.Add(transfer);
                }
            }
            // The whole list is replaced rather than merged, so a sheet not passed to this call
            // disappears from the waiting list.
            MainFrmBLL.transferData.listWaitExcute = waits;
        }

        /// <summary>
        /// 提交请求，返回码不为0时抛出异常，返回Data
        /// </summary>
        private static T PostForData<T>(string apiName, object request)
        {
            ApiResponse response = HttpHelper.RequestToPlateform<ApiResponse>(HttpHelper.WebApiHost + apiName, request);
            if (response == null || response.Code != 0)
            {
                throw new ApplicationException(response == null ? "与服务器的连接失败，请稍后重试！" : response.Message);
            }
            // Data arrives loosely typed, so it is serialised and deserialised again to convert it
            // to T; a null Data gives default(T), which is null for the list types used here.
            return response.Data == null ? default(T) : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(response.Data));
        }
    }

    /// <summary>
    /// 传秤接口请求：租户与门店
    /// </summary>
    public class ApiRequestInfo
    {
        public string TenantId { get; set; }

        public string BranchId { get; set; }
    }

    /// <summary>
    /// 传秤任务状态上报
    /// </summary>
    public class ApiUpdateInfo
    {
        public string TenantId { get; set; }

        public string BranchId { get; set; }

        public string TaskId { get; set; }

        public string Status { get; set; }

        public string TransferNo { get; set; }
    }
}
