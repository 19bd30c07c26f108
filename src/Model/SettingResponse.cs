/*
 * Client settings from the server. They include generic code-value settings, promotion plan
 * variables for each branch, and one barcode scale configuration. Any of the three can be absent.
 */
using BalancePubLib.Model.Response;
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    public class SettingResponse : ApiResponse
    {
        public List<ScaleSetting> Settings { get; set; }
        public List<PromotionPlanSettingResult> PromotionPlanSettings { get; set; }
        public BarcodeScaleSetting BarcodeScaleSetting { get; set; }
    }
    /// <summary>
    /// These properties keep their snake_case names. Renaming them would change the serialized
    /// field names.
    /// </summary>
    public class PromotionPlanSettingResult
    {
        public string sys_var_id { get; set; }

        public string sys_var_name { get; set; }

        public string sys_var_value { get; set; }

        public string branch_no { get; set; }
    }
    /// <summary>
    /// The barcode scale layout for one branch, with its weight, amount and count accuracies as
    /// integers. It also records the operator and the operation date.
    /// </summary>
    public class BarcodeScaleSetting
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public int BarCodeType { get; set; }

        public int RecCode { get; set; }

        public int WeightAccuracy { get; set; }

        public int AmountAccuracy { get; set; }

        public long OperId { get; set; }

        public DateTime OperDate { get; set; }

        public int CountAccuracy { get; set; }
    }

}
