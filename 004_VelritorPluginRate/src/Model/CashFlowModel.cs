/*
 * Holds one cash-flow period row for a grid. Each typed value (period number, dates, amount) has a
 * separate string twin for display, and nothing here keeps the pair in step. Only IsCanSelect and
 * IsReverseSelected raise change notifications, through the inherited Set.
 */
using Allemex.Common.UIFrame.View;
using System;

namespace Velritor.Plugin.Rate.Model
{
    public class CashFlowModel : BaseViewModel
    {
        //字段类型（期初/期内/期末）
        public string CashFlowType { get; set; }
        //字段期数
        public int PrdNum { get; set; }
        /// <summary>
        /// Set alongside PrdNum by whoever fills the row; changing one leaves the other as it was.
        /// </summary>
        public string PrdNumStr { get; set; }
        //字段起息日
        public DateTime ValDate { get; set; }
        public string ValDateStr { get; set; }
        //字段截止日
        public DateTime ExDate { get; set; }
        public string ExDateStr { get; set; }
        //字段金额
        public Decimal Amount { get; set; }
        public string AmountStr { get; set; }
        //字段交割日
        public DateTime DwDate { get; set; }
        public string DwDateStr { get; set; }
        //字段付息日
        public DateTime PyDate { get; set; }
        public string PyDateStr { get; set; }
        //字段计息天数
        public DateTime? IntDate { get; set; }
        /// <summary>
        /// Its IntDate source is the only nullable date; the other dates default to
        /// DateTime.MinValue when never set.
        /// </summary>
        public string IntDateStr { get; set; }
        //字段状态
        public string Status { get; set; }

        private bool isCanSelect;
        /// <summary>
        /// 是否可选
        /// </summary>
        public bool IsCanSelect
        {
            get { return isCanSelect; }
            set { Set(() => IsCanSelect, ref isCanSelect, value); }
        }

        private bool isReverseSelected;
        /// <summary>
        /// 是否反选
        /// </summary>
        public bool IsReverseSelected
        {
            get { return isReverseSelected; }
            set { Set(() => IsReverseSelected, ref isReverseSelected, value); }
        }

        
    }
}
