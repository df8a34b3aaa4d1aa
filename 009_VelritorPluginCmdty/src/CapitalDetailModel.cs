/*
 * Holds the figures of a delivery-funds view as bindable string properties on an MvvmLight
 * ObservableObject, so a data-bound page refreshes whenever a value is assigned. Every property
 * follows one pattern: a private backing field, a getter that returns it, and a setter that goes
 * through Set, which writes the field and raises PropertyChanged only when the new value differs.
 * No property reads or changes another, so callers may assign them in any order. Values are kept
 * as text exactly as given and are never parsed, formatted or checked. Title is the only field
 * with a starting value; all others start as null.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Amounts, ratios, dates and currency codes are all typed as string, so any arithmetic or
    /// number formatting must happen before assignment or in the view; a plain text comparison of
    /// two of these values puts "100" before "20".
    /// </summary>
    public class CapitalDetailModel: ObservableObject
    {
        /// <summary>
        /// 标题
        /// </summary>
        private string title="交割资金";

        /// <summary>
        /// 站岗资金
        /// </summary>
        private string wrntAmt;

        /// <summary>
        /// 可用额度
        /// </summary>
        private string avlLmt;

        /// <summary>
        /// 客户权益
        /// </summary>
        private string rghtNum;

        /// <summary>
        /// 可用资金
        /// </summary>
        private string avlFnds;

        /// <summary>
        /// 平仓盈亏
        /// </summary>
        private string clsposPftLossAmt;

        /// <summary>
        /// 浮动盈亏
        /// </summary>
        private string intdayPftLoss;

        /// <summary>
        /// 风险度
        /// </summary>
        private string rskWgtVal;

        /// <summary>
        /// 当前结算准备金
        /// </summary>
        private string thsSetWrntAmt;

        /// <summary>
        /// 占用额度
        /// </summary>
        private string ocpLmt;

        /// <summary>
        /// 冻结权益
        /// </summary>
        private string frzRghtAmt;

        /// <summary>
        /// 预测占用额度
        /// </summary>
        private string frcstOcpLmt;

        /// <summary>
        /// 其他出入金
        /// </summary>
        private string othRghtAndIntChgAmt;

        /// <summary>
        /// 币种
        /// </summary>
        private string ccyCd;

        /// <summary>
        /// 日期
        /// </summary>
        private string txnDt;

        /// <summary>
        /// 权益变动发生额
        /// </summary>
        private string rghtCptlTxnAmt;

        /// <summary>
        /// 资金权益
        /// </summary>
        private string fndsRghtTamt;

        /// <summary>
        /// 浮动盈亏发生额
        /// </summary>
        private string fltPLAmt;

        /// <summary>
        /// 占用后可用金额
        /// </summary>
        private string ocpAccAvlAmt;

        /// <summary>
        /// 冻结权益发生额
        /// </summary>
        private string ndOcpAmt;

        /// <summary>
        /// 实际结算额
        /// </summary>
        private string actSetAmt;

        /// <summary>
        /// 账户间转入额	
        /// </summary>
        private string idAcTfrInAmt;

        /// <summary>
        /// 账户间转出额	
        /// </summary>
        private string idAcTfOAmt;

        /// <summary>
        /// 平仓盈亏发生额
        /// </summary>
        private string clsposPftAndLossAmt;

        /// <summary>
        /// 追加预留金
        /// </summary>
        private string ndAdlMrgnAmt;

        /// <summary>
        /// 实际缴款值	
        /// </summary>
        private string actDlAm;

        /// <summary>
        /// 客户权益
        /// </summary>
        private string clientCapEquity;

        /// <summary>
        /// 待付款
        /// </summary>
        private string plnTxnAmt;

        /// <summary>
        /// 担保总额
        /// </summary>
        private string totalGuarantee;

        /// <summary>
        /// 保证金余额
        /// </summary>
        private string mrgnBal;

        /// <summary>
        /// 可使用总担保金
        /// </summary>
        private string canDwMAmt;

        /// <summary>
        /// 当日交易额度
        /// </summary>
        private string drtTxnLmt;

        /// <summary>
        /// 已释放保证金
        /// </summary>
        private string rlseScssAmt;

        /// <summary>
        /// 当日限仓比例
        /// </summary>
        private string drtnQlfdFcPDExmptPctg;

        /// <summary>
        /// 追加预留保证金
        /// </summary>
        private string flrPosOcpMrgn;

        /// <summary>
        /// 占用保证金额度
        /// </summary>
        private string fnmktOcpLmt;

        /// <summary>
        /// 保证金占用
        /// </summary>
        private string ocpMrgnAmt;

        /// <summary>
        /// 冻结金额
        /// </summary>
        private string frzLmt;

        /// <summary>
        /// 权证发生额	
        /// </summary>
        private string ocpAmt;


        /// <summary>
        /// 权证轧抵金额	
        /// </summary>
        private string ctOfSetAmt;

        /// <summary>
        /// 交割货款支出额	
        /// </summary>
        private string expCptlPyAmt;

        /// <summary>
        /// 交易当日值
        /// </summary>
        private string tplus0;

        /// <summary>
        /// 交易日次日值
        /// </summary>
        private string tplus1;

        /// <summary>
        ///  交易日次日值
        /// </summary>
        private string tplus2;

        /// <summary>
        /// 交易日前一日值
        /// </summary>
        private string tminus1;

        /// <summary>
        /// 交易日前两日值
        /// </summary>
        private string tminus2;

        /// <summary>
        /// 交易日前三日值
        /// </summary>
        private string tminus3;

        /// <summary>
        ///  交易日前四日值
        /// </summary>
        private string tminus4;

        /// <summary>
        /// 交易日次日值
        /// </summary>
        private string tplus3;

        /// <summary>
        /// 交易日前一日值
        /// </summary>
        private string tminus1Des;

        /// <summary>
        /// 交易当日值
        /// </summary>
        private string tplus0Des;

        /// <summary>
        /// 交易日次日值
        /// </summary>
        private string tplus1Des;

        /// <summary>
        ///  交易日次日值
        /// </summary>
        private string tplus2Des;

        /// <summary>
        /// 交易日次日值
        /// </summary>
        private string tplus3Des;

        /// <summary>
        /// 站岗资金
        /// </summary>
        public string WrntAmt
        {
            get
            {
                // Returns the stored text unchanged, which is null until the first assignment.
                return wrntAmt;
            }
            set
            {
                // Set compares the old and new strings with the default equality comparer;
                // assigning the same text again writes nothing and raises no PropertyChanged, so
                // bindings are not refreshed for a repeated value.
                Set(() => WrntAmt, ref wrntAmt, value);
            }
        }

        /// <summary>
        /// 可用额度
        /// </summary>
        public string AvlLmt
        {
            get
            {
                return avlLmt;
            }
            set
            {
                // The property named in the lambda is the name Set reports in PropertyChanged; it
                // must be the property that owns the ref field, otherwise the view would refresh a
                // different binding and leave this one stale.
                Set(() => AvlLmt, ref avlLmt, value);
            }
        }

        /// <summary>
        /// 客户权益
        /// </summary>
        public string RghtNum
        {
            get
            {
                return rghtNum;
            }
            set
            {
                // RghtNum and ClientCapEquity carry the same summary text but are separate fields;
                // setting one leaves the other untouched, so code filling the model has to assign
                // each one it wants shown.
                Set(() => RghtNum, ref rghtNum, value);
            }
        }

        /// <summary>
        /// 可用资金
        /// </summary>
        public string AvlFnds
        {
            get
            {
                return avlFnds;
            }
            set
            {
                // Going from a non-null value to null counts as a change and notifies, which lets
                // a bound field be blanked out; null to null does nothing.
                Set(() => AvlFnds, ref avlFnds, value);
            }
        }
        /// <summary>
        /// 平仓盈亏
        /// </summary>
        public string ClsposPftLossAmt
        {
            get
            {
                return clsposPftLossAmt;
            }
            set
            {
                // Distinct from ClsposPftAndLossAmt further down; the two names differ by one
                // word, so check which one a binding or assignment uses before renaming either.
                Set(() => ClsposPftLossAmt, ref clsposPftLossAmt, value);
            }
        }

        /// <summary>
        /// 浮动盈亏
        /// </summary>
        public string IntdayPftLoss
        {
            get
            {
                return intdayPftLoss;
            }
            set
            {
                // Set also returns a bool telling whether the value changed; this setter discards
                // it, so an assignment gives the caller no sign of whether a notification went
                // out.
                Set(() => IntdayPftLoss, ref intdayPftLoss, value);
            }
        }

        /// <summary>
        /// 风险度
        /// </summary>
        public string RskWgtVal
        {
            get
            {
                return rskWgtVal;
            }
            set
            {
                // Kept as text like the amounts, so whatever ratio or percent form the source
                // sends is what the view shows; no scaling happens here.
                Set(() => RskWgtVal, ref rskWgtVal, value);
            }
        }

        /// <summary>
        /// 当前结算准备金
        /// </summary>
        public string ThsSetWrntAmt
        {
            get
            {
                return thsSetWrntAmt;
            }
            set
            {
                // The expression form of Set builds and reads a lambda on every assignment; the
                // property reference is checked at build time, so a rename cannot leave a stale
                // name string behind.
                Set(() => ThsSetWrntAmt, ref thsSetWrntAmt, value);
            }
        }

        /// <summary>
        /// 占用额度
        /// </summary>
        public string OcpLmt
        {
            get
            {
                return ocpLmt;
            }
            set
            {
                // Like every setter here, this raises its notification synchronously on the thread
                // that assigns the value, before the setter returns.
                Set(() => OcpLmt, ref ocpLmt, value);
            }
        }

        /// <summary>
        /// 冻结权益
        /// </summary>
        public string FrzRghtAmt
        {
            get
            {
                return frzRghtAmt;
            }
            set
            {
                // FrzRghtAmt, FrzLmt and NdOcpAmt are three separate fields with related
                // summaries; none is derived from another, so each must be filled on its own.
                Set(() => FrzRghtAmt, ref frzRghtAmt, value);
            }
        }

        /// <summary>
        /// 预测占用额度
        /// </summary>
        public string FrcstOcpLmt
        {
            get
            {
                return frcstOcpLmt;
            }
            set
            {
                Set(() => FrcstOcpLmt, ref frcstOcpLmt, value);
            }
        }

        /// <summary>
        /// 其他出入金
        /// </summary>
        public string OthRghtAndIntChgAmt
        {
            get
            {
                return othRghtAndIntChgAmt;
            }
            set
            {
                // A bound control only sees a new value through this notification; writing the
                // backing field directly would bypass Set and leave the view showing the old text.
                Set(() => OthRghtAndIntChgAmt, ref othRghtAndIntChgAmt, value);
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public string CcyCd
        {
            get
            {
                return ccyCd;
            }
            set
            {
                // The currency code sits beside the amounts but nothing ties them together;
                // changing CcyCd leaves every amount untouched.
                Set(() => CcyCd, ref ccyCd, value);
            }
        }

        /// <summary>
        /// 日期
        /// </summary>
        public string TxnDt
        {
            get
            {
                return txnDt;
            }
            set
            {
                // The date is plain text too, so the format the source supplies is exactly what a
                // bound control shows or compares.
                Set(() => TxnDt, ref txnDt, value);
            }
        }

        /// <summary>
        /// 权益变动发生额
        /// </summary>
        public string RghtCptlTxnAmt
        {
            get
            {
                return rghtCptlTxnAmt;
            }
            set
            {
                Set(() => RghtCptlTxnAmt, ref rghtCptlTxnAmt, value);
            }
        }

        /// <summary>
        /// 资金权益
        /// </summary>
        public string FndsRghtTamt
        {
            get
            {
                return fndsRghtTamt;
            }
            set
            {
                // Assigning an empty string after null counts as a change, because Set treats null
                // and empty text as different values.
                Set(() => FndsRghtTamt, ref fndsRghtTamt, value);
            }
        }
        /// <summary>
        /// 浮动盈亏发生额
        /// </summary>
        public string FltPLAmt
        {
            get
            {
                return fltPLAmt;
            }
            set
            {
                Set(() => FltPLAmt, ref fltPLAmt, value);
            }
        }

        /// <summary>
        /// 占用后可用金额
        /// </summary>
        public string OcpAccAvlAmt
        {
            get
            {
                return ocpAccAvlAmt;
            }
            set
            {
                // As with every other setter, the value is stored as given, with no trimming, so
                // surrounding spaces from the source reach the view.
                Set(() => OcpAccAvlAmt, ref ocpAccAvlAmt, value);
            }
        }
        /// <summary>
        /// 冻结权益发生额
        /// </summary>
        public string NdOcpAmt
        {
            get
            {
                return ndOcpAmt;
            }
            set
            {
                Set(() => NdOcpAmt, ref ndOcpAmt, value);
            }
        }


        /// <summary>
        /// 实际结算额
        /// </summary>
        public string ActSetAmt
        {
            get
            {
                return actSetAmt;
            }
            set
            {
                // Each property raises only its own name; no setter here notifies for a second
                // property, so a view showing a combined figure must recompute it itself.
                Set(() => ActSetAmt, ref actSetAmt, value);
            }
        }


        /// <summary>
        /// 账户间转入额	
        /// </summary>
        public string IdAcTfrInAmt
        {
            get
            {
                return idAcTfrInAmt;
            }
            set
            {
                Set(() => IdAcTfrInAmt, ref idAcTfrInAmt, value);
            }
        }


        /// <summary>
        /// 账户间转出额	
        /// </summary>
        public string IdAcTfOAmt
        {
            get
            {
                return idAcTfOAmt;
            }
            set
            {
                // IdAcTfrInAmt and IdAcTfOAmt are stored separately with no net value computed
                // between them.
                Set(() => IdAcTfOAmt, ref idAcTfOAmt, value);
            }
        }


        /// <summary>
        /// 平仓盈亏发生额
        /// </summary>
        public string ClsposPftAndLossAmt
        {
            get
            {
                return clsposPftAndLossAmt;
            }
            set
            {
                // Separate field from ClsposPftLossAmt above; assigning one never updates the
                // other.
                Set(() => ClsposPftAndLossAmt, ref clsposPftAndLossAmt, value);
            }
        }

        /// <summary>
        /// 追加预留金
        /// </summary>
        public string NdAdlMrgnAmt
        {
            get
            {
                return ndAdlMrgnAmt;
            }
            set
            {
                // NdAdlMrgnAmt and FlrPosOcpMrgn have near-identical summaries but separate
                // backing fields, so each binding shows only the value assigned to its own
                // property.
                Set(() => NdAdlMrgnAmt, ref ndAdlMrgnAmt, value);
            }
        }

        /// <summary>
        /// 实际缴款值	
        /// </summary>
        public string ActDlAm
        {
            get
            {
                return actDlAm;
            }
            set
            {
                Set(() => ActDlAm, ref actDlAm, value);
            }
        }

        /// <summary>
        /// 客户权益
        /// </summary>
        public string ClientCapEquity
        {
            get
            {
                return clientCapEquity;
            }
            set
            {
                // Shares its summary with RghtNum yet keeps its own field, so the two can hold
                // different text at the same time.
                Set(() => ClientCapEquity, ref clientCapEquity, value);
            }
        }

        /// <summary>
        /// 待付款
        /// </summary>
        public string PlnTxnAmt
        {
            get
            {
                return plnTxnAmt;
            }
            set
            {
                Set(() => PlnTxnAmt, ref plnTxnAmt, value);
            }
        }

        /// <summary>
        /// 担保总额
        /// </summary>
        public string TotalGuarantee
        {
            get
            {
                return totalGuarantee;
            }
            set
            {
                // The getter and setter touch only this one field, so reading TotalGuarantee never
                // triggers any work beyond returning the stored string.
                Set(() => TotalGuarantee, ref totalGuarantee, value);
            }
        }

        /// <summary>
        /// 保证金余额
        /// </summary>
        public string MrgnBal
        {
            get
            {
                return mrgnBal;
            }
            set
            {
                Set(() => MrgnBal, ref mrgnBal, value);
            }
        }

        /// <summary>
        /// 可使用总担保金
        /// </summary>
        public string CanDwMAmt
        {
            get
            {
                return canDwMAmt;
            }
            set
            {
                Set(() => CanDwMAmt, ref canDwMAmt, value);
            }
        }

        /// <summary>
        /// 当日交易额度
        /// </summary>
        public string DrtTxnLmt
        {
            get
            {
                return drtTxnLmt;
            }
            set
            {
                Set(() => DrtTxnLmt, ref drtTxnLmt, value);
            }
        }

        /// <summary>
        /// 已释放保证金
        /// </summary>
        public string RlseScssAmt
        {
            get
            {
                return rlseScssAmt;
            }
            set
            {
                Set(() => RlseScssAmt, ref rlseScssAmt, value);
            }
        }

        /// <summary>
        /// 当日限仓比例
        /// </summary>
        public string DrtnQlfdFcPDExmptPctg
        {
            get
            {
                return drtnQlfdFcPDExmptPctg;
            }
            set
            {
                // Held as text, so whatever percent form the source sends reaches the view as is;
                // no ratio is computed here.
                Set(() => DrtnQlfdFcPDExmptPctg, ref drtnQlfdFcPDExmptPctg, value);
            }
        }

        /// <summary>
        /// 追加预留保证金
        /// </summary>
        public string FlrPosOcpMrgn
        {
            get
            {
                return flrPosOcpMrgn;
            }
            set
            {
                Set(() => FlrPosOcpMrgn, ref flrPosOcpMrgn, value);
            }
        }

        /// <summary>
        /// 占用保证金额度
        /// </summary>
        public string FnmktOcpLmt
        {
            get
            {
                return fnmktOcpLmt;
            }
            set
            {
                Set(() => FnmktOcpLmt, ref fnmktOcpLmt, value);
            }
        }

        /// <summary>
        /// 保证金占用
        /// </summary>
        public string OcpMrgnAmt
        {
            get
            {
                return ocpMrgnAmt;
            }
            set
            {
                Set(() => OcpMrgnAmt, ref ocpMrgnAmt, value);
            }
        }

        /// <summary>
        /// 冻结金额
        /// </summary>
        public string FrzLmt
        {
            get
            {
                return frzLmt;
            }
            set
            {
                // Setting the same text twice in a row raises a single notification, for the first
                // assignment only.
                Set(() => FrzLmt, ref frzLmt, value);
            }
        }
        /// <summary>
        /// 权证发生额	
        /// </summary>
        public string OcpAmt
        {
            get
            {
                return ocpAmt;
            }
            set
            {
                Set(() => OcpAmt, ref ocpAmt, value);
            }
        }

        /// <summary>
        /// 权证轧抵金额	
        /// </summary>
        public string CtOfSetAmt
        {
            get
            {
                return ctOfSetAmt;
            }
            set
            {
                Set(() => CtOfSetAmt, ref ctOfSetAmt, value);
            }
        }

        /// <summary>
        /// 交割货款支出额	
        /// </summary>
        public string ExpCptlPyAmt
        {
            get
            {
                return expCptlPyAmt;
            }
            set
            {
                Set(() => ExpCptlPyAmt, ref expCptlPyAmt, value);
            }
        }

        /// <summary>
        /// 交易当日值
        /// </summary>
        public string Tplus0
        {
            get
            {
                return tplus0;
            }
            set
            {
                // Tminus4 through Tplus3 are eight per-day values; Tminus1, Tplus0, Tplus1, Tplus2
                // and Tplus3 each have a matching Des property for a heading, and values and
                // headings are set separately, so a caller that moves the day window must update
                // both.
                Set(() => Tplus0, ref tplus0, value);
            }
        }

        /// <summary>
        /// 交易日次日值
        /// </summary>
        public string Tplus1
        {
            get
            {
                return tplus1;
            }
            set
            {
                Set(() => Tplus1, ref tplus1, value);
            }
        }

        /// <summary>
        ///  交易日次日值
        /// </summary>
        public string Tplus2
        {
            get
            {
                return tplus2;
            }
            set
            {
                // Tplus1, Tplus2 and Tplus3 are independent fields; nothing shifts values between
                // them when a new day's data is assigned.
                Set(() => Tplus2, ref tplus2, value);
            }
        }
        /// <summary>
        /// 交易日前一日值
        /// </summary>
        public string Tminus1
        {
            get
            {
                return tminus1;
            }
            set
            {
                Set(() => Tminus1, ref tminus1, value);
            }
        }

        /// <summary>
        /// 交易日前两日值
        /// </summary>
        public string Tminus2
        {
            get
            {
                return tminus2;
            }
            set
            {
                Set(() => Tminus2, ref tminus2, value);
            }
        }

        /// <summary>
        /// 交易日前三日值
        /// </summary>
        public string Tminus3
        {
            get
            {
                return tminus3;
            }
            set
            {
                Set(() => Tminus3, ref tminus3, value);
            }
        }

        /// <summary>
        ///  交易日前四日值
        /// </summary>
        public string Tminus4
        {
            get
            {
                return tminus4;
            }
            set
            {
                // Tminus4, Tminus3 and Tminus2 have no matching Des property, so any heading for
                // those columns has to come from the view itself.
                Set(() => Tminus4, ref tminus4, value);
            }
        }

        /// <summary>
        /// 交易日次日值
        /// </summary>
        public string Tplus3
        {
            get
            {
                return tplus3;
            }
            set
            {
                Set(() => Tplus3, ref tplus3, value);
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                // Returns 交割资金 until something assigns a different title.
                return title;
            }
            set
            {
                // Because the field starts as 交割资金, a bound heading shows text before any data
                // arrives, and assigning that same text again raises no notification.
                Set(() => Title, ref title, value);
            }
        }


        /// <summary>
        /// 交易日前一日值标题
        /// </summary>
        public string Tminus1Des
        {
            get
            {
                return tminus1Des;
            }
            set
            {
                // Holds the heading for the Tminus1 value; it is stored and notified on its own,
                // so the heading and its value can briefly disagree while a caller updates them
                // one after the other.
                Set(() => Tminus1Des, ref tminus1Des, value);
            }
        }

        /// <summary>
        /// 交易当日值标题
        /// </summary>
        public string Tplus0Des
        {
            get
            {
                return tplus0Des;
            }
            set
            {
                Set(() => Tplus0Des, ref tplus0Des, value);
            }
        }

        /// <summary>
        /// 交易日次日值标题
        /// </summary>
        public string Tplus1Des
        {
            get
            {
                return tplus1Des;
            }
            set
            {
                // Headings are strings like the values, so any date formatting for a column title
                // is done by whoever assigns it.
                Set(() => Tplus1Des, ref tplus1Des, value);
            }
        }

        /// <summary>
        ///  交易日次日值
        /// </summary>
        public string Tplus2Des
        {
            get
            {
                return tplus2Des;
            }
            set
            {
                Set(() => Tplus2Des, ref tplus2Des, value);
            }
        }

        /// <summary>
        /// 交易日次日值
        /// </summary>
        public string Tplus3Des
        {
            get
            {
                return tplus3Des;
            }
            set
            {
                // Tplus3Des is the last of the five heading properties; like the others it starts
                // as null, so its column heading is blank until assigned.
                Set(() => Tplus3Des, ref tplus3Des, value);
            }
        }
    }
}
