/*
 * Holds one row of account money-flow data as bindable string properties for WPF views. Each
 * setter goes through MvvmLight's Set, which stores the value and raises PropertyChanged only when
 * the new value differs from the old one, so bindings refresh only on real changes. No property
 * parses, formats or checks its value, and no property updates another. A caller that fills a pair
 * such as AvlBal and AvlBalDes must therefore set both itself.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache.Model;
using Allemex.Common.Service;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    #region 数据模型
    /// <summary>
    /// 出入金流水数据结构;
    /// </summary>
    public class MoneyIOModel : ObservableObject
    {
        /// <summary>
        /// Backing field; like every field in this class it stays null until a caller assigns it,
        /// so a binding shows empty text for an unset value.
        /// </summary>
        private string cptlAccNoDes;
        /// <summary>
        /// 客户号
        /// </summary>
        public string CptlAccNoDes
        {
            get { return cptlAccNoDes; }
            // The lambda gives the property name for the PropertyChanged event. Set compares the
            // new value with the stored one and returns without raising the event when they are
            // equal, so assigning the same string twice notifies only once.
            set { Set(() => this.CptlAccNoDes, ref cptlAccNoDes, value); }
        }

        private string cptlAccNo;
        /// <summary>
        /// 资金账户
        /// </summary>
        public string CptlAccNo
        {
            get { return cptlAccNo; }
            set { Set(() => this.CptlAccNo, ref cptlAccNo, value); }
        }
        private string cptlTpCd;
        /// <summary>
        /// 流水类型
        /// </summary>
        public string CptlTpCd
        {
            get { return cptlTpCd; }
            set { Set(() => this.CptlTpCd, ref cptlTpCd, value); }
        }
        private string mrgnAccNo;
        /// <summary>
        /// 保证金账户
        /// </summary>
        public string MrgnAccNo
        {
            get { return mrgnAccNo; }
            set { Set(() => this.MrgnAccNo, ref mrgnAccNo, value); }
        }
        /// <summary>
        /// CcyCdName and CcyCd are stored separately; setting the code does not fill in the name,
        /// so whoever builds the row must assign both.
        /// </summary>
        private string ccyCdName;
        public string CcyCdName
        {
            get { return ccyCdName; }
            set { Set(() => this.CcyCdName, ref ccyCdName, value); }
        }

        private string ccyCd;
        public string CcyCd
        {
            get { return ccyCd; }
            set { Set(() => this.CcyCd, ref ccyCd, value); }
        }

        private string accCptlCrclDrcCd;
        public string AccCptlCrclDrcCd
        {
            get { return accCptlCrclDrcCd; }
            set { Set(() => this.AccCptlCrclDrcCd, ref accCptlCrclDrcCd, value); }
        }
        private string txnAmt;
        public string TxnAmt
        {
            get { return txnAmt; }
            set { Set(() => this.TxnAmt, ref txnAmt, value); }
        }

        /// <summary>
        /// Independent of TxnAmt: assigning one leaves the other unchanged.
        /// </summary>
        private string queryTxnAmt;
        public string QueryTxnAmt
        {
            get { return queryTxnAmt; }
            set { Set(() => this.QueryTxnAmt, ref queryTxnAmt, value); }
        }

        private string avlBal;
        public string AvlBal
        {
            get { return avlBal; }
            set { Set(() => this.AvlBal, ref avlBal, value); }
        }

        /// <summary>
        /// Set separately from AvlBal; the model never derives one from the other.
        /// </summary>
        private string avlBalDes;
        public string AvlBalDes
        {
            get { return avlBalDes; }
            set { Set(() => this.AvlBalDes, ref avlBalDes, value); }
        }

        private string canDwMAmt;
        public string CanDwMAmt
        {
            get { return canDwMAmt; }
            set { Set(() => this.CanDwMAmt, ref canDwMAmt, value); }
        }

        private string canDwMAmtDes;
        public string CanDwMAmtDes
        {
            get { return canDwMAmtDes; }
            set { Set(() => this.CanDwMAmtDes, ref canDwMAmtDes, value); }
        }

        private string mrgnBal;
        public string MrgnBal
        {
            get { return mrgnBal; }
            set { Set(() => this.MrgnBal, ref mrgnBal, value); }
        }
        /// <summary>
        /// MrgnBal and MrgnBalDes, like the other value and Des pairs, stay in step only if the
        /// code that fills them keeps them so.
        /// </summary>
        private string mrgnBalDes;
        public string MrgnBalDes
        {
            get { return mrgnBalDes; }
            set { Set(() => this.MrgnBalDes, ref mrgnBalDes, value); }
        }
        private string ovrlsttnEVTrckNo;
        public string OvrlsttnEVTrckNo
        {
            get { return ovrlsttnEVTrckNo; }
            set { Set(() => this.OvrlsttnEVTrckNo, ref ovrlsttnEVTrckNo, value); }
        }
        private string cptlTfrStCd;
        public string CptlTfrStCd
        {
            get { return cptlTfrStCd; }
            set { Set(() => this.CptlTfrStCd, ref cptlTfrStCd, value); }
        }

        private string itrtAmt;
        public string ItrtAmt
        {
            get { return itrtAmt; }
            set { Set(() => this.ItrtAmt, ref itrtAmt, value); }
        }

        private string itrtBsnFrzAmt;
        public string ItrtBsnFrzAmt
        {
            get { return itrtBsnFrzAmt; }
            set { Set(() => this.ItrtBsnFrzAmt, ref itrtBsnFrzAmt, value); }
        }

        private string oriDepAcCharCd;
        public string OriDepAcCharCd
        {
            get { return oriDepAcCharCd; }
            set { Set(() => this.OriDepAcCharCd, ref oriDepAcCharCd, value); }
        }
        private string depAcCharCd;
        public string DepAcCharCd
        {
            get { return depAcCharCd; }
            set { Set(() => this.DepAcCharCd, ref depAcCharCd, value); }
        }
        private string dpBkNm;
        public string DpBkNm
        {
            get { return dpBkNm; }
            set { Set(() => this.DpBkNm, ref dpBkNm, value); }
        }

        private string accDpBkNm;
        public string AccDpBkNm
        {
            get { return accDpBkNm; }
            set { Set(() => this.AccDpBkNm, ref accDpBkNm, value); }
        }
        /// <summary>
        /// Date and time are held as two separate strings that are never combined or parsed here,
        /// so nothing in the model checks their format.
        /// </summary>
        private string txnDt;
        public string TxnDt
        {
            get { return txnDt; }
            set { Set(() => this.TxnDt, ref txnDt, value); }
        }
        private string txnTm;
        public string TxnTm
        {
            get { return txnTm; }
            set { Set(() => this.TxnTm, ref txnTm, value); }
        }

        /// <summary>
        /// Stored apart from CptlTpCd; changing CptlTpCd does not refresh this text, so a caller
        /// that changes the type must set this too.
        /// </summary>
        private string cptlTpCdDisplay;
        public string CptlTpCdDisplay
        {
            get { return cptlTpCdDisplay; }
            set { Set(() => this.CptlTpCdDisplay, ref cptlTpCdDisplay, value); }
        }
    }
    #endregion
}
