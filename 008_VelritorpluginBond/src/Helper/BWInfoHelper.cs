/*
 * Builds the winning-bid rows shown for one bid and sums them into an "amount/percent" label.
 * SetBwInfo pairs each submitted bid with an entry of the winning group, matched by bid value or
 * by margin, and SetTotal then adds up the rows that carry a sequence number. Both methods scale
 * amounts differently when AmountUnit is "0806".
 */
using Velritor.Plugin.Bond.Model;
using static Allemex.Communication.VO.P8.A0541H017.ResponseA0541H017;
using Allemex.Communication.VO.P8.A0541H022;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velritor.Plugin.Bond.Helper
{
    /// <summary>
    /// 辅助类
    /// </summary>
    public class BWInfoHelper
    {
        #region 设置中标信息
        /// <summary>
        /// 设置中标信息
        /// </summary>
        /// <param name="BwscGrp"></param>
        /// <param name="list"></param>
        /// <param name="AmountUnit"></param>
        /// <returns></returns>
        public static ObservableCollection<BWInfo> SetBwInfo(List<BWZJGrp> BwscGrp, List<BW> list, string AmountUnit
            , string BidTypes, bool isAdlFldHpnInd, decimal Amount)
        {

            ObservableCollection<BWInfo> model = new ObservableCollection<BWInfo>();
            foreach (BW item in list)
            {
                BWInfo info = new BWInfo()
                {
                    BidBdVal = item.BidBdVal,
                    BdInmrg = item.BdInMrg,
                    Type = BidTypes
                };

                // With unit "0806" the raw bid amount is kept; any other unit goes through
                // ToNullableMillion and is concatenated with an empty string.
                if ("0806" == AmountUnit)
                {
                    info.BwValue = item.BdBidNum;
                }
                else
                {
                    info.BwValue = item.BdBidNum.ToNullableMillion() + string.Empty;
                }


                //标记，查找是否是难缠都的一条，如果找到就进行赋值，后期进行补足
                BWZJGrp zjgrp = null;
                // Bids without a bid value are matched on margin, the rest on bid value; only the
                // first match in BwscGrp is used.
                if (string.IsNullOrEmpty(item.BidBdVal))
                {
                    zjgrp = BwscGrp.Where(obj => obj.BdInmrg.Equals(info.BdInmrg)).FirstOrDefault();
                }
                else
                {
                    zjgrp = BwscGrp.Where(obj => obj.BidBdVal.Equals(info.BidBdVal)).FirstOrDefault();
                }
                if (zjgrp != null)
                {
                    info.BdEpcptRate = zjgrp.BdEpcptRate;
                    info.Sn = zjgrp.Sn;
                    info.BdInmrg = zjgrp.BdInmrg;
                    info.BidBdVal = zjgrp.BidBdVal;
                }
                //所有真实都投中 模拟没有投中  处理为当前 投标中的最小利差带上 序号 到中标数据里。
                else if (isAdlFldHpnInd && BwscGrp.Count > 0)
                {
                    var info1 = new BWInfo();
                    info1.BdEpcptRate = BwscGrp[0].BdEpcptRate;
                    info1.Sn = BwscGrp[0].Sn;
                    info1.BdInmrg = BwscGrp[0].BdInmrg;
                    info1.BidBdVal = BwscGrp[0].BidBdVal;
                    info1.Type = BidTypes;
                    model.Add(info1);
                }

                if (isAdlFldHpnInd)
                {
                    //投标面额/占用比例（模拟状况下）
                    info.OccupyRate = info.BwValue + "/" + (decimal.Parse(item.BdBidNum) / 10000 / Amount * 100).ToString("N2") + "%";
                }
                model.Add(info);
            }

            return model;

        }
        #endregion

        #region  设置 中标 模拟  统计

        /// <summary>
        /// 设置 中标 模拟  统计
        /// </summary>
        public static string SetTotal(ObservableCollection<BWInfo> list, decimal Amount, string AmountUnit)
        {
            string returnStr = "";
            // A null or empty list gives an empty string.
            if (list != null && list.Count > 0)
            {
                decimal num = 0;

                foreach (BWInfo info in list)
                {
                    // Only rows with both an amount and a sequence number count, and unparseable
                    // amounts are skipped.
                    if (!(string.IsNullOrWhiteSpace(info.BwValue) || string.IsNullOrEmpty(info.Sn)))
                    {
                        decimal temp = default(decimal);
                        if (decimal.TryParse(info.BwValue, out temp))
                        {
                            num += temp;
                        }
                    }
                }
                decimal percentVal = default(decimal);
                // Example with unit "0806": amounts 30000 and 20000 with Amount 10 give
                // 50000/10000/10*100, so "50000/50.00%". A zero Amount throws.
                if ("0806" == AmountUnit)
                {
                    percentVal = num / 10000 / Amount * 100;
                }
                else
                {
                    percentVal = num / Amount * 100;
                }

                string percent = percentVal.ToString("N2") + "%";
                returnStr = num + "/" + percent;
            }
            return returnStr;
        }
        #endregion
    }
}
