/*
 * Holds one bond subscription entrust record as string properties that data-bound views can
 * follow. Each property wraps a private field, and most setters go through ObservableObject.Set,
 * which stores only a changed value and raises PropertyChanged. BidInvDt, BidStTm and BidEdTm use
 * hand-written setters that also raise change events for BidInvDtDisplay and BidTime, although
 * those two keep their own fields and change only through their own setters. Properties marked
 * JsonIgnore are skipped when Newtonsoft.Json reads or writes the object. Dates, times and codes
 * all stay as text, with no parsing here.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H026
{
    /// <summary>
    /// Inherits ObservableObject for the Set helper and RaisePropertyChanged used by the setters;
    /// there is no constructor, so every property starts as null.
    /// </summary>
    public class BondEntrustVO : ObservableObject
    {
        /// <summary>
        /// Backing fields, one per public property, all strings, so values are kept exactly as
        /// received or entered.
        /// </summary>
        private string bondBidInvIssuInfId;
        private string issuStDt;
        private string issuEdDt;
        private string bondTpCd;
        private string issuInstShrtNm;
        private string issuInstNm;
        private string issuInsId;
        private string mktCd;
        private string bondDdlnYr;
        private string bondFullNm;
        private string bondShrtNm;
        private string issuNum;
        private string bidInvDt;
        private string bidStTm;
        private string bidEdTm;
        private string txnNumUnCd;
        private string cstEntrstOrdrRcrdId;
        private string adlFldHpnInd;
        private string bondinvtbsnpaiubidnum;
        private string bondinvtbsnplsubidnum;
        private string bondinvtbsnporrbidnum;
        private string fnmktnOpntId;
        private string fnmktnOpntNm;
        private string cstBidOrdrStcd;
        private string adlFldOrdrStcd;
        private string ovrlsttnTrckNo;
        private string addtIssuBidInvStTm;
        private string addtIssuBidInvEdTm;
        /// <summary>
        /// The fields from here on back JsonIgnore properties, so their values never come from or
        /// go into JSON and are set only through their setters.
        /// </summary>
        private string bidInvDtDisplay;
        private string bidOrdrStCd;
        private string bidOrdrStVal;
        private string bidTime;
        private string _bondInvtBsnPuBidNum;

        /// <summary>
        /// 债券投资类业务公开发行投标发行信息标识
        /// </summary>
        public string BondBidInvIssuInfId
        {
            get { return bondBidInvIssuInfId; }
            // Set compares the new value with the field using the default equality comparer, and
            // only when they differ does it assign the field and raise PropertyChanged. Every
            // Set-based setter below follows this pattern.
            set { Set(() => BondBidInvIssuInfId, ref bondBidInvIssuInfId, value); }
        }

        /// <summary>
        /// 募集起始日期
        /// </summary>
        public string IssuStDt
        {
            get { return issuStDt; }
            // Dates are plain strings with no format check, so any text, empty or null, is
            // accepted.
            set { Set(() => IssuStDt, ref issuStDt, value); }
        }

        /// <summary>
        /// 募集结束日期
        /// </summary>
        public string IssuEdDt
        {
            get { return issuEdDt; }
            set { Set(() => IssuEdDt, ref issuEdDt, value); }
        }

        /// <summary>
        /// 债券类型代码
        /// </summary>
        public string BondTpCd
        {
            get { return bondTpCd; }
            set { Set(() => BondTpCd, ref bondTpCd, value); }
        }


        /// <summary>
        /// 发行人机构简称
        /// </summary>
        public string IssuInstShrtNm
        {
            get { return issuInstShrtNm; }
            set { Set(() => IssuInstShrtNm, ref issuInstShrtNm, value); }
        }

        /// <summary>
        /// 发行人机构名称
        /// </summary>
        public string IssuInstNm
        {
            get { return issuInstNm; }
            set { Set(() => IssuInstNm, ref issuInstNm, value); }
        }

        /// <summary>
        /// 发行人主体编号
        /// </summary>
        public string IssuInsId
        {
            get { return issuInsId; }
            set { Set(() => IssuInsId, ref issuInsId, value); }
        }

        /// <summary>
        /// 市场代码
        /// </summary>
        public string MktCd
        {
            get { return mktCd; }
            set { Set(() => MktCd, ref mktCd, value); }
        }

        /// <summary>
        /// 债券偿还期限年数限制值
        /// </summary>
        public string BondDdlnYr
        {
            get { return bondDdlnYr; }
            set { Set(() => BondDdlnYr, ref bondDdlnYr, value); }
        }

        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm
        {
            get { return bondFullNm; }
            set { Set(() => BondFullNm, ref bondFullNm, value); }
        }

        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShrtNm
        {
            get { return bondShrtNm; }
            set { Set(() => BondShrtNm, ref bondShrtNm, value); }
        }

        /// <summary>
        /// 申购编码
        /// </summary>
        public string IssuNum
        {
            get { return issuNum; }
            set { Set(() => IssuNum, ref issuNum, value); }
        }

        /// <summary>
        /// 认购日期
        /// </summary>
        public string BidInvDt
        {
            get { return bidInvDt; }
            set
            {
                // String != compares contents, so assigning an equal string leaves the field
                // unchanged and raises no events, just as Set does for the other properties.
                if (bidInvDt != value)
                {
                    // Also raises a change for BidInvDtDisplay so bound views re-read it, but that
                    // property keeps its own field, so its text changes only if BidInvDtDisplay is
                    // assigned too.
                    bidInvDt = value; RaisePropertyChanged(() => BidInvDt); RaisePropertyChanged(() => BidInvDtDisplay);
                }
            }
        }


        /// <summary>
        /// 投标起始时点
        /// </summary>
        public string BidStTm
        {
            get { return bidStTm; }
            set
            {
                if (bidStTm != value)
                {
                    // Also raises PropertyChanged for BidTime, as BidEdTm's setter does, so a
                    // change to either end of the bid window makes bound views re-read BidTime.
                    bidStTm = value; RaisePropertyChanged(() => BidStTm); RaisePropertyChanged(() => BidTime);
                }
            }
        }

        /// <summary>
        /// 投标结束时点
        /// </summary>
        public string BidEdTm
        {
            get { return bidEdTm; }
            set
            {
                if (bidEdTm != value)
                {
                    bidEdTm = value; RaisePropertyChanged(() => BidEdTm); RaisePropertyChanged(() => BidTime);
                }
            }
        }

        /// <summary>
        /// 交易单元编号
        /// </summary>
        public string TxnNumUnCd
        {
            get { return txnNumUnCd; }
            set { Set(() => TxnNumUnCd, ref txnNumUnCd, value); }
        }

        /// <summary>
        /// 客户委托订单记录标识
        /// </summary>
        public string CstEntrstOrdrRcrdId
        {
            get { return cstEntrstOrdrRcrdId; }
            set { Set(() => CstEntrstOrdrRcrdId, ref cstEntrstOrdrRcrdId, value); }
        }

        /// <summary>
        /// 附加信息提示类型
        /// </summary>
        public string AdlFldHpnInd
        {
            get { return adlFldHpnInd; }
            set { Set(() => AdlFldHpnInd, ref adlFldHpnInd, value); }
        }


        /// <summary>
        /// 附加信息提示状态隐射
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string AdlFldHpnIndSHow
        {
            // Derived text: "Y" gives "**", and any other value, including null or "y", gives
            // "打开". The comparison is ordinal and case-sensitive.
            get { return AdlFldHpnInd == "Y" ? "**" : "打开"; }
            set { Set(() => AdlFldHpnIndSHow, ref adlFldHpnIndSHow, value); }
        }
        private string adlFldHpnIndSHow;
        //银行间分盘债券投资业务相关请求列表-->添加银行间债券(投标编号)
        public string Bondinvtbsnplsubidnum
        {
            // Unlike BondInvtBsnPuBidNum below, this bid number and the next two are not
            // JsonIgnore, so they are read from and written to JSON.
            get { return bondinvtbsnplsubidnum; }
            set { Set(() => Bondinvtbsnplsubidnum, ref bondinvtbsnplsubidnum, value); }
        }
        //银行间分盘债券投资业务相关请求列表-->添加银行间债券(投标编号)
        public string Bondinvtbsnpaiubidnum
        {
            get { return bondinvtbsnpaiubidnum; }
            set { Set(() => Bondinvtbsnpaiubidnum, ref bondinvtbsnpaiubidnum, value); }
        }
        //银行间分盘债券投资业务相关请求列表-->添加银行间债券(投标编号)
        public string Bondinvtbsnporrbidnum
        {
            get { return bondinvtbsnporrbidnum; }
            set { Set(() => Bondinvtbsnporrbidnum, ref bondinvtbsnporrbidnum, value); }
        }

        /// <summary>
        /// 虚拟组合开立人标识
        /// </summary>
        public string FnmktnOpntId
        {
            get { return fnmktnOpntId; }
            set { Set(() => FnmktnOpntId, ref fnmktnOpntId, value); }
        }

        /// <summary>
        /// 虚拟组合开立人姓名
        /// </summary>
        public string FnmktnOpntNm
        {
            get { return fnmktnOpntNm; }
            set { Set(() => FnmktnOpntNm, ref fnmktnOpntNm, value); }
        }

        /// <summary>
        /// 客户认购订单状态代码
        /// </summary>
        public string CstBidOrdrStcd
        {
            get { return cstBidOrdrStcd; }
            // Raw order status code as serialized. The JsonIgnore BidOrdrStCd and BidOrdrStVal
            // below are separate, and nothing in this class copies between them.
            set { Set(() => CstBidOrdrStcd, ref cstBidOrdrStcd, value); }
        }

        /// <summary>
        /// 附加状态触发类型
        /// </summary>
        public string AdlFldOrdrStcd
        {
            get { return adlFldOrdrStcd; }
            set { Set(() => AdlFldOrdrStcd, ref adlFldOrdrStcd, value); }
        }

        /// <summary>
        /// 全局状态跟踪号
        /// </summary>
        public string OvrlsttnTrckNo
        {
            get { return ovrlsttnTrckNo; }
            set { Set(() => OvrlsttnTrckNo, ref ovrlsttnTrckNo, value); }
        }

        /// <summary>
        /// 追加发行投标起始时点
        /// </summary>
        public string AddtIssuBidInvStTm
        {
            get { return addtIssuBidInvStTm; }
            // Additional-issue bid window. Unlike BidStTm and BidEdTm, these setters use Set and
            // raise no change for BidTime.
            set { Set(() => AddtIssuBidInvStTm, ref addtIssuBidInvStTm, value); }
        }

        /// <summary>
        /// 追加发行投标结束时点
        /// </summary>
        public string AddtIssuBidInvEdTm
        {
            get { return addtIssuBidInvEdTm; }
            set { Set(() => AddtIssuBidInvEdTm, ref addtIssuBidInvEdTm, value); }
        }



        /// <summary>
        /// 认购日期
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string BidInvDtDisplay
        {
            // Returns the stored field unchanged. It is not computed from BidInvDt, even though
            // BidInvDt's setter raises this property's change event.
            get { return bidInvDtDisplay; }
            set { Set(() => BidInvDtDisplay, ref bidInvDtDisplay, value); }
        }


        /// <summary>
        /// 认购订单状态代码
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string BidOrdrStCd
        {
            get { return bidOrdrStCd; }
            set { Set(() => BidOrdrStCd, ref bidOrdrStCd, value); }
        }

        /// <summary>
        /// 认购订单状态值
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string BidOrdrStVal
        {
            get { return bidOrdrStVal; }
            set { Set(() => BidOrdrStVal, ref bidOrdrStVal, value); }
        }

        /// <summary>
        /// 投标时间
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string BidTime
        {
            // Stored text, not computed from BidStTm or BidEdTm. Their setters only raise this
            // change event, so the value differs only after it is assigned here.
            get { return bidTime; }
            set { Set(() => BidTime, ref bidTime, value); }
        }

        /// <summary>
        /// 银行间分盘债券投资业务相关请求列表-->添加银行间债券(投标编号) 反查
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string BondInvtBsnPuBidNum
        {
            // Excluded from JSON, so it is null after deserialization until set, and it is
            // independent of the three serialized bid number properties.
            get { return _bondInvtBsnPuBidNum; }
            set { Set(() => BondInvtBsnPuBidNum, ref _bondInvtBsnPuBidNum, value); }
        }
    }
}
