using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 对应群控值
    /// </summary>
    public class SetlGroupVOEx : ObservableObject
    {
        /// <summary>
        /// Only CheckedStatus notifies the view; changing any other property here after binding
        /// does not refresh the screen.
        /// </summary>
        private bool _checkedstatus;
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool CheckedStatus
        {
            get { return _checkedstatus; }
            // Set raises PropertyChanged only when the value actually changes.
            set { this.Set(() => CheckedStatus, ref _checkedstatus, value); }
        }
        /// <summary>
        /// 开户清算账户信息ID
        /// </summary>
        public string ClrAcInfID { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 我方联行开户标识
        /// </summary>
        public string OurPartyOpntInd { get; set; }
        /// <summary>
        /// 现金账户账号户名
        /// </summary>
        public string CptlAccAccNm { get; set; }
        /// <summary>
        /// 现金账户账号
        /// </summary>
        public string CptlAccNo { get; set; }
        /// <summary>
        /// 开户行行名称
        /// </summary>
        public string DpBkNm { get; set; }
        /// <summary>
        /// 开户行代码
        /// </summary>
        public string SetlDepBnkNo { get; set; }

        /// <summary>
        /// 金额类型代码
        /// </summary>
        public string BigASmlAmtTpCd { get; set; }
        /// <summary>
        ///  记录修改人ID
        /// </summary>
        public string RcrdModPsnID { get; set; }
        /// <summary>
        /// 记录修改人名称
        /// </summary>
        public string RcrdModPsnNm { get; set; }
    }
}
