/*
 * Represents one newly issued bond in a selectable list, holding codes, names, dates and bid-state
 * flags set by the constructor or by setters. Only IsCheck, FcsInd, the two bid-state flags and
 * RcmmInd raise change notifications; the other inputs are plain properties. Each display property
 * is computed on every read from these inputs: issue period, bid time window, market and bond type
 * names, bid session text and recommendation text. The two names come from the ParamHandler
 * singleton's parameter lookup.
 */
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;
using System;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 新发债券
    /// </summary>
    public class BondNewIssue : ObservableObject
    {
        private bool isCheck;
        private string rcmmInd;
        /// <summary>
        /// Defaults to "0", so ShowRemindMe reads false until another value is set.
        /// </summary>
        private string fcsind = "0";
        /// <summary>
        /// Both bid-state flags start empty, so PlaceState stays empty unless Typel or one of these
        /// flags is "1".
        /// </summary>
        private string issuCanBidStInd = string.Empty;
        private string adlfldcanbidstind = string.Empty;

        public BondNewIssue()
        {
        }

        /// <summary>
        /// Assigns through the property setters, so the notifying properties raise change events
        /// during construction; type1 is stored in Typel.
        /// </summary>
        public BondNewIssue(string issueCode, string bondcode, string fcsInd, string bondName, string bondShortName, DateTime? startDate, DateTime? endDate, double bondIssueNums, DateTime? bidDate, string mktCd, string bondTpCd, double trmyr, string issuCanBidStInd, string adlFldCanBidStInd, string rcmmInd, string type1)
        {
            this.IssueCode = issueCode;
            this.BondCode = bondcode;
            this.FcsInd = fcsInd;
            this.BondName = bondName;
            this.BondShortName = bondShortName;
            this.IssueStartDate = startDate;
            this.IssueEndDate = endDate;
            this.BondIssueNums = bondIssueNums;
            this.BidDate = bidDate;
            this.MktCd = mktCd;
            this.BondTpCd = bondTpCd;
            this.TrmYr = trmyr;
            this.IssuCanBidStInd = issuCanBidStInd;
            this.AdlFldCanBidStInd = adlFldCanBidStInd;
            this.RcmmInd = rcmmInd;
            this.Typel = type1;
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            get { return this.isCheck; }
            set
            {
                this.Set(() => this.IsCheck, ref this.isCheck, value);
            }
        }

        /// <summary>
        /// 期限(年)
        /// </summary>
        public double TrmYr { get; set; }

        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCode { get; set; }

        /// <summary>
        /// 发行代码
        /// </summary>
        public string IssueCode { get; set; }

        /// <summary>
        /// 关注标识
        /// </summary>
        public string FcsInd
        {
            get { return this.fcsind; }
            set
            {
                this.Set(() => this.FcsInd, ref this.fcsind, value);
            }
        }

        /// <summary>
        /// 是否显示提醒
        /// </summary>
        public bool ShowRemindMe
        {
            // Only the exact string "1" counts; null, empty or any other value gives false.
            get { return this.FcsInd == "1"; }
        }

        /// <summary>
        /// 债券名称
        /// </summary>
        public string BondName { get; set; }

        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShortName { get; set; }

        /// <summary>
        /// 发行开始时间
        /// </summary>
        public DateTime? IssueStartDate { get; set; }

        /// <summary>
        /// 发行结束时间
        /// </summary>
        public DateTime? IssueEndDate { get; set; }

        /// <summary>
        /// 发行期间
        /// </summary>
        public string BondIssueDuration
        {
            get
            {
                // Needs both dates and returns empty if either is missing. ToShortDateString uses
                // the current culture's short date pattern.
                if (this.IssueStartDate.HasValue && this.IssueEndDate.HasValue)
                {
                    return this.IssueStartDate.Value.ToShortDateString() + "至" + this.IssueEndDate.Value.ToShortDateString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 发行量
        /// </summary>
        public double BondIssueNums { get; set; }

        /// <summary>
        /// 投标日期
        /// </summary>
        public DateTime? BidDate { get; set; }

        /// <summary>
        /// 投标时间段
        /// </summary>
        public string BidTime
        {
            get
            {
                string result = "";
                // Uses only the time of day of the issue start and end. If either time is exactly
                // midnight, as for a date with no time part, no window is shown. Example: a 09:00
                // start and a 10:30 end give "09:00-10:30".
                if (this.IssueStartDate.HasValue && this.IssueEndDate.HasValue)
                {
                    string start = this.IssueStartDate.Value.ToString("HH:mm");
                    string end = this.IssueEndDate.Value.ToString("HH:mm");
                    if (!start.Equals("00:00") && !end.Equals("00:00"))
                    {
                        result = start + "-" + end;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 债券类型代码
        /// </summary>
        public string BondTpCd { get; set; }

        /// <summary>
        /// 市场代码
        /// </summary>
        public string MktCd { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MktCdDesc
        {
            get
            {
                // Looks up the market name for the code. Only an exactly empty result falls back
                // to the raw code; any other result, null included, is returned unchanged.
                string desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Mkt_Cd, this.MktCd);
                if (desc == string.Empty)
                {
                    desc = this.MktCd;
                }
                return desc;
            }
        }

        /// <summary>
        /// 债券类型名称
        /// </summary>
        public string BondTpCdDesc
        {
            get
            {
                // Has no fallback, unlike MktCdDesc, so whatever the lookup returns is shown.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, this.BondTpCd);
            }
        }

        /// <summary>
        /// 首场可投标标识
        /// </summary>
        public string IssuCanBidStInd
        {
            get { return this.issuCanBidStInd; }
            set
            {
                this.Set(() => this.IssuCanBidStInd, ref this.issuCanBidStInd, value);
            }
        }

        /// <summary>
        /// 追加场可投标标识
        /// </summary>
        public string AdlFldCanBidStInd
        {
            get { return this.adlfldcanbidstind; }
            set
            {
                this.Set(() => this.AdlFldCanBidStInd, ref this.adlfldcanbidstind, value);
            }
        }

        /// <summary>
        /// 类型 1-一级半买入
        /// </summary>
        public string Typel { get; set; }

        /// <summary>
        /// 投标场次
        /// </summary>
        public string PlaceState
        {
            get
            {
                string state = string.Empty;
                // Each later check overwrites the earlier result. The additional-round flag
                // therefore wins over the first-round flag, and both win over Typel "1". Example:
                // Typel "1" with AdlFldCanBidStInd "1" gives the additional-round text, while
                // Typel "1" with neither flag set to "1" keeps the Typel text.
                if (this.Typel == "1")
                {
                    state = "一级半买入";
                }
                if (this.AdlFldCanBidStInd == "1")
                {
                    state = "追加场投标";
                }
                else if (this.IssuCanBidStInd == "1")
                {
                    state = "首场投标";
                }
                return state;
            }
        }

        /// <summary>
        /// 推荐标识
        /// </summary>
        public string RcmmInd
        {
            get { return this.rcmmInd; }
            set
            {
                this.Set(() => this.RcmmInd, ref this.rcmmInd, value);
            }
        }

        /// <summary>
        /// 是否推荐
        /// </summary>
        public string RecommendVlu
        {
            get
            {
                // Any value other than "1", including null, maps to "否".
                if ("1" != this.RcmmInd)
                {
                    return "否";
                }
                return "是";
            }
        }
    }
}
