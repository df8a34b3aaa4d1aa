/*
 * Holds the fields of an entrustment query record as bindable properties for a WPF view, with no
 * behavior beyond storage and change notice. Every setter goes through MvvmLight's
 * ObservableObject.Set, which assigns the value and raises PropertyChanged only when the new value
 * differs from the stored one. Several values come in pairs of a raw code or ID and a display
 * text, and the two halves are set independently, so changing one never refreshes the other. Only
 * three properties are decimal; the other prices and amounts, and all dates, stay as strings
 * exactly as assigned, with no parsing or formatting here.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 委托查询Model
    /// </summary>
    public class EntrustmentQueryModel : ObservableObject
    {
        #region 属性

        /// <summary>
        /// 批量商品交易指令标识符
        /// </summary>
        private string bulkCmdtyTxnInsnID;
        /// <summary>
        /// Raw identifier; BulkCmdtyTxnInsnIDDisplay below holds its shown form and must be
        /// assigned separately, since this setter does not touch it.
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get
            {
                return this.bulkCmdtyTxnInsnID;
            }
            set
            {
                // The lambda lets Set read the property name from the expression, so the raised
                // PropertyChanged name follows a rename; assigning the same string, or null over
                // null, raises nothing.
                this.Set(() => this.BulkCmdtyTxnInsnID, ref bulkCmdtyTxnInsnID, value);
            }
        }

        /// <summary>
        /// 批量商品交易指令标识符(显示用)
        /// </summary>
        private string bulkCmdtyTxnInsnIDDisplay;
        public string BulkCmdtyTxnInsnIDDisplay
        {
            get
            {
                return this.bulkCmdtyTxnInsnIDDisplay;
            }
            set
            {
                this.Set(() => this.BulkCmdtyTxnInsnIDDisplay, ref bulkCmdtyTxnInsnIDDisplay, value);
            }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        private string lCSCdDisplay;
        /// <summary>
        /// Display text of the status; its code lives in LCSCd, and setting either leaves the other
        /// unchanged.
        /// </summary>
        public string LCSCdDisplay
        {
            get
            {
                return this.lCSCdDisplay;
            }
            set
            {
                this.Set(() => this.LCSCdDisplay, ref lCSCdDisplay, value);
            }
        }

        /// <summary>
        /// 交易状态Code
        /// </summary>
        private string lCSCd;
        /// <summary>
        /// Code counterpart of LCSCdDisplay; a new code does not refresh that text, so both must be
        /// written when the status changes.
        /// </summary>
        public string LCSCd
        {
            get
            {
                return this.lCSCd;
            }
            set
            {
                this.Set(() => this.LCSCd, ref lCSCd, value);
            }
        }
        /// <summary>
        /// 商品账户标识符
        /// </summary>
        private string cmdtyARID;
        /// <summary>
        /// Starts null like every string here, so a freshly created model binds as empty text until
        /// assigned.
        /// </summary>
        public string CmdtyARID
        {
            get
            {
                return this.cmdtyARID;
            }
            set
            {
                this.Set(() => this.CmdtyARID, ref cmdtyARID, value);
            }
        }

        /// <summary>
        /// 资产业务类型
        /// </summary>
        private string aSPDTpCd;
        public string ASPDTpCd
        {
            get
            {
                return this.aSPDTpCd;
            }
            set
            {
                this.Set(() => this.ASPDTpCd, ref aSPDTpCd, value);
            }
        }

        /// <summary>
        /// 交易时段
        /// </summary>
        private string txnPpsCd;
        public string TxnPpsCd
        {
            get
            {
                return this.txnPpsCd;
            }
            set
            {
                this.Set(() => this.TxnPpsCd, ref txnPpsCd, value);
            }
        }

        /// <summary>
        /// 资金买卖方向
        /// </summary>
        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        {
            get
            {
                return this.fnMkTnDrcCd;
            }
            set
            {
                this.Set(() => this.FnMkTnDrcCd, ref fnMkTnDrcCd, value);
            }
        }

        /// <summary>
        /// 商品基础资产评估定盘价
        /// </summary>
        private decimal bulkCmdtyCstPdOrdPrc;
        /// <summary>
        /// Decimal, so an unassigned model shows 0 rather than blank; Set compares by value, so
        /// assigning 1.0m over a stored 1.00m counts as equal, raises no PropertyChanged and keeps
        /// 1.00m with its two-place scale.
        /// </summary>
        public decimal BulkCmdtyCstPdOrdPrc
        {
            get
            {
                return this.bulkCmdtyCstPdOrdPrc;
            }
            set
            {
                this.Set(() => this.BulkCmdtyCstPdOrdPrc, ref bulkCmdtyCstPdOrdPrc, value);
            }
        }

        /// <summary>
        /// 商品基础资产市场均价
        /// </summary>
        private string mDlAvPrc;
        /// <summary>
        /// Unlike the decimal price above, this average price is kept as text, so no numeric check
        /// or rounding happens on assignment.
        /// </summary>
        public string MDlAvPrc
        {
            get
            {
                return this.mDlAvPrc;
            }
            set
            {
                this.Set(() => this.MDlAvPrc, ref mDlAvPrc, value);
            }
        }

        /// <summary>
        /// 市场交易数量
        /// </summary>
        private decimal bulkCmdtyMDlTxnNum;
        /// <summary>
        /// Decimal quantity with default 0; assigning 0 to a new model raises no change, since it
        /// equals the default.
        /// </summary>
        public decimal BulkCmdtyMDlTxnNum
        {
            get
            {
                return this.bulkCmdtyMDlTxnNum;
            }
            set
            {
                this.Set(() => this.BulkCmdtyMDlTxnNum, ref bulkCmdtyMDlTxnNum, value);
            }
        }

        /// <summary>
        /// 可反向平仓交易数量
        /// </summary>
        private decimal canRvsClPstTxnNum;
        /// <summary>
        /// Also decimal; nothing here ties it to BulkCmdtyMDlTxnNum, so no rule such as not
        /// exceeding that quantity is enforced.
        /// </summary>
        public decimal CanRvsClPstTxnNum
        {
            get
            {
                return this.canRvsClPstTxnNum;
            }
            set
            {
                this.Set(() => this.CanRvsClPstTxnNum, ref canRvsClPstTxnNum, value);
            }
        }

        /// <summary>
        /// 交易进度(显示用)
        /// </summary>
        private string transactionProgressDisplay;
        /// <summary>
        /// Text-only progress value; the model holds no logic deriving it from the quantities
        /// above.
        /// </summary>
        public string TransactionProgressDisplay
        {
            get
            {
                return this.transactionProgressDisplay;
            }
            set
            {
                this.Set(() => this.TransactionProgressDisplay, ref transactionProgressDisplay, value);
            }
        }

        /// <summary>
        /// 累计保证金费用
        /// </summary>
        private string cstAcmMrgnFndsCst;
        /// <summary>
        /// Kept as a string, so any numeric formatting is whatever text was assigned.
        /// </summary>
        public string CstAcmMrgnFndsCst
        {
            get
            {
                return this.cstAcmMrgnFndsCst;
            }
            set
            {
                this.Set(() => this.CstAcmMrgnFndsCst, ref cstAcmMrgnFndsCst, value);
            }
        }

        /// <summary>
        /// 建仓损益金额
        /// </summary>
        private string clsposPftLossAmt;
        /// <summary>
        /// Profit and loss amount stored as text, so signs and separators stay exactly as supplied.
        /// </summary>
        public string ClsposPftLossAmt
        {
            get
            {
                return this.clsposPftLossAmt;
            }
            set
            {
                this.Set(() => this.ClsposPftLossAmt, ref clsposPftLossAmt, value);
            }
        }
        /// <summary>
        /// 交易开始日期
        /// </summary>
        private string txnSrtDt;
        /// <summary>
        /// Dates such as this one are plain strings with no format check; an empty string and null
        /// are different values to Set, so each assignment between them raises PropertyChanged.
        /// </summary>
        public string TxnSrtDt
        {
            get
            {
                return this.txnSrtDt;
            }
            set
            {
                this.Set(() => this.TxnSrtDt, ref txnSrtDt, value);
            }
        }

        /// <summary>
        /// 行情日期
        /// </summary>
        private string prcDt;
        public string PrcDt
        {
            get
            {
                return this.prcDt;
            }
            set
            {
                this.Set(() => this.PrcDt, ref prcDt, value);
            }
        }

        /// <summary>
        /// 资产的除权日
        /// </summary>
        private string aRExDat;
        /// <summary>
        /// Separate from ExDat below; the two date strings are not kept in step.
        /// </summary>
        public string ARExDat
        {
            get
            {
                return this.aRExDat;
            }
            set
            {
                this.Set(() => this.ARExDat, ref aRExDat, value);
            }
        }

        /// <summary>
        /// 除权日
        /// </summary>
        private string exDat;
        public string ExDat
        {
            get
            {
                return this.exDat;
            }
            set
            {
                this.Set(() => this.ExDat, ref exDat, value);
            }
        }

        /// <summary>
        /// 交易员姓名
        /// </summary>
        private string trdrNm;
        public string TrdrNm
        {
            get
            {
                return this.trdrNm;
            }
            set
            {
                this.Set(() => this.TrdrNm, ref trdrNm, value);
            }
        }

        /// <summary>
        /// 委托时间
        /// </summary>
        private string entrstTm;
        /// <summary>
        /// This time and EntrstDt below are separate strings; nothing combines them into one
        /// timestamp.
        /// </summary>
        public string EntrstTm
        {
            get
            {
                return this.entrstTm;
            }
            set
            {
                this.Set(() => this.EntrstTm, ref entrstTm, value);
            }
        }

        /// <summary>
        /// 委托执行日 
        /// </summary>
        private string entrstDt;
        public string EntrstDt
        {
            get
            {
                return this.entrstDt;
            }
            set
            {
                this.Set(() => this.EntrstDt, ref entrstDt, value);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string rmrk;
        /// <summary>
        /// Free-text remark, assigned as is, with no length limit applied here.
        /// </summary>
        public string Rmrk
        {
            get
            {
                return this.rmrk;
            }
            set
            {
                this.Set(() => this.Rmrk, ref rmrk, value);
            }
        }

        /// <summary>
        /// 落地_场外指示Code
        /// </summary>
        private string flrOTCIndCd;
        /// <summary>
        /// Holds the raw code only; this model has no display partner for it.
        /// </summary>
        public string FlrOTCIndCd
        {
            get
            {
                return this.flrOTCIndCd;
            }
            set
            {
                this.Set(() => this.FlrOTCIndCd, ref flrOTCIndCd, value);
            }
        }

        /// <summary>
        /// 资产账户最新变动日期
        /// </summary>
        private string aRModDt;
        public string ARModDt
        {
            get
            {
                return this.aRModDt;
            }
            set
            {
                this.Set(() => this.ARModDt, ref aRModDt, value);
            }
        }

        /// <summary>
        /// 委托有效日期
        /// </summary>
        private string pdOrdVldDtTm;
        /// <summary>
        /// Though it holds a validity date and time, this is a string, so no date comparison is
        /// possible without parsing it first.
        /// </summary>
        public string PdOrdVldDtTm
        {
            get
            {
                return this.pdOrdVldDtTm;
            }
            set
            {
                this.Set(() => this.PdOrdVldDtTm, ref pdOrdVldDtTm, value);
            }
        }

        /// <summary>
        /// 委托价类型Code
        /// </summary>
        private string pdOrdTpCd;
        /// <summary>
        /// Raw code with no display property beside it in this model.
        /// </summary>
        public string PdOrdTpCd
        {
            get
            {
                return this.pdOrdTpCd;
            }
            set
            {
                this.Set(() => this.PdOrdTpCd, ref pdOrdTpCd, value);
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        private string ccyCd;
        /// <summary>
        /// Currency code kept raw; unlike TransactionDetailModel, there is no display text paired
        /// with it here.
        /// </summary>
        public string CcyCd
        {
            get
            {
                return this.ccyCd;
            }
            set
            {
                this.Set(() => this.CcyCd, ref ccyCd, value);
            }
        }

        /// <summary>
        /// 点差值
        /// </summary>
        private string pntDifVal;
        /// <summary>
        /// Stored as a string here, while TransactionDetailModel keeps its PntDifVal as decimal, so
        /// values copied between the two need conversion.
        /// </summary>
        public string PntDifVal
        {
            get
            {
                return this.pntDifVal;
            }
            set
            {
                this.Set(() => this.PntDifVal, ref pntDifVal, value);
            }
        }

        /// <summary>
        /// 价格单位
        /// </summary>
        private string prcUnCd;
        /// <summary>
        /// Last property: raw price unit code, with no display partner in this model.
        /// </summary>
        public string PrcUnCd
        {
            get
            {
                return this.prcUnCd;
            }
            set
            {
                this.Set(() => this.PrcUnCd, ref prcUnCd, value);
            }
        }
        #endregion
    }
}
