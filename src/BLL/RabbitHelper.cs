/*
 * Subscribes the logged-in scale client to RabbitMQ push messages and reports whether the push
 * engine is ready. ReceiveMessage reads tenant, branch and host settings from ClientUserContext
 * and returns silently when no push server or user name is configured. Otherwise it names a queue
 * unique to this call on amq.direct and passes a list of routing keys, each with its own handler,
 * to RabbitReceive. Most handlers only queue the raw JSON in MQMsgManager, while the two settings
 * keys also raise the caller's completeEvent. RabbitEngineStatus repeats the same host check and
 * asks RabbitBuilder to tell the three readiness states apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BalancePubLib.Model;
using BalancePubLib.Common;
using BalancePubLib.Enums;
using System.Collections.Concurrent;

namespace BalancePubLib.BLL
{
    public class RabbitHelper
    {
        /// <summary>
        /// 接收MQ消息
        /// </summary>
        /// <param name="completeEvent"></param>
        public static void ReceiveMessage(EventHandler<ClientRabbitArgs> completeEvent)
        {
            // A logged-in user and sale context are required. Both are dereferenced before the
            // host check below, so when either is null the method throws instead of returning.
            var logonUser = ClientUserContext.Current.User;
            var sale = ClientUserContext.Current.Sale;
            var tenantCode = logonUser.TenantCode;
            var branchId = logonUser.BranchId;
            var branchCode = logonUser.BranchCode;
            var clientCode = sale.ClientCode;
            var host = ClientUserContext.CurrentHost;
            // Without a push server address or user name nothing is subscribed and the caller gets
            // no signal. RabbitEngineStatus reports NotReady for the same condition. The password
            // is not checked and is passed on as it is.
            if (host == null || string.IsNullOrEmpty(host.RabbitPushServer) || string.IsNullOrEmpty(host.PushServerUserName))
            {
                return;
            }
            RabbitBuilder.CreateConnectionFactory(host.RabbitPushServer, host.PushServerUserName, host.PushServerPassword);
            // Format "N" yields 32 hex digits without hyphens, so every call produces a different
            // queue name.
            var dataKey = Guid.NewGuid().ToString("N");//这里需要使用唯一的，不然会自动覆盖已有的队列
            // For tenant T01 and branch B02 this gives "star.scaleTransfer_T01_B02_" followed by
            // the 32 hex digits.
            var queueName = $"star.scaleTransfer_{tenantCode}_{branchCode}_{dataKey}";//队列名称唯一  ClientCode:ClientName不一定唯一
            DataService.SetQueueName(queueName, "amq.direct");
            // Most keys are bound in pairs, one for the whole tenant and one for tenant plus
            // branch. A message published either tenant-wide or only to this branch therefore
            // reaches this queue. For T01 and B02 the price keys are BranchPriceKey_T01 and
            // BranchPriceKey_T01_B02. Category and brand keys are bound at tenant level only.
            var lstViewModel = new List<RabbitReceiveHandleViewModel>()
                    {
                        new RabbitReceiveHandleViewModel()//数据变更
                        {
                            // Scale transfer messages are bound only at branch level, never
                            // tenant-wide.
                            BindRouteKey = $"ScaleTransfer_{tenantCode}_{branchCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                // The JSON is handed on unparsed, and true is returned whatever
                                // AddData does with it.
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//促销数据变更
                        {
                            BindRouteKey =$"PromotionKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//促销数据变更
                        {
                            BindRouteKey =$"PromotionKey_{tenantCode}_{branchCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"ItemKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"ItemKey_{tenantCode}_{branchCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"BranchPriceKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"BranchPriceKey_{tenantCode}_{branchCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"CategoryKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"BrandKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商户变更
                        {
                            BindRouteKey = $"Settings_{tenantCode}_{branchCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                // The completeEvent is raised with the raw JSON first, and only
                                // then is the same text parsed as a list of ScaleSetting entries.
                                // A null result or an empty EntityList stops here. The Android and
                                // ElectronicScale2 checks below are independent, so on a device
                                // matching both, one message can be queued and also given special
                                // handling.
                                HandleReceiveSettingData(jsonData, completeEvent);
                                var queueData = JsonHelper.DeserializeObject<RabbitMsgModel<ScaleSetting>>(jsonData);
                                if (queueData != null)
                                {
                                    if (queueData.EntityList?.Count > 0)
                                    {
                                        if (GloabConfig.IsAndroid)
                                        {
                                            // On Android, settings messages reach the general
                                            // queue only when they contain an entry coded
                                            // pos_cx_ma_sepcitem. All other settings messages go
                                            // only to completeEvent.
                                            if (queueData.EntityList.Any(a => a.Code == "pos_cx_ma_sepcitem"))
                                            {
                                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                            }
                                        }

                                        if (GloabConfig.ToolType == ToolType.ElectronicScale2)
                                        {
                                            if (queueData.EntityList.Any(a => a.Code == "bs_isSpecialDownstream"))
                                            {
                                                // HandleScaleSettings receives the parsed model
                                                // rather than the JSON text.
                                                MQMsgManager.Instance.HandleScaleSettings(queueData);//特殊处理
                                            }
                                        }
                                    }
                                }
                                // True is returned even when parsing yields nothing or no
                                // condition matched.
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商户变更
                        {
                            BindRouteKey = $"Settings_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                // Same steps as the branch-level settings handler above, applied
                                // to messages published to the whole tenant.
                                HandleReceiveSettingData(jsonData, completeEvent);
                                var queueData = JsonHelper.DeserializeObject<RabbitMsgModel<ScaleSetting>>(jsonData);
                                if (queueData != null)
                                {
                                    if (queueData.EntityList?.Count > 0)
                                    {
                                        if (GloabConfig.IsAndroid)
                                        {
                                            if (queueData.EntityList.Any(a => a.Code == "pos_cx_ma_sepcitem"))
                                            {
                                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                            }
                                        }

                                        if (GloabConfig.ToolType == ToolType.ElectronicScale2)
                                        {
                                            if (queueData.EntityList.Any(a => a.Code == "bs_isSpecialDownstream"))
                                            {
                                                MQMsgManager.Instance.HandleScaleSettings(queueData);//特殊处理
                                            }
                                        }
                                    }
                                }
                                return true;
                            },
                        },
                    };
            // The member-category and score-setting keys are bound only on Android, so other
            // platforms never receive those messages.
            if (GloabConfig.IsAndroid)
            {
                lstViewModel.AddRange(new List<RabbitReceiveHandleViewModel>()
                {
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"MemberCategoryKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                        new RabbitReceiveHandleViewModel()//商品数据变更
                        {
                            BindRouteKey =$"ScoreSettingKey_{tenantCode}",//绑定关键key
                            DataHandleFunc = (jsonData) =>
                            {
                                MQMsgManager.Instance.AddData(jsonData);//数据处理
                                return true;
                            },
                        },
                });
            }
            // All bindings go to the receiver in one call, together with the queue name and
            // exchange registered above. The two delegates route the receiver's text to the info
            // log and the error log.
            RabbitReceive.ReceiveMessage(queueName, "amq.direct", lstViewModel, d => LogHelper.WriteInfoLog(d), d => LogHelper.WriteErrorLog(d));
        }

        /// <summary>
        /// MQ引擎状态
        /// </summary>
        public static InitializtionStatus RabbitEngineStatus
        {
            // The host check mirrors the early return in ReceiveMessage, so NotReady means
            // ReceiveMessage would subscribe nothing. BeReady means a server is configured but
            // RabbitBuilder has not reported initialization. Initialized means it has.
            get
            {
                var host = ClientUserContext.CurrentHost;
                if (host == null || string.IsNullOrEmpty(host.RabbitPushServer) || string.IsNullOrEmpty(host.PushServerUserName))
                {
                    return InitializtionStatus.NotReady;
                }
                if (RabbitBuilder.HasInitialized)
                {
                    return InitializtionStatus.Initialized;
                }
                return InitializtionStatus.BeReady;
            }
        }

        private static Object objSaveInfo = new Object();//用于多线程锁定

        #region 私有方法
        /// <summary>
        /// Returns false for null or empty JSON without raising the event. Otherwise the invocation
        /// runs inside FuncHelper.ExceptionHandle with the given description, and that call's
        /// result is returned.
        /// </summary>
        private static bool HandleReceiveSettingData(string jsonData, EventHandler<ClientRabbitArgs> completeEvent)
        {
            if (string.IsNullOrEmpty(jsonData))
            {
                return false;
            }
            return FuncHelper.ExceptionHandle(() =>
            {
                // The sender is null because the method is static, and a null completeEvent is
                // simply skipped.
                completeEvent?.Invoke(null, new ClientRabbitArgs()
                {
                    Data = jsonData,
                    PushDataType = PushDataTypeEnum.Settings
                });
            }, "接收商户设置变更消息");
        }
        #endregion

        /// <summary>
        /// Payload for completeEvent, carrying the raw JSON and its push type. In this file only
        /// Settings is used.
        /// </summary>
        public class ClientRabbitArgs : EventArgs
        {
            public PushDataTypeEnum PushDataType { get; set; }
            public string Data { get; set; }
        }

        /// <summary>
        /// Readiness levels returned by RabbitEngineStatus, stored as a byte and ordered from 0 to
        /// 2 as setup progresses.
        /// </summary>
        public enum InitializtionStatus : byte
        {
            NotReady = 0,
            BeReady = 1,
            Initialized = 2,
        }
    }
}
