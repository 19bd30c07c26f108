/*
 * Coordinates the local transfer task queue held in the static transferData with the SQLite store
 * and with the remote API reached through the static apiHelper. Callers cancel or inspect queued
 * tasks in transferData.listWaitExcute, read or update task and transfer status locally through
 * SqlLiteHelper or remotely through apiHelper, and pull task lists, task details and base
 * configuration from the API. Because transferData and apiHelper are static, every instance works
 * on the same queue and client, while RefreshUI and taskWaitExcute belong to each instance. Tenant
 * and branch ids for API requests come from GloabConfig.
 */
using static BalancePubLib.DAL.SqlLiteDal;
using BalancePubLib.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BalancePubLib.BLL
{
    public class MainFrmBLL
    {
        /// <summary>
        /// Shared by every instance; its listWaitExcute holds the transfers that the cancel and
        /// executing checks below read and change.
        /// </summary>
        public static TransferDataModel transferData = new TransferDataModel();
        public static ApiHelper apiHelper = new ApiHelper();
        /// <summary>
        /// Invoked with false after a cancellation; it must be assigned before
        /// CancleMissionByMissionNo removes a task, since it is called without a null check.
        /// </summary>
        public System.Action<bool> RefreshUI;
        public List<TransferModel> taskWaitExcute = new List<TransferModel>();

        /// <summary>
        /// 根据业务编号取消任务
        /// </summary>
        /// <param name="transferNo"></param>
        /// <param name="taskId"></param>
        public void CancleMissionByMissionNo(string transferNo, string taskId)
        {
            // An empty task id ends the call without logging or refreshing the UI, as do an
            // unknown transfer number or task id below.
            if (string.IsNullOrEmpty(taskId))
            {
                return;
            }
            // Transfers are matched by TransferNo here, whereas RemoveObject and AddObjectToList
            // match on TransferId.
            var transfer = transferData.listWaitExcute.Find(x => x.TransferNo == transferNo);
            if (transfer == null)
            {
                return;
            }
            var transferTask = transfer.TransferTasks.Find(x => x.TransferTaskId == taskId);
            if (transferTask == null)
            {
                return;
            }
            // Only tasks not yet started can be cancelled; a running or finished task is logged
            // and left in place.
            if (transferTask == null
                || transferTask.Status == TaskStatusEnum.Excuting
                || transferTask.Status == TaskStatusEnum.Excuted)
            {
                LogHelper.WriteErrorLog(string.Format("任务：{0}不存在或正在运行或已执行完毕，不可以取消", taskId));
                return;
            }
            transfer.TransferTasks.Remove(transferTask);
            // A transfer left with no tasks is dropped, so this path never leaves an empty
            // transfer in listWaitExcute.
            if (transfer.TransferTasks.Count == 0)
            {
                transferData.listWaitExcute.Remove(transfer);
            }
            RefreshUI(false);
        }

        /// <summary>
        /// 根据转账任务id获取任务明细（数据来自数据库）
        /// </summary>
        /// <param name="transferTaskId"></param>
        /// <returns></returns>
        public List<ItemInfoModel> GetTaskDetailsFromDB(string transferId, string transferTaskId)
        {
            return SqlLiteHelper.GetTaskDetails(transferId, transferTaskId);
        }

        /// <summary>
        /// Lock object for GetTaskDetailsFromAPI; being an instance field, it serializes calls only
        /// on the same MainFrmBLL instance.
        /// </summary>
        private object objGetDetail = new object();
        public void GetTaskDetailsFromAPI(object sender)
        {
            // Holding the lock across both the check and the fetch keeps two concurrent calls from
            // both finding no stored details and requesting the same task twice.
            lock (objGetDetail)
            {
                // The object parameter must be a GetTaskDetailRequestModel; any other type yields
                // null here.
                GetTaskDetailRequestModel requestModel = sender as GetTaskDetailRequestModel;
                if (!CheckTaskDetailExist(requestModel.TaskId))//判断任务明细是否已存储
                {
                    apiHelper.GetTaskDetails(requestModel);
                }
            }
        }

        /// <summary>
        /// 判断任务明细是否已存储
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private bool CheckTaskDetailExist(string taskId)
        {
            // Single quotes in the id are doubled so it stays inside the SQL literal, e.g. a'b is
            // queried as 'a''b'; a null id is queried as an empty string.
            DataTable dt = ExcuteSql(string.Format("select * from ScaleTransTaskDetails where TransferTaskId='{0}'", (taskId ?? string.Empty).Replace("'", "''")));
            // Any matching row counts as stored; a null table from ExcuteSql counts as not stored,
            // which leads to an API fetch.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取待执行任务（来自数据库）
        /// </summary>
        public void GetTaskFromDB(string operatorType)
        {
            SqlLiteHelper.GetTaskFromDB(operatorType);
        }

        /// <summary>
        /// 从集合中移除指定 交易--任务
        /// </summary>
        /// <param name="transfers"></param>
        /// <param name="transferId"></param>
        /// <param name="taskId"></param>
        private void RemoveObject(List<TransferModel> transfers, string transferId, string taskId)
        {
            // Both loops walk ToArray snapshots, so removing from the live lists inside them does
            // not throw for a modified collection.
            foreach (TransferModel model in transfers.ToArray())
            {
                if (model.TransferId == transferId)
                {
                    foreach (TransferTaskModel task in model.TransferTasks.ToArray())
                    {
                        if (task.TransferTaskId == taskId)
                        {
                            model.TransferTasks.Remove(task);
                            // Once the last matching task is gone, the transfer itself leaves the
                            // list.
                            if (model.TransferTasks.Count == 0)
                            {
                                transfers.Remove(model);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将任务添加到指定集合
        /// </summary>
        /// <param name="transfer"></param>
        /// <param name="transferTask"></param>
        /// <param name="transfers"></param>
        private void AddObjectToList(TransferModel transfer, TransferTaskModel transferTask, List<TransferModel> transfers)
        {
            // When no entry shares the TransferId, a new header copying the listed fields gets its
            // own task list, so the source transfer's TransferTasks is not changed. There is no
            // check for a task already present, so adding the same task twice lists it twice.
            TransferModel model = transfers.Find(x => x.TransferId == transfer.TransferId);
            if (model == null)
            {
                model = new TransferModel()
                {
                    TransferId = transfer.TransferId,
                    TransferTasks = new List<TransferTaskModel>(),
                    Status = transfer.Status,
                    DepartmentNo = transfer.DepartmentNo,
                    TransferNo = transfer.TransferNo,
                    TimeCreate = transfer.TimeCreate,
                    TimeExcute = transfer.TimeExcute,
                    BranchName = transfer.BranchName,
                    BranchNo = transfer.BranchNo
                };
                model.TransferTasks.Add(transferTask);
                transfers.Add(model);
            }
            else
            {
                model.TransferTasks.Add(transferTask);
            }
        }

        /// <summary>
        /// 修改任务状态
        /// </summary>
        /// <param name="status"></param>
        /// <param name="taskId"></param>
        /// <param name="transferId"></param>
        public void UpdateTaskStatusAPI(string status, string taskId, string transferId)
        {
            ApiUpdateInfo apiUpdateInfo = new ApiUpdateInfo();
            apiUpdateInfo.TenantId = GloabConfig.TenantId;
            apiUpdateInfo.BranchId = GloabConfig.BranchId;
            apiUpdateInfo.TaskId = taskId;
            apiUpdateInfo.Status = status;
            // The transferId argument fills the TransferNo field of the request.
            apiUpdateInfo.TransferNo = transferId;

            apiHelper.UpdateTaskStatus(apiUpdateInfo);
        }

        /// <summary>
        /// 修改本地任务状态
        /// </summary>
        /// <param name="transferNo"></param>
        /// <param name="transferTaskId"></param>
        /// <param name="status"></param>
        public void UpdateTaskStatusDB(string transferNo, string transferTaskId, string status)
        {
            // The change is stamped with the local clock at the time of the call.
            SqlLiteHelper.UpdateTransferTaskStatus(transferNo, transferTaskId, status, DateTime.Now);
        }

        /// <summary>
        /// 修改本地交易状态
        /// </summary>
        /// <param name="transferId"></param>
        /// <param name="status"></param>
        public void UpdateTramsferStatusDB(string transferId, string status)
        {
            SqlLiteHelper.UpdateTransferStatus(transferId, status);
        }

        /// <summary>
        /// 获取基础配置信息
        /// </summary>
        public void GetBaseInfo(object sender)
        {
            ApiRequestInfo apiRequest = sender as ApiRequestInfo;
            apiHelper.GetBaseInfo(apiRequest);
        }

        /// <summary>
        /// 保存基础信息
        /// </summary>
        public void UpdateBaseInfo()
        {
            // Builds the same request GetBaseInfo expects from its caller, filled from the
            // configured tenant and branch.
            ApiRequestInfo apiRequest = new ApiRequestInfo();
            apiRequest.BranchId = GloabConfig.BranchId;
            apiRequest.TenantId = GloabConfig.TenantId;
            apiHelper.GetBaseInfo(apiRequest);
        }

        /// <summary>
        /// 检查网络连接状态
        /// </summary>
        /// <returns></returns>
        public bool CheckInternetStatu()
        {
            return FuncHelper.TestLocalConnection();
        }

        /// <summary>
        /// 是否有正在执行的任务
        /// </summary>
        /// <returns></returns>
        public bool CheckMissionExcuting()
        {
            // Returns true at the first task in Excuting status, iterating ToArray snapshots
            // rather than the live lists.
            foreach(TransferModel model in transferData.listWaitExcute.ToArray())
            {
                foreach (TransferTaskModel transferTask in model.TransferTasks.ToArray())
                {
                    if (transferTask.Status == TaskStatusEnum.Excuting)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 执行超时操作
        /// </summary>
        /// <param name="method"></param>
        /// <param name="second"></param>
        public void OperateTimeSpan(Action method, int second)
        {
            // Blocks the calling thread, checking the clock continuously, until more than second
            // seconds have passed, then runs method once; e.g. second = 5 runs it on the first
            // check after 5 s, and zero or a negative value runs it on the first pass. An
            // exception from method is logged and ends the wait.
            DateTime startTime = DateTime.Now;
            while (true)
            {
                try
                {
                    if ((DateTime.Now - startTime).TotalSeconds > second)
                    {
                        method();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("执行超时操作异常：" + ex.Message);
                    break;
                }
            }
        }

        private object objDoTransfer = new object();
        public void GetTaskDetails()
        {
        }

        /// <summary>
        /// 获取等待执行的任务
        /// </summary>
        public void GetWaitExcuteTaskApi()
        {
            // The request carries only the configured tenant and branch ids.
            apiHelper.GetTaskList(new ApiRequestInfo()
            {
                TenantId = GloabConfig.TenantId,
                BranchId = GloabConfig.BranchId
            }
            );
        }

        /// <summary>
        /// 删除本地菜单点击日志
        /// </summary>
        private void DeleteLocalMenuClick()
        {
            SqlLiteHelper.DeleteLocalMenuClick(-30);
        }

        /// <summary>
        /// 获取加密狗锁号
        /// </summary>
        /// <returns></returns>
        public string GetDogNo(long tenantId)
        {
            try
            {
                // The tenant id is appended as a query string to the ApiAddress.API_GET_DOGNO
                // endpoint on HttpHelper.WebApiHost.
                object result = HttpHelper.Get<object>(HttpHelper.WebApiHost + ApiAddress.API_GET_DOGNO + "?tenantId=" + tenantId);
                // A null result and any exception both return an empty string, so callers cannot
                // tell them apart by the return value; the exception is logged serialized as JSON.
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch(Exception ex)
            {
                LogHelper.WriteErrorLog("【GetDogNo】获取锁号异常：" + Newtonsoft.Json.JsonConvert.SerializeObject(ex));
                return "";
            }
        }
    }
}
