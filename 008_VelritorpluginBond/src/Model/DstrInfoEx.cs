/*
 * Holds the per-row state of a settlement-path grid: the path choice, the values shown in its
 * columns, and the visibility and editability flags the view binds to. Setting ClearPath switches
 * between the single and batch column sets, SelectIndexMuch toggles the single-path selector, and
 * TsInstCd copies its first non-empty value into TsInstCdOld. Several string getters turn null
 * into empty, or "0" for WinBidCfmStInd, on read. The ClearPath getter derives a path from
 * MtSlReHpnInd and the two account IDs when none is stored.
 */
using GalaSoft.MvvmLight;
using System;
using System.Windows;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 选择路径的扩展类型
    /// </summary>
    public class DstrInfoEx : ObservableObject
    {

        #region 私有变量

        private int _rowindex = 0;
        private string _choicesingedesc = "选择路径";
        private bool _dstrinforeadonly = false;
        private string _clearpath;
        /// <summary>
        /// The two column visibilities start as Hidden and Collapsed, so neither column set shows
        /// until ClearPath is assigned. Because they are public fields, writing them directly
        /// raises no change event.
        /// </summary>
        public Visibility _colsingle = Visibility.Hidden;
        public Visibility _colmuch = Visibility.Collapsed;
        private Visibility _visibility = Visibility.Collapsed;
        private int _selectindex = 0;
        private int _selectindexmuch = 0;
        private Visibility cbxsingleenabled = Visibility.Visible;
        private Visibility cbxmuchenabled = Visibility.Visible;
        private string _dstrmtdcd = string.Empty;
        private string _ordrtotwinbidnum;
        /// <summary>
        /// The default win-amount limit is 0; nothing in this class compares OrdrTotWinBidNum
        /// against it.
        /// </summary>
        private double _ordrtotwinbidmaxvalue = 0;
        private string _cptlctrt = string.Empty;
        private string _fnmktnvrtycd = string.Empty;
        private string alrdyspltind;
        private string spltind;
        /// <summary>
        /// Starts null; the WinBidCfmStInd getter turns that into "0" on the first read.
        /// </summary>
        private string _winbidcfmstind = null;
        private string _mtslrehpnind = string.Empty;
        private string _opntclracinfid = string.Empty;
        private string _opnttsaccinfid = string.Empty;
        private string _tsinstcd = string.Empty;
        /// <summary>
        /// Backs TsInstCdOld. Starting as empty lets the first non-empty TsInstCd be captured.
        /// </summary>
        private string _tsinstcd2 = string.Empty;
        private string buyFullPrc;
        private string buyNetPrc;
        private string fnMkTnVrtyVlu;
        private string cptlCtRtC;

        #endregion 私有变量

        /// <summary>
        /// 树结构的索引
        /// </summary>
        public int RowIndex
        {
            get { return this._rowindex; }
            set
            {
                this.Set(() => this.RowIndex, ref this._rowindex, value);
            }
        }

        /// <summary>
        /// 选择路径说明
        /// </summary>
        public string ChoiceSingeDesc
        {
            get { return this._choicesingedesc; }
            set
            {
                this.Set(() => this.ChoiceSingeDesc, ref this._choicesingedesc, value);
            }
        }

        /// <summary>
        /// 结算方式 标的代码类型 资金成本率 停走队列 一级半买入都只是可读属性
        /// </summary>
        public bool DstrInfoReadOnly
        {
            get { return this._dstrinforeadonly; }
            set
            {
                this.Set(() => this.DstrInfoReadOnly, ref this._dstrinforeadonly, value);
            }
        }

        private bool _dstrinfoisenabled = true;
        /// <summary>
        /// 表格的所有属性的展示
        /// </summary>
        public bool DstrInfoIsEnabled
        {
            get { return this._dstrinfoisenabled; }
            set
            {
                this.Set(() => this.DstrInfoIsEnabled, ref this._dstrinfoisenabled, value);
            }
        }
        private bool _cbxmtddstrinfoisenabled = true;
        /// <summary>
        /// 结算方式 标的代码类型 隐藏标识是否可编辑
        /// </summary>
        public bool CbxMtdDstrInfoIsEnabled
        {
            get { return this._cbxmtddstrinfoisenabled; }
            set
            {
                this.Set(() => this.CbxMtdDstrInfoIsEnabled, ref this._cbxmtddstrinfoisenabled, value);
            }
        }
        private bool _fnmktnvrtycdisenabled = true;
        /// <summary>
        /// 标的代码类型是否可编辑
        /// </summary>
        public bool FnMkTnVrtyCdIsEnabled
        {
            get { return this._fnmktnvrtycdisenabled; }
            set
            {
                this.Set(() => this.FnMkTnVrtyCdIsEnabled, ref this._fnmktnvrtycdisenabled, value);
            }
        }
        /// <summary>
        /// 单笔展示的表格
        /// </summary>
        public Visibility ColSingle
        {
            get { return this._colsingle; }
            set
            {
                this.Set(() => this.ColSingle, ref this._colsingle, value);
            }
        }

        /// <summary>
        /// 批量展示的表格
        /// </summary>
        public Visibility ColMuch
        {
            get { return this._colmuch; }
            set
            {
                this.Set(() => this.ColMuch, ref this._colmuch, value);
            }
        }

        /// <summary>
        /// 路径方式
        /// </summary>
        public string ClearPath
        {
            get
            {
                // With no stored path, one is derived. MtSlReHpnInd "1" gives "2", MtSlReHpnInd
                // "0" with both account IDs non-empty gives "1", and otherwise the path stays
                // empty. A derived value is cached without a change event and without updating the
                // column visibilities, which only the setter does. Example: MtSlReHpnInd "0",
                // OpntClrAcInfID "A" and OpntTsAccInfID "B" give "1".
                if (this._clearpath == null || this._clearpath == string.Empty)
                {
                    this._clearpath = string.Empty;
                    if (this.MtSlReHpnInd == "1")
                    {
                        this._clearpath = "2";
                    }
                    else if (this.MtSlReHpnInd == "0" && this.OpntClrAcInfID != string.Empty && this.OpntTsAccInfID != string.Empty)
                    {
                        this._clearpath = "1";
                    }
                }
                return this._clearpath;
            }
            set
            {
                // Set announces ClearPath first, and the check below then reads the getter.
                // Assigning null or empty therefore runs the derivation above and may resolve to
                // "1" or "2". Any path other than "1", including "2" and empty, shows the batch
                // columns.
                this.Set(() => this.ClearPath, ref this._clearpath, value);
                if (ClearPath == "1")
                {
                    ColSingle = Visibility.Visible;
                    ColMuch = Visibility.Collapsed;
                }
                else
                {
                    ColSingle = Visibility.Collapsed;
                    ColMuch = Visibility.Visible;
                }
                // Raised explicitly so bindings refresh even when ColSingle and ColMuch already
                // held these values and Set raised nothing.
                this.RaisePropertyChanged("ColMuch");
                this.RaisePropertyChanged("ColSingle");
            }
        }
        /// <summary>
        /// 单笔批量切换的标识
        /// </summary>
        public Visibility Visibility
        {
            get { return this._visibility; }
            set
            {
                this.Set(() => this.Visibility, ref this._visibility, value);
            }
        }

        /// <summary>
        /// 路径方式绑定的ID
        /// </summary>
        public int SelectIndexSinge
        {
            get
            {
                return this._selectindex;
            }
            set
            {
                // Raises a change only when the index differs; assigning the same index does
                // nothing.
                if (this._selectindex != value)
                {
                    this._selectindex = value;
                    this.RaisePropertyChanged("SelectIndexSinge");
                }
            }
        }

        /// <summary>
        /// 路径方式绑定的编号Id
        /// </summary>
        public int SelectIndexMuch
        {
            get
            {
                return this._selectindexmuch;
            }
            set
            {
                if (this._selectindexmuch != value)
                {
                    this._selectindexmuch = value;
                    this.RaisePropertyChanged("SelectIndexMuch");
                    // Index 0 shows the single-path selector and any other index hides it. This
                    // runs only on a change, so assigning the current index does not reapply the
                    // visibility.
                    if (this.SelectIndexMuch == 0)
                    {
                        this.CbxSingleEnabled = Visibility.Visible;
                    }
                    else
                    {
                        this.CbxSingleEnabled = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// 单笔路径展示
        /// </summary>
        public Visibility CbxSingleEnabled
        {
            get { return this.cbxsingleenabled; }
            set
            {
                this.Set(() => this.CbxSingleEnabled, ref this.cbxsingleenabled, value);
            }
        }

        /// <summary>
        /// 批量路径展示
        /// </summary>
        public Visibility CbxMuchEnabled
        {
            get { return this.cbxmuchenabled; }
            set
            {
                this.Set(() => this.CbxMuchEnabled, ref this.cbxmuchenabled, value);
            }
        }

        /// <summary>
        /// 客户委托指令标识
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }

        /// <summary>
        /// 结算方式
        /// </summary>
        public string DstrMtdCd
        {
            get
            {
                // Null is replaced by an empty string and stored, so readers never get null;
                // CptlCtRt and FnMkTnVrtyCd below do the same.
                if (this._dstrmtdcd == null)
                {
                    this._dstrmtdcd = string.Empty;
                }
                return this._dstrmtdcd;
            }
            set
            {
                this.Set(() => this.DstrMtdCd, ref this._dstrmtdcd, value);
            }
        }

        /// <summary>
        /// 中标量 缺省
        /// </summary>
        public string OrdrTotWinBidNum
        {
            get
            {
                return this._ordrtotwinbidnum;
            }
            set
            {
                // Only changes are processed. An empty string is stored without a change event and
                // returns early. Text that parses as a double under the current culture (so
                // "1,000" or "1e3" also pass) is stored verbatim and announced. Anything else,
                // null included, is ignored and the old value stays. Example: starting from "100",
                // assigning "abc" leaves "100".
                if (value != this._ordrtotwinbidnum)
                {
                    if (value == string.Empty)
                    {
                        this._ordrtotwinbidnum = string.Empty;
                        return;
                    }
                    Double num = 0;
                    if (Double.TryParse(value, out num))
                    {
                        this._ordrtotwinbidnum = value;
                        this.RaisePropertyChanged("OrdrTotWinBidNum");
                    }
                }
            }
        }
        /// <summary>
        /// 中标量 缺省
        /// </summary>
        public double OrdrTotWinBidNum2
        {
            get
            {
                double result = 0;
                // A failed parse leaves result at 0, so null, empty or unparsable text reads as 0,
                // while "250.5" reads as 250.5.
                double.TryParse(this.OrdrTotWinBidNum, out result);
                return result;
            }
        }

        /// <summary>
        /// 中标量 缺省最大值
        /// </summary>
        public double OrdrTotWinBidNumMaxValue
        {
            get
            {
                return this._ordrtotwinbidmaxvalue;
            }
            set
            {
                // Compares the doubles and notifies only when the value changes.
                if (value != this._ordrtotwinbidmaxvalue)
                {
                    this._ordrtotwinbidmaxvalue = value;
                    this.RaisePropertyChanged("OrdrTotWinBidNumMaxValue");
                }
            }
        }

        /// <summary>
        /// 停走队列 是否走过停走
        /// </summary>
        public string AlrdySpltInd
        {
            get { return this.alrdyspltind; }
            set
            {
                this.Set(() => this.AlrdySpltInd, ref this.alrdyspltind, value);
            }
        }

        /// <summary>
        /// 停走队列
        /// </summary>
        public string SpltInd
        {
            get { return this.spltind; }
            set
            {
                this.Set(() => this.SpltInd, ref this.spltind, value);
            }
        }

        /// <summary>
        /// 持仓成本率
        /// </summary>
        public string CptlCtRt
        {
            get
            {
                if (this._cptlctrt == null)
                {
                    this._cptlctrt = string.Empty;
                }
                return this._cptlctrt;
            }
            set
            {
                this.Set(() => this.CptlCtRt, ref this._cptlctrt, value);
            }
        }

        /// <summary>
        /// 标的代码类型
        /// </summary>
        public string FnMkTnVrtyCd
        {
            get
            {
                if (this._fnmktnvrtycd == null)
                {
                    this._fnmktnvrtycd = string.Empty;
                }
                return this._fnmktnvrtycd;
            }
            set
            {
                this.Set(() => this.FnMkTnVrtyCd, ref this._fnmktnvrtycd, value);
            }
        }

        /// <summary>
        /// 客户中标确认状态 指示是否为已客户确认的标位 0：未确认 1：确认
        /// </summary>
        public string WinBidCfmStInd
        {
            get
            {
                // Null reads as "0" and is stored that way. The setter writes the field directly,
                // so no change event is raised.
                if (this._winbidcfmstind == null)
                    this._winbidcfmstind = "0";
                return this._winbidcfmstind;
            }
            set
            {
                this._winbidcfmstind = value;
            }
        }

        /// <summary>
        /// 成交后买返标识0：非成交后买返 1：成交后买返
        /// </summary>
        public string MtSlReHpnInd
        {
            get
            {
                // Null reads back as empty, so ClearPath can compare this value with "1" and "0"
                // without a null check.
                if (this._mtslrehpnind == null)
                    this._mtslrehpnind = string.Empty;
                return this._mtslrehpnind;
            }
            set
            {
                this.Set(() => this.MtSlReHpnInd, ref this._mtslrehpnind, value);
            }
        }

        /// <summary>
        /// 交易商上代理交易账户开户指令流水号
        /// </summary>
        public string OpntClrAcInfID
        {
            get
            {
                // Null reads as empty, so ClearPath's non-empty test treats a missing account as
                // absent. The setter raises no change event.
                if (this._opntclracinfid == null)
                    this._opntclracinfid = string.Empty;
                return this._opntclracinfid;
            }
            set
            {
                this._opntclracinfid = value;
            }
        }

        /// <summary>
        /// 标准券托管账户开户指令流水号
        /// </summary>
        public string OpntTsAccInfID
        {
            get
            {
                // Null reads as empty, the same as OpntClrAcInfID, and the setter raises no change
                // event.
                if (this._opnttsaccinfid == null)
                    this._opnttsaccinfid = string.Empty;
                return this._opnttsaccinfid;
            }
            set
            {
                this._opnttsaccinfid = value;
            }
        }

        /// <summary>
        /// 首次协议流水号
        /// </summary>
        public string PrimAgrmID { get; set; }

        /// <summary>
        /// 询价代客交易指令标识
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }

        /// <summary>
        /// 清算速度二 代码 会变
        /// </summary>
        public string TsInstCd
        {
            get
            {
                return this._tsinstcd;
            }
            set
            {
                this.Set(() => this.TsInstCd, ref this._tsinstcd, value);
                // TsInstCdOld keeps the first non-empty code. It is filled only while it is still
                // empty, so later changes to TsInstCd leave it alone. Example: assigning "0" then
                // "1" leaves TsInstCdOld at "0". A null assignment also passes the non-empty test
                // and copies null while TsInstCdOld is empty.
                if (TsInstCd != string.Empty && TsInstCdOld == string.Empty)
                {
                    TsInstCdOld = TsInstCd;
                }
            }
        }

        /// <summary>
        /// 选择路径不改变的清算速度
        /// </summary>
        public string TsInstCdOld
        {
            get
            {
                return this._tsinstcd2;
            }
            set
            {
                this.Set(() => this.TsInstCdOld, ref this._tsinstcd2, value);
            }
        }

        /// <summary>
        /// 买入全价展示
        /// </summary>
        public string BuyFullPrc
        {
            get { return this.buyFullPrc; }
            set
            {
                this.Set(() => this.BuyFullPrc, ref this.buyFullPrc, value);
            }
        }

        /// <summary>
        /// 买入净价展示
        /// </summary>
        public string BuyNetPrc
        {
            get { return this.buyNetPrc; }
            set
            {
                this.Set(() => this.BuyNetPrc, ref this.buyNetPrc, value);
            }
        }

        /// <summary>
        /// Notifying text kept separate from the FnMkTnVrtyCd code; nothing in this class links the
        /// two.
        /// </summary>
        public string FnMkTnVrtyVlu
        {
            get { return this.fnMkTnVrtyVlu; }
            set
            {
                this.Set(() => this.FnMkTnVrtyVlu, ref this.fnMkTnVrtyVlu, value);
            }
        }


        /// <summary>
        /// 资金成本率显示
        /// </summary>
        public string CptlCtRtC
        {
            get { return this.cptlCtRtC; }
            set
            {
                this.Set(() => this.CptlCtRtC, ref this.cptlCtRtC, value);
            }
        }

        /// <summary>
        /// Starts true, so the clearing-speed field is editable until turned off.
        /// </summary>
        private bool tsInstCdIsEnabled = true;
        /// <summary>
        /// 结算速度 可编辑
        /// </summary>
        public bool TsInstCdIsEnabled
        {
            get { return this.tsInstCdIsEnabled; }
            set
            {
                this.Set(() => this.TsInstCdIsEnabled, ref this.tsInstCdIsEnabled, value);
            }
        }
    }
}
