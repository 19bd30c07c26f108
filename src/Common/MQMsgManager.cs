/*
 * Buffers pushed sync messages in a thread-safe queue and processes them in batches on a timer
 * that fires once and is re-armed after each pass, so two passes never run at the same time.
 * Messages arrive through either AddData overload, are drained together, grouped by PushDataType
 * and routed to one handler per kind. Each handler first deletes local SQLite rows for Delete
 * messages, then pulls changes through TransferBll with a breakpoint timestamp from SqlLiteHelper.
 * Scale settings skip the queue and are applied at once by HandleScaleSettings. Close stops the
 * timer, and the callback tolerates a timer disposed mid-pass.
 */
using BalancePubLib.BLL;
using static BalancePubLib.DAL.SqlLiteDal;
using BalancePubLib.Enums;
using BalancePubLib.Model;
using BalancePubLib.Model.Request;
using BalancePubLib.Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BalancePubLib.Common
{
    /// <summary>
    /// The constructor is public, so Instance is not the only way to get one; every new instance
    /// starts its own timer and its own queue.
    /// </summary>
    public class MQMsgManager
    {
        /// <summary>
        /// Lock object that guards creation of the shared instance.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private static MQMsgManager _instance = null;
        public static MQMsgManager Instance
        {
            get
            {
                // The fast path reads the field without locking; the second check under the lock
                // keeps two threads that both saw null from each creating an instance.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new MQMsgManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Fires one time only (period Infinite) and is re-armed by the callback, so the next pass
        /// is timed from the end of the last one.
        /// </summary>
        private readonly System.Threading.Timer _timer;

        /// <summary>
        /// Delay in milliseconds between the end of one pass and the next: 5 * 1000 = 5000 ms.
        /// </summary>
        private int _dueTime = 5 * 1000;

        /// <summary>
        /// A ConcurrentQueue lets AddData enqueue from any thread while the timer thread is
        /// draining it, with no extra locking.
        /// </summary>
        private readonly ConcurrentQueue<RabbitMsgModel<object>> _msgQueue = new ConcurrentQueue<RabbitMsgModel<object>>();

        private BalancePubLib.BLL.TransferBll _transferBll;

        private BalancePubLib.BLL.LoginBLL _loginBLL;

        public MQMsgManager()
        {
            // The first pass runs 10 seconds after construction; after that HandleMsgCallback
            // re-arms the timer with _dueTime.
            _timer = new System.Threading.Timer(HandleMsgCallback, null, 10 * 1000, Timeout.Infinite);
            _transferBll = new BalancePubLib.BLL.TransferBll();
            _loginBLL = new LoginBLL();
        }

        /// <summary>
        /// Malformed JSON is logged and swallowed, so the caller never sees a failure. A result of
        /// null is dropped without a log entry.
        /// </summary>
        public void AddData(string jsonData)
        {
            try
            {
                RabbitMsgModel<object> msgItem = JsonHelper.DeserializeObject<RabbitMsgModel<object>>(jsonData);
                if (msgItem != null)
                {
                    LogHelper.WriteInfoLog($"添加消息{jsonData}到队列");
                    _msgQueue.Enqueue(msgItem);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog($"添加消息异常，异常信息:" + ex.Message);
            }
        }


        /// <summary>
        /// Queues an already-built message; null is ignored, and unlike the string overload nothing
        /// is logged on success.
        /// </summary>
        public void AddData(RabbitMsgModel<object> data)
        {
            try
            {
                if (data != null)
                {
                    _msgQueue.Enqueue(data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog($"添加消息异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// Disposing the timer does not wait for a pass that is already running, and messages still
        /// queued are left unprocessed.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 处理队列的消息
        /// </summary>
        /// <param name="state"></param>
        private void HandleMsgCallback(object state)
        {
            try
            {
                // An empty queue skips the work, but the finally block still re-arms the timer.
                if (!this._msgQueue.IsEmpty)
                {
                    LogHelper.WriteInfoLog($"开始处理队列消息");

                    List<RabbitMsgModel<object>> messages = new List<RabbitMsgModel<object>>();
                    // Dequeues until the queue is empty, so the batch also takes items added while
                    // draining; anything enqueued after the last TryDequeue waits for the next
                    // pass.
                    while (true)
                    {
                        if (!this._msgQueue.TryDequeue(out RabbitMsgModel<object> item))
                            break;
                        messages.Add(item);
                    }

                    // GroupBy keeps keys in order of first appearance. For messages Item,
                    // Category, Item, the Item group (2 messages) is handled before the Category
                    // group (1 message).
                    var msgTypes = messages.GroupBy(a => a.PushDataType);
                    foreach (var group in msgTypes)
                    {
                        // Keys are compared as ints. A group whose key matches no case is dequeued
                        // and dropped without any handling.
                        switch (group.Key)
                        {
                            case (int)PushDataType.Category:    //类别
                                this.HandleMsgCategory(group.ToList());
                                break;
                            case (int)PushDataType.Brand:    //品牌
                                this.HandleMsgBrand(group.ToList());
                                break;
                            case (int)PushDataType.Item:  //商品
                                this.HandleMsgItem(group.ToList());
                                break;
                            case (int)PushDataType.BranchPrice:
                                this.HandleMsgItemAddendums(group.ToList());
                                break;
                            case (int)PushDataType.Promotion:   //促销
                                this.HandleMsgPromotion(group.ToList());
                                break;
                            case (int)PushDataType.TransferScaleSheet:  //传秤单
                                this.HandleMsg(group.ToList());
                                break;
                            case (int)PushDataType.MemberCategoris:  //会员类别
                                this.HandleMsgMemberCategory(group.ToList());
                                break;
                            case (int)PushDataType.ScoreSetting:  //积分设置
                                this.HandleMsgScoreSetting(group.ToList());
                                break;
                            case (int)PushDataType.Settings:  //设置
                                this.HandleMsgSettings(group.ToList());
                                break;
                            // Plan, plan-detail and Other messages are consumed here and do
                            // nothing.
                            case (int)PushDataType.Promotion_Plan:   //促销方案
                                break;
                            case (int)PushDataType.Promotion_Plan_Detail:    //促销方案明细
                                break;
                            case (int)PushDataType.Other:   //其他
                                break;
                        }

                    }


                    LogHelper.WriteInfoLog($"处理队列消息结束");

                }
            }
            catch (Exception ex)
            {
                // Each handler catches its own errors, so a failing group does not stop the
                // others. This catch mostly covers the drain and grouping steps.
                LogHelper.WriteErrorLog("批量处理消息异常，异常信息:" + ex.Message);
            }
            finally
            {
                try
                {
                    // Re-arms for a single shot 5000 ms from now. The try block is needed because
                    // Close may have disposed the timer during the pass.
                    this._timer.Change(_dueTime, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                    //处理期间已调用Close，定时器不再继续
                }
            }
        }

        /// <summary>
        /// 处理传秤单推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsg(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            // Each message is serialized back to JSON and stored whole. The try is inside the loop
            // so one failed insert does not skip the rest.
            foreach (var rabbitMsg in rabbitMsgs)
            {
                try
                {
                    var messageJson = JsonConvert.SerializeObject(rabbitMsg);
                    LogHelper.WriteInfoLog($"处理传秤单：" + messageJson);
                    SqlLiteHelper.InsertTransferNo(messageJson);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("批量处理后台推送的传秤单异常，异常信息:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 处理促销推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgPromotion(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Operator is matched against the enum name as an exact, case-sensitive string, so
                // "delete" would not count as a delete.
                var rabbitMsgDele = rabbitMsgs.Where(a => a.Operator == PushOperateType.Delete.ToString()).ToList();
                foreach (var rabbitMsg in rabbitMsgDele)
                {
                    // Delete messages with a null or empty EntityId are skipped.
                    if (rabbitMsg.EntityId != null && rabbitMsg.EntityId.Length > 0)
                    {
                        LogHelper.WriteInfoLog($"处理促销推送，删除促销：" + string.Join(",", rabbitMsg.EntityId));
                        SqlLiteHelper.DeletePubPlans(rabbitMsg.EntityId.ToList());
                    }
                }

                // Unlike the other handlers, the promotion download runs every time, even when the
                // batch holds only deletes. It starts at id 0 with 100 rows per request from the
                // PubPlanSheets breakpoint.
                LogHelper.WriteInfoLog($"处理促销推送，更新促销");
                //增加或者更新
                _transferBll.Down(new DownSetting()
                {
                    ShowName = "促销信息",
                    DownType = typeof(IncreaseDataApiResponse<PubPlanSheetDto>),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 100,
                        Timestamp = SqlLiteHelper.GetBreakPointTimestamp("PubPlanSheets")
                    },
                    Percent = 10,
                    OrderIndex = 0

                });

                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;

            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理促销推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理商品推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgItem(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Deletes run before the download, so a delete and an update in the same batch
                // leave the server's current state in place.
                var rabbitMsgDele = rabbitMsgs.Where(a => a.Operator == PushOperateType.Delete.ToString()).ToList();
                foreach (var rabbitMsg in rabbitMsgDele)
                {
                    if (rabbitMsg.EntityId != null && rabbitMsg.EntityId.Length > 0)
                    {
                        LogHelper.WriteInfoLog($"处理商品推送，删除商品：" + string.Join(",", rabbitMsg.EntityId));
                        SqlLiteHelper.DeleteItems(rabbitMsg.EntityId.ToList());
                    }
                }

                // Downloads run only if at least one message is Add or Update. A batch of only
                // deletes removes rows and still sets IsChange.
                if (rabbitMsgs.Any(a => a.Operator == PushOperateType.Add.ToString() || a.Operator == PushOperateType.Update.ToString()))
                {
                    LogHelper.WriteInfoLog($"处理商品推送，更新商品");
                    //增加或者更新
                    _transferBll.Down(new DownSetting()
                    {
                        ShowName = "商品机构价格表",
                        DownType = typeof(DownLoadToolItemAddendumsResponse),
                        DownConfiguration = new DownloadRequest()
                        {
                            StartId = 0,
                            RequestCount = 10000,
                            Timestamp = SqlLiteHelper.GetBreakPointTimestamp("ItemAddendums")
                        },
                    });
                    // Items are downloaded after the price table, each with its own breakpoint:
                    // ItemAddendums first, then Items.
                    _transferBll.Down(new DownSetting()
                    {
                        ShowName = "商品",
                        DownType = typeof(DownLoadToolItemsResponse),
                        DownConfiguration = new DownloadRequest()
                        {
                            StartId = 0,
                            RequestCount = 10000,
                            Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Items")
                        },
                    });
                }

                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理商品推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理商品类别推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgCategory(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Same pattern as items: delete the listed category ids, then download changes
                // from the Categories breakpoint.
                var rabbitMsgDele = rabbitMsgs.Where(a => a.Operator == PushOperateType.Delete.ToString()).ToList();
                foreach (var rabbitMsg in rabbitMsgDele)
                {
                    if (rabbitMsg.EntityId != null && rabbitMsg.EntityId.Length > 0)
                    {
                        LogHelper.WriteInfoLog($"处理类别推送，删除类别：" + string.Join(",", rabbitMsg.EntityId));
                        SqlLiteHelper.DeleteItemCategories(rabbitMsg.EntityId.ToList());
                    }
                }

                // A batch with no Add or Update messages triggers no download.
                if (rabbitMsgs.Any(a => a.Operator == PushOperateType.Add.ToString() || a.Operator == PushOperateType.Update.ToString()))
                {
                    LogHelper.WriteInfoLog($"处理类别推送，更新类别");
                    //增加或者更新
                    _transferBll.Down(new DownSetting()
                    {
                        ShowName = "类别",
                        DownType = typeof(CategoriesIncResponse),
                        DownConfiguration = new DownloadRequest()
                        {
                            StartId = 0,
                            RequestCount = 10000,
                            Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Categories")
                        },
                    });
                }
                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理类别推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理商品品牌推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgBrand(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Brand deletes use the same EntityId check and delete before any download.
                var rabbitMsgDele = rabbitMsgs.Where(a => a.Operator == PushOperateType.Delete.ToString()).ToList();
                foreach (var rabbitMsg in rabbitMsgDele)
                {
                    if (rabbitMsg.EntityId != null && rabbitMsg.EntityId.Length > 0)
                    {
                        LogHelper.WriteInfoLog($"处理品牌推送，删除品牌：" + string.Join(",", rabbitMsg.EntityId));
                        SqlLiteHelper.DeleteItemBrands(rabbitMsg.EntityId.ToList());
                    }
                }

                // Brand changes are fetched from the Brands breakpoint, 10000 rows per request.
                if (rabbitMsgs.Any(a => a.Operator == PushOperateType.Add.ToString() || a.Operator == PushOperateType.Update.ToString()))
                {
                    LogHelper.WriteInfoLog($"处理品牌推送，更新品牌");
                    //增加或者更新
                    _transferBll.Down(new DownSetting()
                    {
                        ShowName = "品牌",
                        DownType = typeof(IncreaseDataApiResponse<BrandDto>),
                        DownConfiguration = new DownloadRequest()
                        {
                            StartId = 0,
                            RequestCount = 10000,
                            Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Brands")
                        },
                    });
                }

                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理品牌推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理机构价格表推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgItemAddendums(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // The price table has no delete branch. Any message in the group, whatever its
                // Operator, triggers one download from the ItemAddendums breakpoint.
                LogHelper.WriteInfoLog($"处理机构价格表推送，更新机构价格表");
                _transferBll.Down(new DownSetting()
                {
                    ShowName = "商品机构价格表",
                    DownType = typeof(DownLoadToolItemAddendumsResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 10000,
                        Timestamp = SqlLiteHelper.GetBreakPointTimestamp("ItemAddendums")
                    },
                });
                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理机构价格表推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理会员类别推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgMemberCategory(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Member categories use the delete-then-download pattern.
                var rabbitMsgDele = rabbitMsgs.Where(a => a.Operator == PushOperateType.Delete.ToString()).ToList();
                foreach (var rabbitMsg in rabbitMsgDele)
                {
                    if (rabbitMsg.EntityId != null && rabbitMsg.EntityId.Length > 0)
                    {
                        LogHelper.WriteInfoLog($"处理会员类别推送，删除会员类别：" + string.Join(",", rabbitMsg.EntityId));
                        SqlLiteHelper.DeleteMemberCategories(rabbitMsg.EntityId.ToList());
                    }
                }

                // Unlike the item-related handlers, no breakpoint Timestamp is set here, so the
                // request carries whatever default DownloadRequest has.
                if (rabbitMsgs.Any(a => a.Operator == PushOperateType.Add.ToString() || a.Operator == PushOperateType.Update.ToString()))
                {
                    LogHelper.WriteInfoLog($"处理会员类别推送，更新会员类别");
                    //增加或者更新
                    _transferBll.Down(new DownSetting()
                    {
                        ShowName = "会员类别",
                        DownType = typeof(MemberCategorieResponse),
                        DownConfiguration = new DownloadRequest()
                        {
                            StartId = 0,
                            RequestCount = 100
                        },
                    });
                }
                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理会员类别推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理积分设置推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgScoreSetting(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                // Message content is ignored. Any score-setting push reloads both settings and
                // their details, 100 rows per request, settings first.
                LogHelper.WriteInfoLog($"处理积分设置推送，更新积分设置");
                _transferBll.Down(new DownSetting()
                {
                    ShowName = "积分设置",
                    DownType = typeof(ScoreSettingsResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 100
                    },
                });
                _transferBll.Down(new DownSetting()
                {
                    ShowName = "积分设置明细",
                    DownType = typeof(ScoreWayDetailResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 100
                    },
                });
                ///让传秤页面刷新时间
                GloabConfig.IsChange = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理积分设置推送异常，异常信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 处理设置推送
        /// </summary>
        /// <param name="rabbitMsgs"></param>
        private void HandleMsgSettings(List<RabbitMsgModel<object>> rabbitMsgs)
        {
            try
            {
                LogHelper.WriteInfoLog($"处理设置推送，更新设置");
                // Reloads system parameters from the server. This handler ignores message content
                // and, unlike the others, does not set GloabConfig.IsChange.
                _loginBLL.GetSystemParamRemote();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("批量处理设置推送异常，异常信息:" + ex.Message);
            }
        }


        /// <summary>
        /// 传秤设置推送，处理单个消息
        /// </summary>
        /// <param name="rabbitMsg"></param>
        public void HandleScaleSettings(RabbitMsgModel<ScaleSetting> rabbitMsg)
        {
            // Runs on the caller's thread and does not go through the queue. A null EntityList
            // throws inside the try and is only logged.
            try
            {
                LogHelper.WriteInfoLog($"处理传秤设置推送");
                List<ScaleSetting> scaleSettings = new List<ScaleSetting>();
                // Each known code updates in-memory config at once; most are also collected for
                // SQLite. Unknown codes are ignored.
                rabbitMsg.EntityList.ForEach(x =>
                {
                    switch (x.Code)
                    {
                        case "bs_isSpecialDownstream":
                            // Only "1" turns special price on; any other value turns it off. This
                            // setting goes to the INI file, not to SQLite.
                            GloabConfig.IsUseSpecialPrice = x.Value == "1" ? true : false;
                            SIIniFile.SetLocalSysParam("Settings", "IsUseSpecialPrice", x.Value, GloabConfig.IniFilePath);
                            break;
                        case "DOWN_BlanceWeightBarcodeType":
                            // int.Parse throws on a non-numeric value. That ends the whole
                            // ForEach, so later entries are not applied and nothing collected is
                            // written to SQLite.
                            ClientUserContext.Current.DOWN_BlanceWeightBarcodeType = int.Parse(x.Value);
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "DOWN_BlanceWeightBarcodeType",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PosPluBarcode":
                            ClientUserContext.Current.DOWN_PosPluBarcode = x.Value;
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "DOWN_PosPluBarcode",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PluFreshNo":
                            ClientUserContext.Current.DOWN_PluFreshNo = int.Parse(x.Value);
                            // Stored under "pos_plu_freshno", which differs from the incoming
                            // code; the next three cases also rename their keys the same way.
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "pos_plu_freshno",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PluFreshAmtFlag":
                            ClientUserContext.Current.DOWN_PluFreshAmtFlag = x.Value;
                            // Kept as a string in memory and stored under "pos_plu_freshamt".
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "pos_plu_freshamt",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PosPluFreshQty":
                            ClientUserContext.Current.DOWN_PosPluFreshQty = x.Value;
                            // Stored under "pos_plu_freshqty".
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "pos_plu_freshqty",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PosPluFreshCount":
                            ClientUserContext.Current.DOWN_PosPluFreshCount = x.Value;
                            // Stored under "pos_plu_freshqty_js", a different key from
                            // DOWN_PosPluFreshQty's.
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "pos_plu_freshqty_js",
                                Value = x.Value
                            });
                            break;
                        case "DOWN_PluFreshEan13Chk":
                            // Only an exact "Y" gives true; "y", "1" or an empty string give
                            // false.
                            ClientUserContext.Current.DOWN_PluFreshEan13Chk = x.Value == "Y" ? true : false;
                            scaleSettings.Add(new ScaleSetting()
                            {
                                Code = "DOWN_PluFreshEan13Chk",
                                Value = x.Value
                            });
                            break;
                    }
                });


                // A message holding only bs_isSpecialDownstream adds nothing to the list, so it
                // never reaches SQLite.
                if (scaleSettings.Count > 0)
                {
                    foreach (var scaleSetting in scaleSettings)
                    {
                        // Each value is written to the Settings section, and LayzingCommit is
                        // called once after all of them.
                        SqlLiteHelper.SetSysParmAsync(scaleSetting.Code, scaleSetting.Value, "Settings");
                    }
                    SqlLiteHelper.LayzingCommit();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("处理传秤设置推送异常，异常信息:" + ex.Message);
            }
        }

    }
}
