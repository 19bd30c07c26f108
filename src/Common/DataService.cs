/*
 * Controls RabbitMQ receiving and an optional background watchdog thread. Start begins receiving
 * only when IsRunningReceive reports it is not already running, and it can also launch the thread.
 * Close stops the thread before it closes the connection. The thread loops once a second. It
 * periodically reopens a dropped connection and, roughly hourly, queues an incremental item update
 * through MQMsgManager when IsExistAnHourAgoItem returns false. IsRunningReceive depends on the
 * queue name and exchange stored by SetQueueName.
 */
using System;
using System.Linq;
using System.Threading;

using BalancePubLib.DAL;
using BalancePubLib.BLL;
using BalancePubLib.Enums;
using RabbitMQ.Client;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Proxies;
using BalancePubLib.Model;

namespace BalancePubLib.Common
{
    /// <summary>
    /// 数据下载、监控服务
    /// </summary>
    public class DataService
    {
        internal static string _queueName;
        internal static string _exchange;
        /// <summary>
        /// IsWriting reports this flag; nothing in this class changes it.
        /// </summary>
        internal static bool IsWritingData = false;

        internal static void SetQueueName(string queueName, string exchange)
        {
            _queueName = queueName;
            _exchange = exchange;
        }

        /// <summary>
        /// 开始服务
        /// </summary>
        public static void Start(bool isOpenDataServiceThread = false)
        {
            if (!DataService.IsRunningReceive())
            {
                // ReceiveMessage is called only when not already running, so repeated Start calls
                // do not call it again while the connection is up.
                RabbitHelper.ReceiveMessage(null);
                LogHelper.WriteInfoLog("开启MQ接收DataService.Start");
            }
            if (isOpenDataServiceThread)
            {
                StartDataServiceThread();
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public static void Close()
        {
            // The thread is stopped and joined first, so its reconnect check cannot reopen the
            // connection after it is closed below.
            CloseDataServiceThread();
            if (DataService.IsRunningReceive())
            {
                RabbitBuilder.CloseCon();
                LogHelper.WriteInfoLog("关闭MQ接收DataService.Close");
            }
        }

        /// <summary>
        /// 判断服务是否已开启
        /// </summary>
        /// <returns></returns>
        public static bool IsRunningReceive()
        {
            // An empty queue name, as before SetQueueName is called, counts as not running and
            // RabbitBuilder is not asked.
            return !string.IsNullOrEmpty(_queueName) && RabbitBuilder.IsRuning(_queueName, _exchange);
        }

        /// <summary>
        /// 是否正在写入数据
        /// </summary>
        /// <returns></returns>
        public static bool IsWriting()
        {
            return IsWritingData;
        }


        private static Thread _dataServiceThread;
        private static bool _isRunningDataServiceThread = false;
        private static void StartDataServiceThread()
        {
            // The flag makes a second start a no-op while the loop is running.
            if (_isRunningDataServiceThread)
            {
                return;
            }
            _isRunningDataServiceThread = true;
            _dataServiceThread = new Thread(DoWork);
            // As a background thread it does not keep the process alive at exit.
            _dataServiceThread.IsBackground = true;
            _dataServiceThread.Start();
            LogHelper.WriteInfoLog("开启DataService后台线程");
        }

        /// <summary>
        /// 检查服务是否断开，如果已断开，则重新连接
        /// </summary>
        private static void DoWork()
        {
            int checkConnectInterval = 0;
            int downloadTimerInterval = 0;
            while (_isRunningDataServiceThread)
            {
                #region 检查Rabbit MQ连接
                try
                {
                    // Each loop pass adds one to both counters and sleeps one second. This check
                    // therefore fires when the counter reaches 301, about every 301 seconds plus
                    // the time spent in the loop body.
                    if (checkConnectInterval > 300)
                    {
                        checkConnectInterval = 0;
                        if (!IsRunningReceive())
                        {
                            LogHelper.WriteInfoLog("检测到连接断开，尝试重新连接");
                            //关闭连接
                            RabbitBuilder.CloseCon();
                            //重新建立连接
                            RabbitHelper.ReceiveMessage(null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(string.Format("DataService后台线程检测连接异常，异常信息:{0}", ex.Message));
                }
                #endregion 检查Rabbit MQ连接

                #region 定时下载
                // Each check has its own try, so a failure in one is logged, the other still runs
                // and the loop keeps going.
                try
                {
                    // Counted the same way as the connection check, this fires about every 3601
                    // seconds; the update is queued only when IsExistAnHourAgoItem returns false.
                    if (downloadTimerInterval > 3600)
                    {
                        downloadTimerInterval = 0;
                        if (!SqlLiteDal.SqlLiteHelper.IsExistAnHourAgoItem())
                        {
                            MQMsgManager.Instance.AddData(new Model.RabbitMsgModel<object>()
                            {
                                PushDataType = (int)PushDataType.Item,
                                Operator = PushOperateType.Update.ToString()
                            });
                            LogHelper.WriteInfoLog("一小时内有没有下载数据,自动增量下载数据");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(string.Format("DataService后台线程定时下载异常，异常信息:{0}", ex.Message));
                }

                #endregion 定时下载

                checkConnectInterval++;
                downloadTimerInterval++;
                Thread.Sleep(1000);
            }
            LogHelper.WriteInfoLog("DataService后台线程结束");
        }

        private static void CloseDataServiceThread()
        {
            if (!_isRunningDataServiceThread)
            {
                return;
            }
            // Clearing the flag ends the loop after its current pass. Join then blocks the caller
            // for up to about one sleep interval, plus any check still in progress.
            _isRunningDataServiceThread = false;
            if (_dataServiceThread != null)
            {
                if (_dataServiceThread.IsAlive)
                {
                    _dataServiceThread.Join();
                }
            }
        }

        public static string GetLogPath()
        {
            return LogHelper.GetDownloadInfoPath();
        }
    }
}
