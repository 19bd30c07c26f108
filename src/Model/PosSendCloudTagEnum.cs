/*
 * Repeats PosSendCloudTag name for name and number for number, so a cast between the two keeps its
 * meaning only while both lists change together. Values fall in bands: main-window and form events
 * 1 to 14, grid views from 901, system errors from 1000, one base handler at 9001.
 */
namespace BalancePubLib.Model
{
	/// <summary>
	/// 服务请求时计算推送数据耗时的时间点
	/// </summary>
	public enum PosSendCloudTagEnum
	{
        None=0,

        #region POS主界面
        /// <summary>
        /// POS主界面-传输数据
        /// </summary>
        Pos_TransData = 1,
        /// <summary>
        /// POS主界面-上传数据
        /// </summary>
        Pos_UploadData = 2,
        /// <summary>
        /// POS主界面-上传小票数据
        /// </summary>
        Pos_AddSaleFlowData = 3,
        /// <summary>
        /// POS主界面-检查上传任务运行状态
        /// </summary>
        Pos_CheckUploadAsync,
        /// <summary>
        /// Implicitly 5 after Pos_CheckUploadAsync at 4; Pos_RefreshGeneral then lands on 7.
        /// </summary>
        Pos_ExcuteFunGetPushMsg,
        Pos_ExcuteFunReconnection,
        /// <summary>
        /// POS主界面-刷新基础信息
        /// </summary>
        Pos_RefreshGeneral, 

        #endregion

        /// <summary>
        /// The explicit 8 continues from 7; another implicit member above would duplicate it.
        /// </summary>
        Pos_FrmPOSMain_KeyPress = 8,
        Pos_GetSingleParams = 9,

        #region FrmTimeCardQuery
        Pos_OnCellFormatting_FrmTimeCardQuery = 10,

        #endregion

        #region FrmSalesReturn
        Pos_OnCellFormatting_FrmSalesReturn = 11,

        #endregion

        #region FrmTimeCardBuy-充次卡
        Pos_FrmTimeCardBuy_dgItem_CellContentClick = 12,
        Pos_FrmTimeCardBuy_Constructor = 13,
        Pos_FrmTimeCardBuy_dgItem_KeyDown = 14,
        #endregion

        Grid_FrmStockQuery = 901,
		/// <summary>
		/// Counts up implicitly from 901, so Grid_FrmSalesReturn ends at 917.
		/// </summary>
		Grid_FrmTimeCardQuery,
		Grid_FrmItemQuery,
		Grid_FrmInitSetting,
		Grid_FrmWxOrder,
		Grid_FrmPOSSetting_PrintList,
		Grid_FrmPOSSetting_BlanceItem,
		Grid_FrmEWDownload,
		Grid_FrmHungBill_Bill,
		Grid_FrmHungBill_Sale,
		Grid_FrmElectronicWeigher,
		Grid_FrmBarCode,
		Gird_FrmItemSelect,
		Grid_FrmPopularGoods,
		Grid_FrmScoreExchange,
		Grid_FrmSaleQuery,
		Grid_FrmSalesReturn,

        /// <summary>
        /// 异常
        /// </summary>
        Sys_CommonCatch = 1000,
        Sys_UnobservedTaskException = 1001,
        Sys_OutofMemory = 1002,
        Sys_HasInterference = 1003,
        Sys_MenuStatistics = 1004,

        Other_POSBase_Handle = 9001,
    }
}
