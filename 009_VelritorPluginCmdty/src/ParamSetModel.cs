/*
 * Bindable settings row for one commodity variety, identified by a parent code and a variety code.
 * The two identifier properties are plain auto-properties, while every other value raises
 * PropertyChanged through MvvmLight's Set when it changes.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    public class ParamSetModel : ObservableObject
    {
        /// <summary>
        /// No change notification: a binding that reads ParentCodeId or VarietyCode does not update
        /// if these are reassigned after binding.
        /// </summary>
        public string ParentCodeId { get; set; }
        public string VarietyCode { get; set; }

        private string varietyName;
        public string VarietyName
        {
            get { return varietyName; }
            set { Set(() => VarietyName, ref varietyName, value); }
        }

        /// <summary>
        /// DfaltTnum, PerTNumUpLmNum and TlrncVal are all strings, so any numeric parsing or range
        /// check must happen where they are read or written.
        /// </summary>
        private string dfaltTnum;
        public string DfaltTnum
        {
            get { return dfaltTnum; }
            set { Set(() => DfaltTnum, ref dfaltTnum, value); }
        }

        private string perTNumUpLmNum;
        public string PerTNumUpLmNum
        {
            get { return perTNumUpLmNum; }
            set { Set(() => PerTNumUpLmNum, ref perTNumUpLmNum, value); }
        }

        /// <summary>
        /// 报价修改后提交类型代码
        /// </summary>
        private string rvsClPstModTpCd;
        public string RvsClPstModTpCd
        {
            get { return rvsClPstModTpCd; }
            set { Set(() => RvsClPstModTpCd, ref rvsClPstModTpCd, value); }
        }

        ///<summary>
        /// 容差数值
        /// </summary>
        private string tlrncVal;
        public string TlrncVal
        {
            get { return tlrncVal; }
            set { Set(() => TlrncVal, ref tlrncVal, value); }
        }

        ///<summary>
        /// 最小重量单位
        /// </summary>
        private string minWeightUnit;
        public string MinWeightUnit
        {
            get { return minWeightUnit; }
            set { Set(() => MinWeightUnit, ref minWeightUnit, value); }
        }
    }
}
