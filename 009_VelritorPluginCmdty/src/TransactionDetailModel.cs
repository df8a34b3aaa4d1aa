/*
 * Represents one node of a transaction detail tree for a WPF view: the record's fields as bindable
 * properties, plus the state a tree row needs. The constructor always creates an empty Children
 * collection, and AddChild appends a node and points its Parent back here, so parent and child
 * links stay in step only when nodes are attached through AddChild. MarginLeft, ThreeState,
 * IsSelected, IsEnable, IsExpand and IsExpandVisible hold per-node display state beside the data.
 * Most setters use ObservableObject.Set and notify only on a real change; the exceptions are three
 * plain auto-properties (TxnPpsCode, FnMkTnDrcCd and Parent), IsSelected, which notifies on every
 * assignment, and Children, whose setter never notifies.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Allemex.Communication.VO.P8.A0551C426;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    public class TransactionDetailModel : ObservableObject
    {
        #region 属性

        /// <summary>
        /// 批量商品交易指令标识符
        /// </summary>
        private string bulkCmdtyTxnInsnID;
        /// <summary>
        /// Raw instruction identifier; BulkCmdtyTxnInsnIDDisplay holds the text shown, and neither
        /// setter updates the other.
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get
            {
                return this.bulkCmdtyTxnInsnID;
            }
            set
            {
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
        /// 批量商品交易资产编号
        /// </summary>
        private string bulkCmdtyTnArID;
        /// <summary>
        /// Asset number with its own display partner below; as with the instruction ID, both halves
        /// must be assigned separately.
        /// </summary>
        public string BulkCmdtyTnArID
        {
            get
            {
                return this.bulkCmdtyTnArID;
            }
            set
            {
                this.Set(() => this.BulkCmdtyTnArID, ref bulkCmdtyTnArID, value);
            }
        }

        /// <summary>
        /// 批量商品交易资产编号(显示用)
        /// </summary>
        private string bulkCmdtyTnArIDDisplay;
        public string BulkCmdtyTnArIDDisplay
        {
            get
            {
                return this.bulkCmdtyTnArIDDisplay;
            }
            set
            {
                this.Set(() => this.BulkCmdtyTnArIDDisplay, ref bulkCmdtyTnArIDDisplay, value);
            }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        private string lCSCdDisplay;
        /// <summary>
        /// Status text, paired with the code in LCSCd; a status change needs both written.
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
        /// Strings start null, so an unfilled node binds as empty text.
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
        /// 交易时段Code
        /// </summary>
        public string TxnPpsCode { get; set; }

        /// <summary>
        /// 交易时段
        /// </summary>
        private string txnPpsCd;
        /// <summary>
        /// The code for this value sits in TxnPpsCode above, an auto-property that raises no
        /// PropertyChanged, so only this text property refreshes bindings when changed.
        /// </summary>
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
        /// 资金买卖方向Code
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 资金买卖方向
        /// </summary>
        private string fnMkTnDrcCdVal;
        /// <summary>
        /// Text for the direction whose raw code is the FnMkTnDrcCd auto-property above; changing
        /// that code notifies nothing, while assigning here does.
        /// </summary>
        public string FnMkTnDrcCdVal
        {
            get
            {
                return this.fnMkTnDrcCdVal;
            }
            set
            {
                this.Set(() => this.FnMkTnDrcCdVal, ref fnMkTnDrcCdVal, value);
            }
        }

        /// <summary>
        /// 商品基础资产评估定盘价
        /// </summary>
        private decimal bulkCmdtyCstPdOrdPrc;
        /// <summary>
        /// Decimal prices default to 0, so an unfilled node shows 0 instead of blank text.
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
        private decimal bulkCmdtyCstMDlPrc;
        /// <summary>
        /// Set compares decimals by value: assigning 5.0m over a stored 5.00m raises no
        /// PropertyChanged and keeps 5.00m, so its shown scale stays at two places.
        /// </summary>
        public decimal BulkCmdtyCstMDlPrc
        {
            get
            {
                return this.bulkCmdtyCstMDlPrc;
            }
            set
            {
                this.Set(() => this.BulkCmdtyCstMDlPrc, ref bulkCmdtyCstMDlPrc, value);
            }
        }

        /// <summary>
        /// 交易价
        /// </summary>
        private string txnPrc;
        /// <summary>
        /// The trade price is text, unlike the decimal prices above, so nothing here checks that it
        /// is numeric.
        /// </summary>
        public string TxnPrc
        {
            get
            {
                return this.txnPrc;
            }
            set
            {
                this.Set(() => this.TxnPrc, ref txnPrc, value);
            }
        }

        /// <summary>
        /// 市场交易数量
        /// </summary>
        private decimal bulkCmdtyMDlTxnNum;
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
        private string canRvsClPstTxnNum;
        /// <summary>
        /// A string in this model, whereas EntrustmentQueryModel keeps the same-named property as
        /// decimal, so copying between them needs conversion.
        /// </summary>
        public string CanRvsClPstTxnNum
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
        /// 点差值
        /// </summary>
        private decimal pntDifVal;
        /// <summary>
        /// Decimal here but a string in EntrustmentQueryModel, so values passed between the two
        /// must be converted.
        /// </summary>
        public decimal PntDifVal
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
        /// 累计保证金费用
        /// </summary>
        private decimal cstAcmMrgnFndsCst;
        /// <summary>
        /// Also decimal here, while EntrustmentQueryModel holds CstAcmMrgnFndsCst as a string.
        /// </summary>
        public decimal CstAcmMrgnFndsCst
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
        /// 交易时间
        /// </summary>
        private string txnTm;
        /// <summary>
        /// Trade time as text; nothing here combines it with any date property.
        /// </summary>
        public string TxnTm
        {
            get
            {
                return this.txnTm;
            }
            set
            {
                this.Set(() => this.TxnTm, ref txnTm, value);
            }
        }

        /// <summary>
        /// 建仓损益金额
        /// </summary>
        private string clsposPftLossAmt;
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
        /// 资金买卖金额
        /// </summary>
        private decimal fnMkTnAmt;
        /// <summary>
        /// Decimal amount; the model does not derive it from price times quantity, it only stores
        /// what is assigned.
        /// </summary>
        public decimal FnMkTnAmt
        {
            get
            {
                return this.fnMkTnAmt;
            }
            set
            {
                this.Set(() => this.FnMkTnAmt, ref fnMkTnAmt, value);
            }
        }

        /// <summary>
        /// 建仓损益金额
        /// </summary>
        private string clsposPftAndLossAmt;
        /// <summary>
        /// Separate from ClsposPftLossAmt above; the two strings are stored independently, and
        /// setting one leaves the other as it was.
        /// </summary>
        public string ClsposPftAndLossAmt
        {
            get
            {
                return this.clsposPftAndLossAmt;
            }
            set
            {
                this.Set(() => this.ClsposPftAndLossAmt, ref clsposPftAndLossAmt, value);
            }
        }

        /// <summary>
        /// 交易开始日期
        /// </summary>
        private string txnSrtDt;
        /// <summary>
        /// Date strings carry no format check; null and an empty string count as different, so
        /// switching between them raises PropertyChanged.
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
        /// 资产业务失效日
        /// </summary>
        private string sDDt;
        /// <summary>
        /// Another independent date string; no ordering against ExDat or TxnSrtDt is checked.
        /// </summary>
        public string SDDt
        {
            get
            {
                return this.sDDt;
            }
            set
            {
                this.Set(() => this.SDDt, ref sDDt, value);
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
        /// 备注
        /// </summary>
        private string rmrk;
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
        /// Raw code; FlrOTCIndCdDisplay below holds its text and is set separately.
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
        /// 落地_场外指示
        /// </summary>
        private string flrOTCIndCdDisplay;
        public string FlrOTCIndCdDisplay
        {
            get
            {
                return this.flrOTCIndCdDisplay;
            }
            set
            {
                this.Set(() => this.FlrOTCIndCdDisplay, ref flrOTCIndCdDisplay, value);
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        private string ccyCd;
        /// <summary>
        /// Currency code with CcyCdDisplay as its text partner; each notifies only for itself.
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
        /// 币种 (显示用)
        /// </summary>
        private string ccyCdDisplay;
        public string CcyCdDisplay
        {
            get
            {
                return this.ccyCdDisplay;
            }
            set
            {
                this.Set(() => this.CcyCdDisplay, ref ccyCdDisplay, value);
            }
        }

        /// <summary>
        /// 可成交数量
        /// </summary>
        private string hands;
        /// <summary>
        /// Stored as text, so no numeric limit against the quantities above is applied.
        /// </summary>
        public string Hands
        {
            get
            {
                return this.hands;
            }
            set
            {
                this.Set(() => this.Hands, ref hands, value);
            }
        }
        /// <summary>
        /// 节点左边距
        /// </summary>
        double marginLeft;
        /// <summary>
        /// Held per node, so nodes can be offset independently; defaults to 0.
        /// </summary>
        public double MarginLeft
        {
            get
            {
                return this.marginLeft;
            }
            set
            {
                this.Set(() => this.MarginLeft, ref marginLeft, value);
            }
        }
        /// <summary>
        /// 复选框
        /// </summary>
        bool threeState;
        /// <summary>
        /// Only stored and announced here; no code in this class reads it to constrain IsSelected.
        /// </summary>
        public bool ThreeState
        {
            get { return this.threeState; }
            set { this.Set(() => this.ThreeState, ref threeState, value); }
        }
        /// <summary>
        /// Nullable, so it can also hold null as a third state; starts as false, not null.
        /// </summary>
        bool? isSelected = false;
        public bool? IsSelected
        {
            get { return isSelected; }
            set
            {
                // Assigns and notifies on every set, even when the value is unchanged, unlike the
                // Set-based properties; a binding writing back the same value still raises
                // PropertyChanged.
                isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Starts true, so a new node is enabled until told otherwise.
        /// </summary>
        bool isEnable = true;
        public bool IsEnable
        {
            get { return this.isEnable; }
            set { this.Set(() => this.IsEnable, ref isEnable, value); }
        }
        /// <summary>
        /// 是否已展开
        /// </summary>
        bool isExpand;
        /// <summary>
        /// Starts false; only the flag is held here, and expanding does not load or alter Children.
        /// </summary>
        public bool IsExpand
        {
            get { return this.isExpand; }
            set { this.Set(() => this.IsExpand, ref isExpand, value); }
        }
        /// <summary>
        /// Created in the constructor, so Children is never null unless replaced.
        /// </summary>
        ObservableCollection<TransactionDetailModel> children;
        public ObservableCollection<TransactionDetailModel> Children
        {
            get { return this.children; }
            // Assigning a new collection raises no PropertyChanged; changes inside the collection
            // are still announced by ObservableCollection's own CollectionChanged.
            set { this.children = value; }
        }
        public TransactionDetailModel(bool isChildrenLoaded = false)
        {
            // Every node gets its own empty collection, so AddChild can append without a null
            // check.
            this.Children = new ObservableCollection<TransactionDetailModel>();
        }
        /// <summary>
        /// Set by AddChild; null on a root node or on one added by calling Children.Add directly,
        /// and not announced through PropertyChanged.
        /// </summary>
        public TransactionDetailModel Parent { set; get; }

        /// <summary>
        /// 是否显示扩展按钮
        /// </summary>
        private Visibility isExpandVisible;
        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value, until assigned otherwise.
        /// </summary>
        public Visibility IsExpandVisible
        {
            get
            {
                return this.isExpandVisible;
            }
            set
            {
                this.Set(() => this.IsExpandVisible, ref isExpandVisible, value);
            }
        }

        /// <summary>
        /// 买卖方向指示
        /// </summary>
        private string bIOInd;
        /// <summary>
        /// Held as text; no link to FnMkTnDrcCd or its display value is kept.
        /// </summary>
        public string BIOInd
        {
            get
            {
                return this.bIOInd;
            }
            set
            {
                this.Set(() => this.BIOInd, ref bIOInd, value);
            }
        }

        /// <summary>
        /// 委托价类型Code
        /// </summary>
        private string pdOrdTpCd;
        /// <summary>
        /// Raw price type code, with no display partner here.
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
        /// 价格单位Code
        /// </summary>
        private string prcUnCd;
        /// <summary>
        /// Code half of the price unit pair; PrcUnCdDisplay below holds its text.
        /// </summary>
        public string PrcUnCd
        {
            get
            {
                return prcUnCd;
            }
            set
            {
                this.Set(() => this.PrcUnCd, ref prcUnCd, value);
            }
        }

        /// <summary>
        /// 价格单位Display
        /// </summary>
        private string prcUnCdDisplay;
        /// <summary>
        /// Display text for PrcUnCd above; setting the code leaves this unchanged.
        /// </summary>
        public string PrcUnCdDisplay
        {
            get
            {
                return prcUnCdDisplay;
            }
            set
            {
                this.Set(() => this.PrcUnCdDisplay, ref prcUnCdDisplay, value);
            }
        }

        /// <summary>
        /// 金额单位Code
        /// </summary>
        private string amountUnCd;
        /// <summary>
        /// Raw unit code for amounts, with no display partner in this model.
        /// </summary>
        public string AmountUnCd
        {
            get
            {
                return amountUnCd;
            }
            set
            {
                this.Set(() => this.AmountUnCd, ref amountUnCd, value);
            }
        }

        /// <summary>
        /// 商品基础资产结算价
        /// </summary>
        private string bulkCmdtySetlPrc;
        /// <summary>
        /// Settlement price kept as text, unlike the decimal prices above.
        /// </summary>
        public string BulkCmdtySetlPrc
        {
            get
            {
                return bulkCmdtySetlPrc;
            }
            set
            {
                this.Set(() => this.BulkCmdtySetlPrc, ref bulkCmdtySetlPrc, value);
            }
        }

        /// <summary>
        /// 插入字表
        /// </summary>
        /// <param name="Node"></param>
        public void AddChild(TransactionDetailModel Node)
        {
            // Appends before linking Parent, so a CollectionChanged handler sees the new node with
            // its Parent not yet set to this. A null Node is added and then fails with
            // NullReferenceException on the next line.
            this.Children.Add(Node);
            // Only the link back is made here; a node already under another parent stays in that
            // parent's Children while Parent now points here, and adding the same node twice lists
            // it twice.
            Node.Parent = this;
        }
        #endregion
    }
}
