/*
 * Builds the catalogue of data sets to pull from the server and downloads one catalogue entry at a
 * time into the local SQLite store. GetDownList returns DownSetting entries in a fixed order. Each
 * entry carries a request configuration, a progress share and an OrderIndex, and adds six extra
 * entries on Android. Down takes one entry and, under a static lock, picks a branch by its
 * DownType. Each branch calls the matching DownloadApi method and hands the results to
 * SqlLiteHelper. Branches page by server timestamp, by last seen Id, or make a single call,
 * depending on the data set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static BalancePubLib.DAL.SqlLiteDal;
using BalancePubLib.Model;
using BalancePubLib.Model.Request;
using BalancePubLib.Model.Response;
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    public class TransferBll : HttpHelper
    {
        /// <summary>
        /// Because this is static, Down calls from every TransferBll instance run one after
        /// another, so two data sets are never imported at the same time.
        /// </summary>
        static readonly object singleDownLoadObj = new object();

        /// <summary>
        /// One DownloadApi instance is shared by all instances and calls; Down uses it only while
        /// holding the lock.
        /// </summary>
        static readonly DownloadApi _downloadApi = new DownloadApi();

        /// <summary>
        /// The DownType values tested below are all different types, so at most one branch runs. An
        /// unmatched type does nothing. The method returns true whenever it finishes; the item
        /// addendums branch reports failure by throwing.
        /// </summary>
        public bool Down(DownSetting setting)
        {
            // A timestamp of 0 asks for a full download. The import calls also read
            // request.Timestamp == 0 as their full-download flag. Shared configurations such as
            // GetDownList's sharedRequest get this reset as well.
            if (GloabConfig.IsDownLoadAll) setting.DownConfiguration.Timestamp = 0;
            // The lock is held for every page of the chosen data set, not just one request.
            lock (singleDownLoadObj)
            {
                #region 通用库
                // Timestamp paging: each page is imported only when it has rows or deletions, and
                // the loop repeats while the page came back full. With RequestCount 10000, a page
                // of 10000 fetches again, while a page of 3712 stops.
                if (setting.DownType.Equals(typeof(CategoriesIncResponse)))
                {
                    CategoriesIncResponse response = null;

                    #region 类别接口新 使用时间戳
                    // This one request object is reused for every page, and only its Timestamp
                    // changes between calls.
                    var request = setting.ToApiDlownloadRequest<DownloadCategoriesRequest>();
                    do
                    {
                        response = _downloadApi.DownCategories(request);
                        if (response != null && ((response.Categories?.Count > 0) || (response.DeleteData?.Count > 0)))
                        {
                            // request.Timestamp is read before it is advanced below, so the
                            // full-download flag is true for the first page of a download that
                            // started at 0. The flag turns false once a page's timestamp has been
                            // copied into the request.
                            SqlLiteHelper.ImportItemCategories(response.Categories, response.DeleteData, request.Timestamp == 0, response.Timestamp, response.MaxDeleteId);
                        }
                        // The timestamp only moves forward. If the response timestamp is equal or
                        // lower, the next call asks from the same point.
                        if (response != null && (response.Timestamp > request.Timestamp))
                        {
                            request.Timestamp = response.Timestamp;
                        }
                        // The loop condition dereferences response, so a null response has to
                        // leave the loop here first.
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                    #endregion
                }
                // Brands follow the same timestamp paging as categories, with rows in List and
                // deletions plus MaxDeleteId passed to the import.
                if (setting.DownType.Equals(typeof(IncreaseDataApiResponse<BrandDto>)))
                {
                    IncreaseDataApiResponse<BrandDto> response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadBrandsRequest>();
                    do
                    {
                        response = _downloadApi.DownBrands(request);
                        if (response != null && ((response.List?.Count > 0) || (response.DeleteData?.Count > 0)))
                        {
                            SqlLiteHelper.ImportItemBrands(response.List, response.DeleteData, request.Timestamp == 0, response.Timestamp, response.MaxDeleteId);
                        }
                        if (response != null && (response.Timestamp > request.Timestamp))
                        {
                            request.Timestamp = response.Timestamp;
                        }
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                // Vendors page by Id rather than by timestamp, carry no deletions, and every
                // non-empty page is imported as it arrives.
                if (setting.DownType.Equals(typeof(VendorsResponse)))
                {
                    VendorsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadVendorsRequest>();
                    do
                    {
                        response = _downloadApi.DownVendors(request);
                        if (response != null)
                        {
                            if (response.Vendors?.Count > 0)
                            {
                                SqlLiteHelper.ImportVendors(response.Vendors);
                                // The next page starts after the last vendor in this page that has
                                // a positive Id.
                                request.StartId = response.Vendors.FindLast(f => f.Id > 0).Id;
                            }
                        }
                        // An empty page leaves StartId unchanged; the loop still ends only when
                        // Count differs from RequestCount.
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                #endregion
                #region 领航移动1400
                // Promotion sheets differ from the other timestamp branches in one way: the
                // timestamp advance sits inside the import block. A page with no rows and no
                // deletions therefore leaves request.Timestamp where it was.
                if (setting.DownType.Equals(typeof(IncreaseDataApiResponse<PubPlanSheetDto>)))
                {
                    IncreaseDataApiResponse<PubPlanSheetDto> response;
                    var request = setting.ToApiDlownloadRequest<PubPlansRequest>();
                    do
                    {
                        response = _downloadApi.DownPubPlans(request);
                        if (response != null && ((response.List?.Count > 0) || (response.DeleteData?.Count > 0)))
                        {
                            if (response != null)
                            {
                                if (response.List?.Count > 0)
                                {
                                    //平板促销如果发生改变 会出现重复的情况 一种促销活动拆成了多种活动 导致重复  所以需要先将促销删掉 然后再添加
                                    var ids = response.List.Select(a => a.id).ToList();
                                    SqlLiteHelper.DeletePubPlans(ids);
                                }
                            }
                            // No MaxDeleteId is passed here, unlike categories, brands and
                            // multi-codes.
                            SqlLiteHelper.ImportPubPlans(response.List, response.DeleteData, request.Timestamp == 0, response.Timestamp);
                            if (response != null && (response.Timestamp > request.Timestamp))
                            {
                                request.Timestamp = response.Timestamp;
                            }
                        }

                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                // Promotion rules arrive in one call with no paging, and nothing is imported when
                // the response or its Data is null.
                if (setting.DownType.Equals(typeof(PubPlanRulesResponse)))
                {
                    var response = _downloadApi.DownPubRules(setting.ToApiDlownloadRequest<PubPlanRulesRequest>());
                    if (response != null)
                        if (response.Data != null)
                        {
                            // Data is serialised back to JSON and parsed as List<PlanRules>, so
                            // whatever shape Data holds becomes typed rules. The import runs only
                            // when at least one rule came out.
                            var data = JsonConvert.DeserializeObject<List<PlanRules>>(JsonConvert.SerializeObject(response.Data) ?? "");
                            if (data?.Count > 0)
                            {
                                SqlLiteHelper.ImportPubPlanRules(data);
                            }
                        }
                }
                // Items force APIVersion 3 on the request and use a different stop test: paging
                // continues while the response's Total exceeds its Count. Total 25000 with Count
                // 10000 fetches again; Total 5000 with Count 5000 stops.
                if (setting.DownType.Equals(typeof(DownLoadToolItemsResponse)))
                {
                    DownLoadToolItemsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadItemsRequest>();
                    request.APIVersion = 3;
                    do
                    {
                        response = _downloadApi.DownItems(request);
                        if (response != null && ((response.Items?.Count > 0) || (response.DeletedItemIds?.Count > 0)))
                        {
                            SqlLiteHelper.ImportItems(response.Items, response.DeletedItemIds, request.Timestamp == 0, response.Timestamp);
                        }
                        if (response != null && (response.Timestamp > request.Timestamp))
                        {
                            request.Timestamp = response.Timestamp;
                        }
                        if (response == null) break;
                    } while (response.Total > response.Count);
                    // The refresh time is stored as local time in yyyy-MM-dd HH:mm:ss. It is
                    // written only when the loop ended on a non-null response, so a null page
                    // skips the write.
                    if (response != null)
                    {
                        //记录资料刷新时间，供定时下载判断一小时内是否刷新过
                        SIIniFile.SetLocalSysParam("Settings", "LastRefreshTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), GloabConfig.IniFilePath);
                    }
                }
                // Item addendums are the one paged branch that throws. A null response or a
                // non-zero Code raises ApplicationException, which leaves the lock and aborts this
                // Down call. Pages imported before the failure are not undone here.
                if (setting.DownType.Equals(typeof(DownLoadToolItemAddendumsResponse)))
                {
                    DownLoadToolItemAddendumsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadItemAddendumsRequest>();
                    do
                    {
                        response = _downloadApi.DownItemAddendums(request);
                        if (response == null || response.Code != 0) throw new ApplicationException("商品机构价格表下载异常，将终止下载！");
                        if (response.ItemAddendums?.Count > 0)
                        {
                            // No deletion list or MaxDeleteId comes with addendums; only rows, the
                            // full-download flag and the server timestamp are passed.
                            SqlLiteHelper.ImportItemAddendums(response.ItemAddendums, request.Timestamp == 0, response.Timestamp);
                        }
                        if (response.Timestamp > request.Timestamp)
                        {
                            request.Timestamp = response.Timestamp;
                        }
                        if (response == null) break;
                    } while (response.Total > response.Count);
                }
                // Multi-codes use the same timestamp paging as categories, including deletions and
                // MaxDeleteId.
                if (setting.DownType.Equals(typeof(IncreaseDataApiResponse<ItemMultcodeIncDto>)))
                {
                    IncreaseDataApiResponse<ItemMultcodeIncDto> response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadItemMultcodesRequest>();
                    do
                    {
                        response = _downloadApi.DownItemMultcodes(request);
                        if (response != null && ((response.List?.Count > 0) || (response.DeleteData?.Count > 0)))
                        {
                            SqlLiteHelper.ImportItemMultcodes(response.List, response.DeleteData, request.Timestamp == 0, response.Timestamp, response.MaxDeleteId);
                        }
                        if (response != null && (response.Timestamp > request.Timestamp))
                        {
                            request.Timestamp = response.Timestamp;
                        }
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                // Colours page by the last positive Id in each page, like vendors. An empty page
                // leaves StartId as it was.
                if (setting.DownType.Equals(typeof(ItemColorsResponse)))
                {
                    ItemColorsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadItemColorsRequest>();
                    do
                    {
                        response = _downloadApi.DownItemColors(request);
                        if (response != null)
                            if (response.ItemColors?.Count > 0)
                            {
                                SqlLiteHelper.ImportItemColors(response.ItemColors);
                                request.StartId = response.ItemColors.FindLast(f => f.Id > 0).Id;
                            }
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                // Sizes repeat the colour paging: StartId advances to the last positive Id seen.
                if (setting.DownType.Equals(typeof(ItemSizesResponse)))
                {
                    ItemSizesResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadItemSizesRequest>();
                    do
                    {
                        response = _downloadApi.DownItemSizes(request);
                        if (response != null)
                            if (response.ItemSizes?.Count > 0)
                            {
                                SqlLiteHelper.ImportItemSizes(response.ItemSizes);
                                request.StartId = response.ItemSizes.FindLast(f => f.Id > 0).Id;
                            }
                        if (response == null) break;
                    } while (response.Count == request.RequestCount);
                }
                #endregion

                #region 安卓专用

                // The branches from here on make a single request with no paging. Each imports
                // only when the returned list has at least one row.
                if (setting.DownType.Equals(typeof(PaymentsResponse)))
                {
                    PaymentsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadPaymentsRequest>();
                    response = _downloadApi.DownPayments(request);
                    if (response != null)
                        if (response.Payments?.Count > 0)
                        {
                            SqlLiteHelper.ImportPayments(response.Payments);
                        }
                }
                // POS clients: one call, imported only when PosClients is non-empty.
                if (setting.DownType.Equals(typeof(PosClientResponse)))
                {
                    PosClientResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadPosClientsRequest>();
                    response = _downloadApi.DownPosClients(request);
                    if (response != null)
                        if (response.PosClients?.Count > 0)
                        {
                            SqlLiteHelper.ImportPosClients(response.PosClients);
                        }

                }


                // Score settings: one call, imported only when ScoreSettings is non-empty.
                if (setting.DownType.Equals(typeof(ScoreSettingsResponse)))
                {
                    ScoreSettingsResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadScoreSettingsRequest>();
                    response = _downloadApi.DownScoreSettings(request);
                    if (response != null)
                        if (response.ScoreSettings?.Count > 0)
                        {
                            SqlLiteHelper.ImportScoreSettings(response.ScoreSettings);
                        }
                }
                // Score-way details: one call, imported only when ScoreWayDetail is non-empty.
                if (setting.DownType.Equals(typeof(ScoreWayDetailResponse)))
                {
                    ScoreWayDetailResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadScoreWayDetailRequest>();
                    response = _downloadApi.DownScoreWayDetail(request);
                    if (response != null)
                        if (response.ScoreWayDetail?.Count > 0)
                        {
                            SqlLiteHelper.ImportScoreWayDetails(response.ScoreWayDetail);
                        }
                }
                // Member categories: one call, imported only when Categories is non-empty.
                if (setting.DownType.Equals(typeof(MemberCategorieResponse)))
                {
                    MemberCategorieResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadMemberCategorieRequest>();
                    response = _downloadApi.DownMemberCategorie(request);
                    if (response != null)
                        if (response.Categories?.Count > 0)
                        {
                            SqlLiteHelper.ImportMemberCategories(response.Categories);
                        }
                }
                // Operators: one call, imported only when Operators is non-empty.
                if (setting.DownType.Equals(typeof(OperatorResponse)))
                {
                    OperatorResponse response = null;
                    var request = setting.ToApiDlownloadRequest<DownloadOperatorRequest>();
                    response = _downloadApi.DownOperator(request);
                    if (response != null)
                        if (response.Operators?.Count > 0)
                        {
                            SqlLiteHelper.ImportOperators(response.Operators);
                        }
                }

                #endregion


            }

            // The result is true even when DownType matched no branch or nothing was imported.
            return true;
        }


        /// <summary>
        /// 中台下载列表
        /// </summary>
        /// <returns></returns>
        public List<DownSetting> GetDownList()
        {
            // The device flag is written to the log each time the list is built.
            LogHelper.WriteErrorLog($"下载设备：{GloabConfig.IsAndroid}");
            // sharedRequest is one object shared by colours, sizes and payments.
            var sharedRequest = new DownloadRequest()
            {
                StartId = 0,
                RequestCount = 100,
            };

            // Entries are added in download order, and each OrderIndex matches its position in the
            // list.
            var setting = new List<DownSetting>();
            // Pre-increment numbers the entries from 1. With Android, six extra entries push the
            // later OrderIndex values up by six.
            var order = 0;


            // Categories resume from the timestamp and delete Id saved locally under the
            // "Categories" key. Down resets this timestamp to 0 when a full download is
            // configured.
            setting.Add(new DownSetting()
            {
                ShowName = "类别",
                DownType = typeof(CategoriesIncResponse),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 10000,
                    Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Categories"),
                    MaxDeleteId = SqlLiteHelper.GetBreakPointDeleteId("Categories"),
                },
                Percent = 5,
                OrderIndex = ++order
            });
            setting.Add(new DownSetting()
            {
                ShowName = "品牌",
                DownType = typeof(IncreaseDataApiResponse<BrandDto>),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 10000,
                    Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Brands"),
                    MaxDeleteId = SqlLiteHelper.GetBreakPointDeleteId("Brands"),
                },
                Percent = 5,
                OrderIndex = ++order
            });
            // Vendors have no saved timestamp and start from Id 0 with pages of 100000.
            setting.Add(new DownSetting()
            {
                ShowName = "供应商",
                DownType = typeof(VendorsResponse),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 100000,
                },
                Percent = 5,
                OrderIndex = ++order
            });
            // Multi-codes resume from the "ItemMultcodes" saved timestamp and delete Id.
            setting.Add(new DownSetting()
            {
                ShowName = "一品多码",
                DownType = typeof(IncreaseDataApiResponse<ItemMultcodeIncDto>),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 10000,
                    Timestamp = SqlLiteHelper.GetBreakPointTimestamp("ItemMultcodes"),
                    MaxDeleteId = SqlLiteHelper.GetBreakPointDeleteId("ItemMultcodes"),
                },
                Percent = 5,
                OrderIndex = ++order
            });

            setting.Add(new DownSetting()
            {
                ShowName = "商品花色",
                DownType = typeof(ItemColorsResponse),
                DownConfiguration = sharedRequest,
                Percent = 5,
                OrderIndex = ++order
            });
            setting.Add(new DownSetting()
            {
                ShowName = "商品尺码",
                DownType = typeof(ItemSizesResponse),
                DownConfiguration = sharedRequest,
                Percent = 5,
                OrderIndex = ++order
            });

            // Promotion sheets resume from the "PubPlanSheets" timestamp in small pages of 100,
            // with no saved delete Id.
            setting.Add(new DownSetting()
            {
                ShowName = "促销信息",
                DownType = typeof(IncreaseDataApiResponse<PubPlanSheetDto>),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 100,
                    Timestamp = SqlLiteHelper.GetBreakPointTimestamp("PubPlanSheets"),
                },
                Percent = 10,
                OrderIndex = ++order
            });

            setting.Add(new DownSetting()
            {
                ShowName = "促销规则",
                DownType = typeof(PubPlanRulesResponse),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 1000,
                },
                Percent = 5,
                OrderIndex = ++order
            });
            // The six entries in this block are added only on Android, and their Percent values
            // add up to 28.
            if (GloabConfig.IsAndroid)
            {
                setting.Add(new DownSetting()
                {
                    ShowName = "POS",
                    DownType = typeof(PosClientResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 1000,
                    },
                    Percent = 5,
                    OrderIndex = ++order
                });


                setting.Add(new DownSetting()
                {
                    ShowName = "支付方式",
                    DownType = typeof(PaymentsResponse),
                    DownConfiguration = sharedRequest,
                    Percent = 5,
                    OrderIndex = ++order
                });

                setting.Add(new DownSetting()
                {
                    ShowName = "积分设置",
                    DownType = typeof(ScoreSettingsResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 1000,
                    },
                    Percent = 5,
                    OrderIndex = ++order
                });
                setting.Add(new DownSetting()
                {
                    ShowName = "积分设置明细",
                    DownType = typeof(ScoreWayDetailResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 1000,
                    },
                    Percent = 5,
                    OrderIndex = ++order
                });
                setting.Add(new DownSetting()
                {
                    ShowName = "会员类别",
                    DownType = typeof(MemberCategorieResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 1000,
                    },
                    Percent = 5,
                    OrderIndex = ++order
                });

                setting.Add(new DownSetting()
                {
                    ShowName = "操作员",
                    DownType = typeof(OperatorResponse),
                    DownConfiguration = new DownloadRequest()
                    {
                        StartId = 0,
                        RequestCount = 1000,
                    },
                    Percent = 3,
                    OrderIndex = ++order
                });

            }

            // Item addendums resume from the "ItemAddendums" timestamp only. This entry comes
            // after any Android entries.
            setting.Add(new DownSetting()
            {
                ShowName = "商品机构价格表",
                DownType = typeof(DownLoadToolItemAddendumsResponse),
                DownConfiguration = new DownloadRequest()
                {
                    StartId = 0,
                    RequestCount = 10000,
                    Timestamp = SqlLiteHelper.GetBreakPointTimestamp("ItemAddendums"),
                },
                Percent = 10,
                OrderIndex = ++order
            });

            // The items request is built separately and resumes from the "Items" saved timestamp.
            var itemsRequest = new DownloadRequest()
            {
                StartId = 0,
                RequestCount = 10000,
                Timestamp = SqlLiteHelper.GetBreakPointTimestamp("Items")
            };
            // Items take whatever share is left, so the Percent values total 100. Without Android
            // the earlier shares sum to 55, giving items 45; with Android they sum to 83, giving
            // items 17.
            setting.Add(new DownSetting()
            {
                ShowName = "商品",
                DownType = typeof(DownLoadToolItemsResponse),
                DownConfiguration = itemsRequest,
                Percent = 100 - setting.Sum(f => f.Percent),
                OrderIndex = ++order
            });
            // The list is returned with OrderIndex running 1 to N in insertion order.
            return setting;
        }
    }
}
