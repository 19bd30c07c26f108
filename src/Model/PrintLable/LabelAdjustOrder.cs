/*
 * Label order that adds only an optional effective date.
 */
using System;
using BalancePubLib.Enums;

namespace BalancePubLib.Model.PrintLable
{
    public class LabelAdjustOrder : BaseLabelOrder
    {
        public System.Nullable<DateTime> EffectiveDate { get; set; }
    }
}
