/*
 * Label order that adds a plan name and optional begin and end dates.
 */
using System;

namespace BalancePubLib.Model.PrintLable
{
    public class LabelPromotionOrder : BaseLabelOrder
    {
        #region  Properties

       
        public string PlanName { get; set; }

        public DateTime? BeginDate { get; set; }

        public DateTime? EndDate { get; set; }



        #endregion


    }
}
