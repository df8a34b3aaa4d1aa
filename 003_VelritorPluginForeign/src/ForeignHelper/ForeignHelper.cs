/*
 * Holds the foreign-exchange plugin's helper routines. These routines trim term-code parameter
 * lists and map a selected date, or an unsupported term code, onto a supported code. They also
 * load settlement accounts and convert amounts through one business service, and turn numbers,
 * prices, countdowns and dates into display strings. The service is built in the constructor and
 * shared by the account and conversion methods, and the term-code lists back the three filters.
 * GetTermCdBySelDt and GetSupportTremCode walk the same code sequence in opposite directions.
 * GetBlockPrice first normalizes a price through HandlerPrice and AddZero, then cuts it into three
 * display pieces.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Velritor.Plugin.Foreign.Model;
using System.Text.RegularExpressions;

namespace Velritor.Plugin.Foreign.ForeignHelper
{
    public class ForeignHelper
    {
        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public ForeignHelper()
        {
            // Every instance owns one service object, and LoadAccNoList and the three
            // amount-conversion methods all call through it.
            this.service = new ForeignExChangeBllService();
        }
        /// <summary>
        ///  单例模式，new类只执行一次
        /// </summary>
        private static ForeignHelper _foreignhelper = null;
        /// <summary>
        /// Created on first read and returned on every later read; the public constructor still
        /// allows other, separate instances, each with its own service.
        /// </summary>
        public static ForeignHelper Instance
        {
            get
            {
                if (_foreignhelper == null)
                {
                    _foreignhelper = new ForeignHelper();
                }
                return _foreignhelper;
            }
        }

        #endregion

        #region 数据成员

        IForeignExChangeBllService service;
        /// <summary>
        /// The filters below use these lists. GetSupportTremCode writes the same three codes out
        /// again inside itself, so editing this list does not change its behaviour.
        /// </summary>
        public List<string> StandTremCodes = new List<string> { "39", "40", "00" };
        public List<string> OneYAnd3YTremCodes = new List<string> { "19", "20", "21", "22", "23" };
        /// <summary>
        /// Union of the two lists above, kept as a separate list; editing either of them does not
        /// update this one.
        /// </summary>
        public List<string> StandTermAndOneYTo3YTremCodes = new List<string> { "39", "40", "00", "19", "20", "21", "22", "23" };
        /// <summary>
        /// Used only by GetTxnDtList for yyyyMMdd parsing; the number parsing and formatting
        /// elsewhere in the class uses the current culture.
        /// </summary>
        private IFormatProvider ifp = new CultureInfo("zh-CN", true);

        /// <summary>
        /// 默认8位数
        /// </summary>
        private readonly int pricePoint = 8;

        #endregion
        #region 业务逻辑 internal method

        /// <summary>
        /// 获取1天到3年的收息期限类型
        /// </summary>
        /// <returns></returns>
        public List<Param> GetOneDayTo3YTremParams()
        {
            // Each call fetches the list for this key again, and RemoveAll then edits it in place.
            // The result holds every entry except those whose ParVal is 39, 40 or 00.
            List<Param> resultParamList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
            resultParamList.RemoveAll(n => StandTremCodes.Contains(n.ParVal));
            return resultParamList;
        }

        /// <summary>
        /// 获取除持有期和1天到1年收息期限类型
        /// </summary>
        /// <returns></returns>
        public List<Param> GetOneDayTo1YTermParams()
        {
            List<Param> resultParamList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
            // Drops both the three StandTremCodes entries and 19 through 23, leaving only the
            // remaining codes under the same key.
            resultParamList.RemoveAll(n => StandTermAndOneYTo3YTremCodes.Contains(n.ParVal));
            return resultParamList;
        }

        /// <summary>
        /// 获取除1天到3年的收息期限类型
        /// </summary>
        /// <returns></returns>
        public List<Param> GetTODTo1YTermParams()
        {
            List<Param> resultParamList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
            // Removes only codes 19 through 23; 39, 40 and 00 stay in the result.
            resultParamList.RemoveAll(n => OneYAnd3YTremCodes.Contains(n.ParVal));
            return resultParamList;
        }

        /// <summary>
        /// 根据选择日期获取对应支持期限类型编号
        /// </summary>
        /// <param name="sDDt">选中日期</param>
        /// <param name="businessDate">业务日期</param>
        /// <param name="minDt2BusinessDay">买入日期最小偏移天数15天=当前业务日期(T)+2天(支持T+2交易)+(7*天数)</param>
        /// <returns>期限类型编号</returns>
        public string GetTermCdBySelDt(DateTime? sDDt, string businessDate, int minDt2BusinessDay = 3)
        {
            string result = "36";
            // sDDt must have a value, because Value on a null DateTime? throws
            // InvalidOperationException and this method does not catch it.
            DateTime date1 = sDDt.Value;
            DateTime date2 = businessDate.Convert2DateTime();
            TimeSpan ts = date1 - date2;
            // TimeSpan.Days counts whole days and drops any time-of-day remainder. A selected date
            // before the business date gives a negative difference, which falls into 36.
            int diff = ts.Days;

            // Bands are half-open and offset by minDt2BusinessDay: four 7-day bands, then 30-day
            // bands up to the offset plus 358, then 18 beyond that. With the default 3, a
            // difference of 9 gives 36 and 10 gives 37. A difference of 31 gives 07, because it is
            // not below 31 but is below 61, and 361 or more gives 18.
            if (diff < minDt2BusinessDay + 7)
            {
                result = "36";
            }
            else if (diff < minDt2BusinessDay + 14)
            {
                result = "37";
            }

            else if (diff < minDt2BusinessDay + 21)
            {
                result = "05";
            }
            else if (diff < minDt2BusinessDay + 28)
            {
                result = "06";
            }

            else if (diff < minDt2BusinessDay + 58)
            {
                result = "07";
            }
            else if (diff < minDt2BusinessDay + 88)
            {
                result = "08";
            }
            else if (diff < minDt2BusinessDay + 118)
            {
                result = "09";
            }
            else if (diff < minDt2BusinessDay + 148)
            {
                result = "10";
            }
            else if (diff < minDt2BusinessDay + 178)
            {
                result = "11";
            }
            else if (diff < minDt2BusinessDay + 208)
            {
                result = "12";
            }
            else if (diff < minDt2BusinessDay + 238)
            {
                result = "13";
            }
            else if (diff < minDt2BusinessDay + 268)
            {
                result = "14";
            }
            else if (diff < minDt2BusinessDay + 298)
            {
                result = "15";
            }
            else if (diff < minDt2BusinessDay + 328)
            {
                result = "16";
            }
            else if (diff < minDt2BusinessDay + 358)
            {
                result = "17";
            }
            else
            {
                result = "18";
            }

            return result;
        }

        /// <summary>
        /// 获取支持的期限代码
        /// </summary>
        /// <param name="termCode"></param>
        /// <param name="supportTermList"></param>
        /// <returns></returns>
        public string GetSupportTremCode(string termCode, List<Param> supportTermList)
        {
            // Starts from the requested code. It is returned unchanged when it is supported, when
            // supportTermList is null, or when an exception is logged before any reassignment.
            string result = termCode;
            List<Param> paramList = new List<Param>();
            try
            {

                // These three codes are never looked up in the list and are always answered with
                // 36.
                if (result == "39" || result == "40" || result == "00")
                {
                    result = "36";
                    return result;
                }

                // The three special codes are filtered out of the candidates, so they never count
                // as supported. This filtered list is what the recursion below passes on.
                paramList = supportTermList?.FindAll(x => x.ParVal != "39" && x.ParVal != "40" && x.ParVal != "00");

                // A missing code steps to the next code down the sequence GetTermCdBySelDt
                // produces and tries again: 18, 17 … 06, then 05 goes to 37 and 37 goes to 36.
                // With only 36 and 07 supported, 09 tries 08 and then returns 07. With only 36
                // supported, 06 walks 05 and 37 and ends at 36.
                if (paramList != null && !paramList.Exists(x => x.ParVal == result))
                {
                    switch (termCode)
                    {
                        // 36 is the bottom of the sequence and is returned even when it is not
                        // supported, which ends the recursion.
                        case "36":
                            result = "36";
                            break;
                        case "05":
                            result = "37";
                            result = GetSupportTremCode(result, paramList);
                            break;
                        default:
                            // The code is turned into a number, decremented and left-padded to two
                            // digits, so 12 becomes 11 and 10 becomes 09. A code of 01 steps to
                            // 00, which the next call answers with 36.
                            result = GetSupportTremCode((result.Object2Int(37) - 1).ToString().PadLeft(2, '0'), paramList);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is only logged, and result keeps the last code assigned before the
                // failure.
                Allemex.Core.Logger.LogHelper.Error(ex);
            }

            return result;
        }
        /// <summary>
        /// 企业外汇清算账户
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<AccGroup> LoadAccNoList(RequestA0551EA14 request)
        {
            // Stays empty when the response is null or has no account group, or when the call
            // throws, so callers always receive a collection.
            ObservableCollection<AccGroup> listAccGroup = new ObservableCollection<AccGroup>();
            try
            {
                ResponseA0551EA14 response = service.LoadA0551EA14(request);
                if (response != null && response.AccGroup != null && response.AccGroup.Count > 0)
                {
                    // The returned SetlAccGroup entries are copied into AccGroup models before
                    // being wrapped in the observable collection.
                    listAccGroup = new ObservableCollection<AccGroup>(SetlAccGroupListtoAccGroupList(response.AccGroup));

                }
            }
            catch (Exception ex)
            {
                // Failures go to ExManager with an exception window tagged with this transaction
                // code, and the method still returns normally.
                ExManager.ProcessException(ex, "A0551EA14", new ExceptonMessageWindow());
            }
            return listAccGroup;
        }

        /// <summary>
        /// 获取交易日期
        /// </summary>
        /// <returns></returns>
        public List<DateTime> GetTxnDtList()
        {
            List<DateTime> listTxnDt = new List<DateTime>();
            DateTime toDate = DateTime.MinValue;
            // Trade dates come from BusinessDateCache as strings. Each one is parsed exactly as
            // yyyyMMdd, and entries that fail to parse are skipped without notice, so the rest
            // keep the cache order.
            List<string> txnDatestr = BusinessDateCache.Instance.GetTradeDateGrp();
            foreach (string item in txnDatestr)
            {
                if (DateTime.TryParseExact(item, "yyyyMMdd", ifp, DateTimeStyles.None, out toDate))
                {
                    listTxnDt.Add(toDate);
                }
            }
            return listTxnDt;
        }

        /// <summary>
        /// Copies eight fields from each settlement entry into a new AccGroup, keeping input order.
        /// A null list throws when enumerated; LoadAccNoList only calls this with a non-empty list.
        /// </summary>
        public List<AccGroup> SetlAccGroupListtoAccGroupList(List<SetlAccGroup> listSetlAccGroup)
        {
            List<AccGroup> listAccGroup = new List<AccGroup>();
            foreach (var item in listSetlAccGroup)
            {
                AccGroup accGroup = new AccGroup();
                accGroup.ACCID = item.ACCID;
                accGroup.AccNm = item.AccNm;
                accGroup.AvlBal = item.AvlBal;
                accGroup.CcyCd = item.CcyCd;
                accGroup.CshExCd = item.CshExCd;
                accGroup.DpBkInNo = item.DpBkInNo;
                accGroup.OrgInstRgonCd = item.OrgInstRgonCd;
                accGroup.SetlAccTpCd = item.SetlAccTpCd;
                listAccGroup.Add(accGroup);
            }
            return listAccGroup;
        }

        #endregion


        #region 涉及到货币对 internal method

        /// <summary>
        /// 获取字符长度
        /// </summary>
        /// <param name="str">字符</param>
        /// <param name="fontFamily">字体</param>
        /// <param name="fontStyle">字体样式</param>
        /// <param name="fontWeight">字体宽</param>
        /// <param name="fontStretch">字体类型</param>
        /// <param name="fontSize">字体大小</param>
        /// <returns>字符长度</returns>
        public double GetTextDisplayWidth(string str, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch, double fontSize)
        {
            // Lays the string out left to right in the given typeface and size with the current UI
            // culture. Only the width is used, in WPF device-independent units.
            FormattedText ft = new FormattedText(str, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(fontFamily, fontStyle, fontWeight, fontStretch), fontSize, Brushes.Black);
            Size s = new Size(ft.Width, ft.Height);
            return s.Width;
        }



        /// <summary>
        /// 获取货币对信息数据列表（单个）
        /// </summary>
        /// <returns>货币对信息单列数据列表</returns>
        public List<CCYPAIRVo> GetSingleListCCYPAIRVo(List<CCYPAIRVo> listccypairvo)
        {
            List<CCYPAIRVo> list = new List<CCYPAIRVo>();
            // Keeps the first item for each CcyPairEngShtNm, compared as exact strings, in input
            // order, and drops later items with the same name. An empty list gives an empty list.
            HashSet<string> hashSet = new HashSet<string>();
            if (listccypairvo.Count > 0)
            {
                foreach (var item in listccypairvo)
                {
                    if (!hashSet.Contains(item.CcyPairEngShtNm))
                    {
                        hashSet.Add(item.CcyPairEngShtNm);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取单一的货币对信息数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<CCYPAIRVo> GetSingleCurrencyPairList(List<CCYPAIRVo> list)
        {
            // Keeps the first item for each name in input order. A name counts as already seen
            // when it occurs as a substring of the comma-joined names collected so far.
            List<CCYPAIRVo> lists = new List<CCYPAIRVo>();
            string str = string.Empty;
            foreach (var item in list)
            {
                if (!str.Contains(item.CcyPairEngShtNm))
                {
                    str = str + item.CcyPairEngShtNm + ",";
                    CCYPAIRVo ccyPairVo = item;
                    lists.Add(ccyPairVo);
                }
            }
            return lists;
        }

        /// <summary>
        /// 获取金额对应的美元金额
        /// </summary>
        /// <param name="CcyCodeInput">货币代码</param>
        /// <param name="Amount">金额</param>
        /// <param name="CcyCodeOut">美元代码</param>
        /// <returns></returns>
        public double GetDollarAmt(string CcyCodeInput, string Amount, string CcyCodeOut = "840")
        {
            // Gives double.MinValue when the call throws or returns no response or no OutGroup.
            // Gives 0 when the returned amount text does not parse, since TryParse sets its out
            // value to 0, and the parsed amount otherwise.
            double rt = Double.MinValue;
            try
            {
                RequestA0551E492 request = new RequestA0551E492();
                // Sends one conversion line: the source code, the amount re-normalized through
                // Object2Decimal, the target code (840 unless given) and a used indicator of 1.
                // Only the first OutGroup entry is read back.
                request.InGroup = new List<InGroup>
                {
                    new InGroup()
                    {
                        SpotMdlCnvrCcyCd = CcyCodeInput,
                        FnMkCnCcy1Amt = Amount.Object2Decimal().ToString(),
                        FwdMdlCnvrCcyCd = CcyCodeOut,
                        UsedInd = "1"
                    }
                };
                ResponseA0551E492 responseA0551E492 = service.DollarDiscount(request);
                if (responseA0551E492 != null && responseA0551E492.OutGroup != null)
                {
                    Double.TryParse(responseA0551E492.OutGroup[0].FnMkCnCcy2Amt, out rt);
                }
                else
                {
                    // A missing response is reported to the user here, while exceptions go through
                    // ExManager below; in both cases the caller gets the initial value.
                    ConfirmMessageBox.ShowConfirm("汇率计算失败", "计算汇率金额转美元转换失败");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E492", true);
            }
            return rt;
        }

        /// <summary>
        /// 获取金额对应的人民币金额
        /// </summary>
        /// <param name="CcyCodeInput">货币代码</param>
        /// <param name="Amount">金额</param>
        /// <param name="CcyCodeOut">人民币代码</param>
        /// <returns></returns>
        public decimal GetRMBdecimalAmt(string CcyCodeInput, string Amount, string CcyCodeOut = "156")
        {
            // Sends the same request as GetDollarAmt with 156 as the default target, but returns a
            // decimal that stays 0 when the call fails or returns nothing.
            decimal rt = 0.0M;
            try
            {
                RequestA0551E492 request = new RequestA0551E492();
                request.InGroup = new List<InGroup>
                {
                    new InGroup()
                    {
                        SpotMdlCnvrCcyCd = CcyCodeInput,
                        FnMkCnCcy1Amt =  Amount.Object2Decimal().ToString(),
                        FwdMdlCnvrCcyCd = CcyCodeOut,
                        UsedInd = "1"
                    }
                };
                ResponseA0551E492 responseA0551E492 = service.DollarDiscount(request);
                if (responseA0551E492 != null && responseA0551E492.OutGroup != null)
                {
                    rt = responseA0551E492.OutGroup[0].FnMkCnCcy2Amt.Object2Decimal();
                }
                else
                {
                    ConfirmMessageBox.ShowConfirm("汇率计算失败", "计算汇率金额转人民币转换失败");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E492", true);
            }
            return rt;
        }

        /// <summary>
        /// 获取金额对应的美元金额
        /// </summary>
        /// <param name="CcyCodeInput">货币代码</param>
        /// <param name="Amount">金额</param>
        /// <param name="CcyCodeOut">美元代码</param>
        /// <returns></returns>
        public decimal GetDollardecimalAmt(string CcyCodeInput, string Amount, string CcyCodeOut = "840")
        {
            // Unlike GetDollarAmt, the amount string is sent exactly as given rather than through
            // Object2Decimal first. The decimal result stays 0 on failure.
            decimal rt = 0.0M;
            try
            {
                RequestA0551E492 request = new RequestA0551E492();
                request.InGroup = new List<InGroup>
                {
                    new InGroup()
                    {
                        SpotMdlCnvrCcyCd = CcyCodeInput,
                        FnMkCnCcy1Amt = Amount,
                        FwdMdlCnvrCcyCd = CcyCodeOut,
                        UsedInd = "1"
                    }
                };
                ResponseA0551E492 responseA0551E492 = service.DollarDiscount(request);
                if (responseA0551E492 != null && responseA0551E492.OutGroup != null)
                {
                    rt = responseA0551E492.OutGroup[0].FnMkCnCcy2Amt.Object2Decimal();
                }
                else
                {
                    ConfirmMessageBox.ShowConfirm("汇率计算失败", "计算汇率金额转美元转换失败");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E492", true);
            }
            return rt;
        }
         #endregion

        /// <summary>
        /// 根据失效秒数返回字符串
        /// </summary>
        /// <param name="tipSecond"></param>
        /// <returns></returns>
        public string GetTimerByTipSecond(int tipSecond)
        {
            // Writes minutes:seconds with at least two digits on each side, and minutes of 100 or
            // more in full. 65 gives 01:05, 605 gives 10:05 and 6000 gives 100:00. A zero or
            // negative part prints as 00, so -5 gives 00:00.
            StringBuilder strb = new StringBuilder();
            int minute = tipSecond / 60;
            int second = tipSecond % 60;
            if (minute >= 10)
            {
                strb.Append(minute.ToString());
            }
            else if (minute < 10 && minute > 0)
            {
                strb.Append(minute.ToString().PadLeft(2, '0'));
            }
            else
            {
                strb.Append("00");
            }
            strb.Append(":");
            if (second >= 10)
            {
                strb.Append(second);
            }
            else if (second < 10 && second > 0)
            {
                strb.Append("0");
                strb.Append(second);
            }
            else
            {
                strb.Append("00");
            }
            return strb.ToString();
        }

        /// <summary>
        /// 格式化余额
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string QueryBalanceToFormat(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            double num = 0d;
            string affstr = string.Empty;
            string format = "N0";
            // The count of digits after the dot sets the N precision, so 1234.50 gives 1,234.50
            // and 1234 gives 1,234, with separators from the current culture. Text that does not
            // parse as a double, such as one with two dots, gives an empty string.
            if (str.Contains('.'))
            {
                string[] strs = str.Split('.');
                if (strs.Length == 2)
                {
                    format = "N" + strs[1].Length;
                }
            }
            if (double.TryParse(str, out num))
            {
                affstr = num.ToString(format);
            }
            return affstr;
        }

        /// <summary>
        /// 格式化余额
        /// </summary>
        /// <param name="str"></param>
        /// <param name="format">输出格式 默认"N2"两位数字</param>
        /// <returns></returns>
        public string BalanceToFormat(string str, string format = "N2")
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            double num = 0d;
            string affstr = string.Empty;
            // Parses with the current culture and formats with the given pattern, so 1234.5 with
            // N2 gives 1,234.50; unparseable text gives an empty string.
            if (double.TryParse(str, out num))
            {
                affstr = num.ToString(format);
            }
            return affstr;
        }
        /// <summary>
        /// double随机数后面显示个数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetDoubletoString(double? value, int floatnum = -1, int floattype = 1)
        {
            // Null gives an empty string, and a negative floatnum returns value.ToString()
            // untouched. Otherwise floattype 1 floors, 2 ceils and 3 applies Math.Round with its
            // default midpoint rule at floatnum places, then N floatnum formats the result. 1.2389
            // with 2 places gives 1.23 for type 1 and 1.24 for type 2, and -1.231 with type 1
            // gives -1.24.
            string str = "";
            if (value != null)
            {
                decimal x = 0;
                // The double is carried into decimal through its string form, and x stays 0 if
                // decimal.TryParse rejects that text.
                decimal.TryParse(value.ToString(), out x);
                if (floatnum >= 0)
                {
                    int quotiety = 1;
                    // quotiety ends as 10 to the power floatnum held in an int, for example 1000
                    // when floatnum is 3.
                    for (int i = 0; i < floatnum; i++)
                    {
                        quotiety = quotiety * 10;
                    }
                    if (floattype == 1)
                        x = Math.Floor(x * quotiety) / quotiety;
                    else if (floattype == 2)
                        x = Math.Ceiling(x * quotiety) / quotiety;
                    else if (floattype == 3)
                        x = Math.Round(x, floatnum);
                    str = x.ToString("N" + floatnum);
                }
                else
                {
                    str = value.ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// decimal? random num is the only added num string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="floatnum"></param>
        /// <param name="floattype"></param>
        /// <returns></returns>
        public string GetDecimal2String(decimal? value, int floatnum = -1, int floattype = 1)
        {
            // Takes the same path as GetDoubletoString for a decimal?. Type 3 uses Math.Round with
            // its default midpoint rule, so 2.345 with 2 places gives 2.34.
            string str = "";
            if (value != null)
            {
                decimal x = 0;
                decimal.TryParse(value.ToString(), out x);
                if (floatnum >= 0)
                {
                    int quotiety = 1;
                    for (int i = 0; i < floatnum; i++)
                    {
                        quotiety = quotiety * 10;
                    }
                    if (floattype == 1)
                        x = Math.Floor(x * quotiety) / quotiety;
                    else if (floattype == 2)
                        x = Math.Ceiling(x * quotiety) / quotiety;
                    else if (floattype == 3)
                        x = Math.Round(x, floatnum);
                    str = x.ToString("N" + floatnum);
                }
                else
                {
                    str = value.ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// double随机数后面显示个数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double GetDouble(double value, int floatnum = -1, int floattype = 1)
        {
            // Returns a rounded double instead of text: 1 floors and 2 ceils at floatnum places,
            // and 3 uses Math.Round. A negative floatnum or any other floattype returns the value
            // unchanged, so 3.14159 with 3 places and type 1 gives 3.141.
            if (floatnum >= 0)
            {
                int quotiety = 1;
                for (int i = 0; i < floatnum; i++)
                {
                    quotiety = quotiety * 10;
                }
                if (floattype == 1)
                    value = Math.Floor(value * quotiety) / quotiety;
                else if (floattype == 2)
                    value = Math.Ceiling(value * quotiety) / quotiety;
                else if (floattype == 3)
                    value = Math.Round(value, floatnum);
            }
            return value;
        }

        /// <summary>
        /// decimal? 随机数后面显示个数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public decimal Getdecimal(decimal value, int floatnum = -1, int floattype = 1)
        {
            // Makes the same cuts as GetDouble on a decimal, except that type 3 rounds halves away
            // from zero. So 2.345 with 2 places gives 2.35 here but 2.34 from GetDecimal2String.
            if (floatnum >= 0)
            {
                int quotiety = 1;
                for (int i = 0; i < floatnum; i++)
                {
                    quotiety = quotiety * 10;
                }
                if (floattype == 1)
                    value = Math.Floor(value * quotiety) / quotiety;
                else if (floattype == 2)
                    value = Math.Ceiling(value * quotiety) / quotiety;
                else if (floattype == 3)
                    value = Math.Round(value, floatnum, MidpointRounding.AwayFromZero);
            }
            return value;
        }

        /// <summary>
        /// 取字母后面的数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public double GetDoubleValue(string str)
        {
            // double.MinValue marks a null or empty input, or one with no digits at all.
            double result = Double.MinValue;
            System.Text.StringBuilder num = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(str))
            {
                Regex regex = new Regex(@"^[0-9]\d*$");
                // Collects every digit 0 through 9 in order and at most one dot, skipping a dot
                // seen before any digit and stopping at a second dot; other characters are
                // ignored. USD12a3.5 gives 123.5, .5 gives 5 and 1.2.3 gives 1.2.
                foreach (char item in str.ToCharArray())
                {
                    if (regex.IsMatch(item.ToString()))
                    {
                        num.Append(item);
                    }
                    else if (item == '.')
                    {
                        if (num.Length == 0) continue;
                        if (num.ToString().IndexOf(".") != -1)
                        {
                            break;
                        }
                        num.Append(item);
                    }
                }
                if (num.ToString() != string.Empty)
                {
                    // Parses with the current culture; if parsing fails, TryParse leaves result at
                    // 0 rather than MinValue.
                    Double.TryParse(num.ToString(), out result);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取触发渠道转换
        /// </summary>
        /// <param name="chnlTpCd"></param>
        /// <returns></returns>
        public string GetEX3732(string chnlTpCd, string chnlLrgClssCd)
        {
            string result = string.Empty;
            // Only channel class 1 looks at chnlTpCd: 0003 and 0025 share one name, 0142 has
            // another, and any other code gives an empty string. Every other class is named from
            // the parameter table by chnlLrgClssCd alone.
            if (chnlLrgClssCd == "1")
            {
                if (chnlTpCd == "0003" || chnlTpCd == "0025")
                {
                    result = "企业网银";
                }
                else if (chnlTpCd == "0142")
                {
                    result = "互联交易平台";
                }
            }
            else
            {
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyChnlLrgClssCd, chnlLrgClssCd);
            }
            return result;
        }

        /// <summary>
        /// 大额交易价格转换
        /// </summary>
        /// <param name="msgprice"></param>
        /// <returns></returns>
        public void GetBlockPrice(string msgprice, out string str1, out string str2, out string str3)
        {
            str1 = "";
            str2 = "";
            str3 = "";
            // All three parts start empty, and a null or empty price returns them that way.
            if (string.IsNullOrEmpty(msgprice))
            {
                return;
            }
            string price = string.Empty;
            int pointLocation = 0;
            // After this call, temp is the normalized price text and price is the same characters
            // without the dot. pointLocation is the dot index, or 0 when there is no dot.
            var temp = HandlerPrice(msgprice, out price, out pointLocation);//无小数点前面补00/小数点后齐
            // A Remove that runs past the end throws and is swallowed by the empty catch below,
            // leaving the parts assigned so far and the others empty.
            try
            {
                // This case covers an undotted price of six to eight characters and a price that
                // starts with a dot. It splits into the first three characters, the next two and
                // the rest, so 1234567 gives 123, 45, 67.
                if (pointLocation == 0)
                {
                    str1 = temp.Remove(3, temp.Length - 3);
                    var temp2 = temp.Remove(0, 3);
                    str2 = temp2.Remove(2, temp2.Length - 2);
                    str3 = temp2.Remove(0, 2);
                }
                else
                {
                    if (price.Length <= 3)
                    {
                        str1 = temp;
                        str2 = "00";
                    }
                    else if (price.Length == 4)
                    {
                        str1 = temp.Remove(4, 1);
                        str2 = temp.Remove(0, 4) + "0";
                    }
                    else if (price.Length == 5)
                    {
                        if (pointLocation > 0 && pointLocation <= 3) //正常情况1.23456//12.3456//123.456
                        {
                            str1 = temp.Remove(4, 2);
                            str2 = temp.Remove(0, 4);
                        }
                        else if (pointLocation > temp.Length - 2)
                        {
                            str1 = temp.Remove(3, 3);
                            str2 = temp.Remove(0, 3);
                        }
                    }
                    else if (price.Length > 5)
                    {
                        // A dotted price arrives with eight characters, so price has seven digits.
                        // With the dot at index 1 to 3, the first part takes four characters
                        // including the dot: 1.234500 gives 1.23, 45, 00 and 123.4567 gives 123.,
                        // 45, 67.
                        if (pointLocation > 0 && pointLocation <= 3)
                        {
                            str1 = temp.Remove(4, temp.Length - 4);
                            var temp2 = temp.Remove(0, 4);
                            str2 = temp2.Remove(2, temp2.Length - 2);
                            str3 = temp2.Remove(0, 2);
                        }
                        else if (pointLocation == 4)
                        {
                            // With the dot at index 4, the dot lands in the middle part, so
                            // 1234.567 gives 123, 4.5, 67.
                            str1 = temp.Remove(3, temp.Length - 3);
                            var temp2 = temp.Remove(0, 3);
                            str2 = temp2.Remove(3, temp2.Length - 3);
                            str3 = temp2.Remove(0, 3);
                        }
                        else
                        {
                            // With the dot at index 5 or later, the dot stays in the last part, so
                            // 12345.67 gives 123, 45, .67.
                            str1 = temp.Remove(3, temp.Length - 3);
                            var temp2 = temp.Remove(0, 3);
                            str2 = temp2.Remove(2, temp2.Length - 2);
                            str3 = temp2.Remove(0, 2);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 先处理价格，返回xxx.xxxxxxxx格式
        /// </summary>
        /// <param name="msgPrice"></param>
        /// <param name="price"></param>
        /// <param name="pointLocation"></param>
        /// <returns></returns>
        private string HandlerPrice(string msgPrice, out string price, out int pointLocation)
        {
            pointLocation = 0;
            if (msgPrice.Contains('.'))
            {

                // A dotted input is cut, or right-padded with zeros, to exactly pricePoint
                // characters: 1.2345 becomes 1.234500 and 123.456789 becomes 123.4567.
                if (msgPrice.Length > pricePoint)
                {
                    msgPrice = msgPrice.Remove(pricePoint, msgPrice.Length - pricePoint);
                }
                else if (msgPrice.Length < pricePoint)
                {
                    msgPrice = msgPrice + AddZero(pricePoint, msgPrice.Length);
                }

            }
            else
            {
                // An undotted string longer than seven characters loses length minus eight
                // characters from index 7, which leaves eight. Six or seven characters pass
                // unchanged with no dot, and shorter ones get a dot and zeros up to eight, so 12
                // becomes 12.00000.
                if (msgPrice.Length > pricePoint - 1)
                {
                    msgPrice = msgPrice.Remove(pricePoint - 1, msgPrice.Length - pricePoint);
                }
                else if (msgPrice.Length < 6)
                {
                    msgPrice = msgPrice + ".";
                    msgPrice = msgPrice + AddZero(pricePoint, msgPrice.Length);
                }
            }
            if (!msgPrice.Contains('.'))
            {
                price = msgPrice;
            }
            else
            {
                var priceGrp = msgPrice.Split('.');
                // price joins the text before and after the dot, and pointLocation is taken from
                // the last dot.
                price = priceGrp[0] + priceGrp[1];
                pointLocation = msgPrice.LastIndexOf('.');
            }
            return msgPrice;
        }

        /// <summary>
        /// 补0 外汇比较特殊需要补“.”
        /// </summary>
        /// <param name="length"></param>
        /// <param name="strLen"></param>
        /// <returns></returns>
        private string AddZero(int length, int strLen)
        {
            // Returns length minus strLen zeros, or an empty string when that count is zero or
            // negative.
            int upZero = length - strLen; //补0位数
            string rt = string.Empty;
            for (int i = 0; i < upZero; i++)
            {
                rt += "0";
            }
            return rt;
        }


        /// <summary>
        /// 切换页面第二次时查询当前值
        /// </summary>
        /// <returns></returns>
        public QLPRQM CurrentMg2Last(QLPRQM vo)
        {
            // Builds a new QLPRQM by copying the listed properties of vo one by one. Any property
            // not listed keeps its default, and a null vo throws.
            return new QLPRQM()
            {
                /*汇价标识：【6410】外汇报价组信 */
                ofrGrpgId = vo.ofrGrpgId,
                /*货币对缩写名称：【0000】货币对信息表 */
                ccyPairEngshtNm = vo.ccyPairEngshtNm,
                /*期限代码：【7322】期限信息 */
                trmCd = vo.trmCd,
                /*产品订单类型名称：【7314】产品订单信息或利率产品订单信息 */
                pdOrdTpNm = vo.pdOrdTpNm,
                /*外汇买入价：【6410】外汇报价组信 */
                buyPrc = vo.buyPrc,
                /*外汇卖出价：【6410】外汇报价组信 */
                sellPrc = vo.sellPrc,
                /*现钞汇买价：【6410】外汇报价组信 */
                bidRateOfCash = vo.bidRateOfCash,
                /*现钞汇卖价：【6410】外汇报价组信 */
                ofrRateOfCash = vo.ofrRateOfCash,
                /*现汇汇买价：【6410】外汇报价组信 */
                bidRateOfCcy = vo.bidRateOfCcy,
                /*现汇汇卖价：【6410】外汇报价组信 */
                ofrRateOfCcy = vo.ofrRateOfCcy,
                /*发送时间：【0000】 */
                prcSndDt = vo.prcSndDt,
                /*发送时分秒：【0000】 */
                prcSndTm = vo.prcSndTm,
                /*参考报价标识：【6411】外汇报价组合参考 */
                refOfrInd = vo.refOfrInd,
                /*内部标识：【7696】内部数据标识 */
                inrDataIdf = vo.inrDataIdf,
                /*现钞买入价：【6073】金额换算表 */
                mdlRateOfCash = vo.mdlRateOfCash,
                /*现汇买入价：【6073】金额换算表 */
                mdlRateOfCcy = vo.mdlRateOfCcy,
            };
        }

        /// <summary>
        /// 转换日期格式把20190723转换成2019/07/23
        /// </summary>
        /// <returns></returns>
        public string ConvertDateFormat(string datestring)
        {
            string rt = datestring;
            if (!string.IsNullOrEmpty(datestring))
            {
                // Expects at least eight characters in yyyyMMdd order and rewrites them as
                // yyyy/MM/dd, dropping any extra characters. Shorter text throws
                // ArgumentOutOfRangeException, and null or empty is returned as is.
                rt = datestring.Substring(0, 4) + "/" + datestring.Substring(4, 2) + "/" + datestring.Substring(6, 2);
            }
            return rt;
        }

        /// <summary>
        /// 获取人民币汇率涨跌值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string TextColorValue(string value)
        {
            // Reports the sign of the converted value as text: 1 above zero, 0 at zero and -1
            // below.
            decimal rt = DataConvert.Object2Decimal(value, decimal.Zero);
            int sed = -1;
            if (rt > decimal.Zero)
            {
                sed = 1;
            }
            else if (rt == decimal.Zero)
            {
                sed = 0;
            }
            else
            {
                sed = -1;
            }
            return sed.ToString();
        }
    }
}
