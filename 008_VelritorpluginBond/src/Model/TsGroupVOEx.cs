using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// Custody account row; CheckedStatus and TsInstVal notify, the other properties are plain.
    /// </summary>
    public class TsGroupVOEx : ObservableObject
    {
        /// <summary>
        /// Selection flag for list check boxes.
        /// </summary>
        private bool checkedStatus;
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool CheckedStatus
        {
            get { return checkedStatus; }
            set { this.Set(() => CheckedStatus, ref checkedStatus, value); }
        }
        /// <summary>
        /// 托管账户信息ID
        /// </summary>
        public string TsAccInfID { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 我方开户标识
        /// </summary>
        public string OurPartyOpntInd { get; set; }
        /// <summary>
        /// 证券账户名
        /// </summary>
        public string TsAccAccNm { get; set; }
        /// <summary>
        /// 托管账户标识代码
        /// </summary>
        public string TsAccID { get; set; }

        /// <summary>
        /// 证券账户标识代码
        /// </summary>
        public string TsInstCd { get; set; }

        /// <summary>
        /// 记录修改人ID
        /// </summary>
        public string RcrdModPsnID { get; set; }
        /// <summary>
        /// 记录修改人名称
        /// </summary>
        public string RcrdModPsnNm { get; set; }

        /// <summary>
        /// Backing field for TsInstVal; the getter turns null into an empty string.
        /// </summary>
        private string tsInstVal;

        /// <summary>
        /// 托管账户数据值
        /// </summary>
        public string TsInstVal
        {
            get
            {
                // Lazily replaces null with an empty string, so bindings and callers never receive
                // null from TsInstVal.
                if (tsInstVal == null)
                {
                    tsInstVal = string.Empty;
                }
                return tsInstVal;
            }
            set
            {
                this.Set(() => TsInstVal, ref tsInstVal, value);
            }
        }

        /// <summary>
        /// 托管账户名
        /// </summary>
        public string TsInstCdDesc
        {
            get
            {
                // Looks up the display name of the custody code.
                var name = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, TsInstCd);
                // When the lookup finds no name it returns an empty string, and the raw code is
                // shown instead.
                if (name == string.Empty)
                {
                    name = TsInstCd;
                }
                return name;
            }
        }
    }
}
