/*
 * Builds the data behind an interest-rate quotation screen for the signed-in customer by filling
 * request objects, passing them to RateQuotationBllService and turning the responses into lists
 * for the UI. The constructor reads the customer's group info from SignCache to set the
 * small/micro flag and loads six code-to-name lookup lists, two from enums and four from
 * ParamHandler. GetRateQuotationProducts uses those lists through GetFtIRNmDetailTip to attach a
 * readable tooltip to each product. The template read and write methods use the same template
 * type, so a write replaces what a later read returns. Every public method catches its own
 * exceptions and returns an empty list or false, so callers never see a thrown error.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Bll.Service;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K657;
using Allemex.Communication.VO.P8.A0541K658;
using INTRTTXNTPLPO = Allemex.Communication.VO.P8.A0541K658.INTRTTXNTPLPO;
using Allemex.Communication.VO.P8.A0541MR47;
using Allemex.Communication.VO.P8.A0551R427;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// Holds per-instance lookup lists filled once in the constructor, so an instance must be
    /// constructed before any tooltip can be resolved.
    /// </summary>
    public class RateQuotationBiz
    {
        /// <summary>
        /// 是否小微 0 大客户 1 小微客户
        /// </summary>
        private bool isSmBsn = false;

        #region MQ主题

        /// <summary>
        ///  对公客户信息变更主题
        /// </summary>
        private readonly string topicEnCst = "DMPP.EnCstPub.IRS=CCBH";

        /// <summary>
        /// 对私客户信息变更主题
        /// </summary>
        private readonly string topicSmBsnCst = "DMPP.SmBsnCstPub.IRS=CCBH";

        /// <summary>
        ///订阅信息变更
        /// </summary>
        private readonly string topicPointRmndr = "Rate.PointRmndr.";

        #endregion

        #region 静态数据
        /// <summary>
        /// Shared singleton source for the parameter lookups below and for the extra lookups done
        /// while building tooltips.
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;


        /// <summary>
        /// 定价日频率列表
        /// </summary>
        private List<Param> RsetFrqCdLst = new List<Param>();

        /// <summary>
        /// 交收日频率列表
        /// </summary>
        private List<Param> PyFrqCdLst = new List<Param>();

        /// <summary>
        /// 利息计算方式列表
        /// </summary>
        private List<Param> IntClMtdCdLst = new List<Param>();

        /// <summary>
        /// 计息规则列表
        /// </summary>
        private List<Param> IntArRlCdLst = new List<Param>();

        /// <summary>
        /// 交收日节假日处理规则列表
        /// </summary>
        private List<Param> PyHolRlCdLst = new List<Param>();

        /// <summary>
        /// 衍生品工作日历列表
        /// </summary>
        private List<Param> DrvtWkCldIDLst = new List<Param>();


        #endregion

        /// <summary>
        /// Reads the first group entry for the small/micro flag, completes the subscription topic
        /// with the company ID, then loads all lookup lists; it needs SignCache and
        /// Environments.CurCompany to be ready when it runs.
        /// </summary>
        public RateQuotationBiz()
        {
            // An empty or missing group list leaves isSmBsn false, so the customer is treated as a
            // large customer.
            if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                // Only the first group entry counts; an indicator of "1" means small/micro and any
                // other value, including null, means large customer.
                isSmBsn = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd == "1";//小微、大客户
            }
            // The company ID is appended to the topic prefix, so each company gets its own topic.
            topicPointRmndr = topicPointRmndr + Environments.Instance.CurCompany.CompanyId;

            //初始化定价日频率
            int index_01 = 0;
            // Builds entries from the enum rather than from ParamHandler; SeqNo counts from 1 in
            // enum declaration order.
            foreach (var enmu in Enum.GetValues(typeof(DrwSdRsetFrqCdEnum)))
            {
                index_01++;
                // ParVal is the enum's integer padded to two digits, so a value of 3 becomes "03"
                // and 12 stays "12"; this text must match the product's code exactly for the
                // tooltip lookup to find a name.
                this.RsetFrqCdLst.Add(new Param() { SeqNo = index_01.ToString(), ParVal = ((int)enmu).ToString("00"), ParmNm = ((Enum)enmu).GetDescription(), ParmEngNm = enmu.ToString() });
            }
            //初始化交收日频率
            index_01 = 0;
            // The counter is reset so that this list's SeqNo also starts at 1.
            foreach (var enmu in Enum.GetValues(typeof(DrwSdIntPyFrqCdEnum)))
            {
                index_01++;
                // Same two-digit code and description mapping as the reset-frequency list, used
                // for both the fixed-side and floating-side payment frequencies.
                this.PyFrqCdLst.Add(new Param() { SeqNo = index_01.ToString(), ParVal = ((int)enmu).ToString("00"), ParmNm = ((Enum)enmu).GetDescription(), ParmEngNm = enmu.ToString() });
            }

            //初始化利息计算方式
            this.IntClMtdCdLst = handler.GetParamBySrcEntId("121105");

            //初始化计息规则
            this.IntArRlCdLst = handler.GetParamBySrcEntId("125837");

            //初始化交收日节假日处理规则
            this.PyHolRlCdLst = handler.GetParamBySrcEntId("125863");

            //初始化衍生品工作日历
            this.DrvtWkCldIDLst = handler.GetParamBySrcEntId("124679");

        }

        /// <summary>
        /// 获取可报价产品列表
        /// </summary>
        /// <returns></returns>
        public List<PDNMPO> GetRateQuotationProducts()
        {
            // Stays empty when no group info exists, and the request is still sent with an empty
            // region code.
            string OrgInstRgonCd = "";
            if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                OrgInstRgonCd = SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd;
            }
            List<PDNMPO> PDList = new List<PDNMPO>();
            try
            {
                // Market type, trading mode and the flag asking for price information are fixed;
                // only the party category, counterparty, customer and region vary with the
                // signed-in context.
                RequestA0541MR47 request = new RequestA0541MR47()
                {
                    // 指示性金融产品市场类型代码 M005:一般利率衍生品
                    FnMktASPDCd = "00001008",
                    // 委托指令当事人类别代码 R426: 01.大客户，02.小微
                    EntrstIttPartyCLCd = isSmBsn ? "02" : "01",
                    // 金融市场客户端交易模式代码 0946: 01.报价模式
                    FnMktClntEndTxnModCd = "01",
                    // 产品是否需要附带价格信息 0068:1.是，0.否
                    PDAncInd = "1",
                    // 交易参与人代码(当事人编码)
                    CntprID = SignCache.Instance.GetRtGrpInfo()?.FirstOrDefault()?.CntPrID,
                    // 客户编号
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    // 机构地区代码
                    OrgInstRgonCd = OrgInstRgonCd
                };

                // A new service instance is created per call; this class holds no long-lived
                // service object.
                var biz = new RateQuotationBllService();

                var resp = biz.GetRateQuotationProducts(request);

                // A null response or an empty product list gives an empty result rather than an
                // error.
                if (resp != null && resp.PDNMPO != null && resp.PDNMPO.Count > 0)
                {
                    foreach (var item in resp.PDNMPO)
                    {
                        // The tooltip is computed once per product at load time and stored on the
                        // item that is returned.
                        item.RateProductToolTip = this.GetFtIRNmDetailTip(item);
                        PDList.Add(item);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is shown through the UI dispatcher so this method can run on a
                // background thread; the list collected so far is still returned.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    ExManager.ProcessException(ex, "获取报价产品名称列表失败", new ExceptonMessageWindow());
                }));
            }
            return PDList;
        }

        /// <summary>
        /// 获取报价产品说明
        /// </summary>
        /// <param name="ftIRPdBmPo"></param>
        /// <returns></returns>
        private string GetFtIRNmDetailTip(PDNMPO ftIRPdBmPo)
        {
            // Every tooltip starts with the product name line; the rest is added only for fields
            // the product actually carries.
            string toolTip = "报价为" + ftIRPdBmPo.FtIRNm + ("利率互换交易") + Environment.NewLine;
            try
            {
                if (ftIRPdBmPo != null)
                {
                    string str = "";
                    //换算之前的利息计算方式（关系下利息计算方式定义）
                    if (ftIRPdBmPo.DrvtIntClMtdCd != null)//基本利息计算代码
                    {
                        // A code missing from the lookup list makes FirstOrDefault return null, so
                        // reading ParmNm throws; the catch below logs it and the tooltip keeps
                        // only the lines added before that point.
                        str = this.IntClMtdCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.DrvtIntClMtdCd).ParmNm;
                        toolTip = toolTip + "其中利息计息方式为:" + str + Environment.NewLine;
                    }

                    //固定端计息计息规定 Ind 本方固定端计息惯例
                    if (ftIRPdBmPo.PySdIntArRlCd != null)
                    {
                        // Fixed-side accrual rule; it ends with a comma so the fixed-side payment
                        // frequency continues on the same line.
                        str = this.IntArRlCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.PySdIntArRlCd).ParmNm;
                        toolTip = toolTip + "固定端计息惯例为:" + str + ",";
                    }

                    //固定端交收日频率代码
                    if (ftIRPdBmPo.PySdIntPyFrqCd != null)
                    {
                        // The frequency name is followed by the word for payment, closing the
                        // fixed-side line started above.
                        str = this.PyFrqCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.PySdIntPyFrqCd).ParmNm;
                        toolTip = toolTip + str + ("支付") + Environment.NewLine;
                    }

                    //浮动端计息规定 Ind 本方浮动端计息惯例
                    if (ftIRPdBmPo.DrwSdIntArRlCd != null)
                    {
                        // Floating-side accrual rule, joined on one line with the floating-side
                        // payment frequency that follows.
                        str = this.IntArRlCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.DrwSdIntArRlCd).ParmNm;
                        toolTip = toolTip + "浮动端计息惯例为:" + str + ",";
                    }

                    //浮动端交收日频率代码
                    if (ftIRPdBmPo.DrwSdIntPyFrqCd != null)
                    {
                        str = this.PyFrqCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.DrwSdIntPyFrqCd).ParmNm;
                        toolTip = toolTip + str + ("支付") + Environment.NewLine;
                    }

                    //浮动端重置频率代码
                    if (ftIRPdBmPo.RsetFrqCd != null)
                    {
                        // Reset frequency is resolved through the enum-built list, so the product
                        // code must use the same two-digit form.
                        str = this.RsetFrqCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.RsetFrqCd).ParmNm;
                        toolTip = toolTip + "重置频率为:" + str + Environment.NewLine;
                    }

                    //浮动端计息节假日之前的工作日（配置）
                    if (ftIRPdBmPo.FrCltIntRtWkCldInsnGRP != null && ftIRPdBmPo.FrCltIntRtWkCldInsnGRP.Count > 0 && ftIRPdBmPo.FrCltIntRtWkCldInsnGRP[0].DrvtWkCldUseTpCd == "01")
                    {
                        // This section runs only when the first calendar entry has use type "01";
                        // after that, every entry is sorted into one of two name lists by its own
                        // use type.
                        str = "";
                        var str2 = "";

                        // For entries (01,A), (02,B), (01,C), str collects the names of A and C
                        // and str2 the name of B, each followed by a comma.
                        foreach (var n in ftIRPdBmPo.FrCltIntRtWkCldInsnGRP)
                        {
                            if (n.DrvtWkCldUseTpCd == "01")
                            {
                                if (n.DrvtWkCldID != null)
                                {
                                    // The null-conditional here means an unknown calendar ID adds
                                    // an empty name plus a comma instead of throwing.
                                    str = str + this.DrvtWkCldIDLst.FirstOrDefault(p => p.ParVal == n.DrvtWkCldID)?.ParmNm + ",";
                                }
                            }
                            else
                            {
                                if (n.DrvtWkCldID != null)
                                {
                                    str2 = str2 + this.DrvtWkCldIDLst.FirstOrDefault(p => p.ParVal == n.DrvtWkCldID)?.ParmNm + ",";
                                }
                            }
                        }
                        // Only the trailing comma is trimmed, so "A,C," becomes "A,C"; an empty
                        // group still prints its label with no names.
                        str = str.TrimEnd(',');
                        toolTip = toolTip + "重置节假日为:" + str + Environment.NewLine;
                        str2 = str2.TrimEnd(',');
                        // The holiday line is written even when no entry had another use type,
                        // leaving the label empty.
                        toolTip = toolTip + "节假日为:" + str2 + Environment.NewLine;
                    }

                    //交收日节假日处理规则代码
                    if (ftIRPdBmPo.PyHolRlCd != null)
                    {
                        // Payment-date holiday adjustment rule, looked up in the same way as the
                        // accrual rules and throwing in the same way when a code is not found.
                        str = this.PyHolRlCdLst.FirstOrDefault(n => n.ParVal == ftIRPdBmPo.PyHolRlCd).ParmNm;
                        toolTip = toolTip + "调整规则为:" + str + Environment.NewLine;
                    }
                    //交易不允许修改参数
                    if (Constants.NewIndexRateList.Contains(ftIRPdBmPo.FtIRNm))
                    {
                        //1本方是否复利，字段WthrCmpdIntCmnt
                        if(!string.IsNullOrWhiteSpace(ftIRPdBmPo.WthrCmpdIntCmnt))
                        {
                            // Products listed in Constants.NewIndexRateList get up to ten extra
                            // lines, each skipped when its field is blank; coded fields are turned
                            // into names through ParamHandler by source entity ID.
                            toolTip += string.Format("是否复利为:{0}{1}", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117000", ftIRPdBmPo.WthrCmpdIntCmnt), Environment.NewLine);
                        }
                        //2利率报价所在市场的计算频率，字段IntRtClcFrqCd
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.IntRtClcFrqCd))
                        {
                            // This lookup uses the English-name variant, unlike the other coded
                            // fields in this section.
                            toolTip += string.Format("利率计算频率为:{0}{1}", ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("116906", ftIRPdBmPo.IntRtClcFrqCd), Environment.NewLine);
                        }
                        //3本方利率计算方式，字段IntRtClMtdCd
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.IntRtClMtdCd))
                        {
                            toolTip += string.Format("利率计算方式为:{0}{1}", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114331", ftIRPdBmPo.IntRtClMtdCd), Environment.NewLine);
                        } 
                        //4本方计息规定代码，字段IntArRlCd
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.IntArRlCd))
                        {
                            toolTip += string.Format("利率计息方式为:{0}{1}", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("125837", ftIRPdBmPo.IntArRlCd), Environment.NewLine);
                        }
                        //5利率计算精度（百分比小数点后位数），字段IntRtClcAcuryNval
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.IntRtClcAcuryNval))
                        {
                            // Numeric fields such as this precision are printed as given, without
                            // a lookup.
                            toolTip += string.Format("利率计算精度（百分比小数点后位数）为:{0}{1}", ftIRPdBmPo.IntRtClcAcuryNval, Environment.NewLine);
                        } 
                        //6重置发生的时间位置(1周一前2周日后3无)，字段RsetLoCmnt
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.RsetLoCmnt))
                        {
                            toolTip += string.Format("Reset Position为:{0}{1}", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("158735", ftIRPdBmPo.RsetLoCmnt), Environment.NewLine);
                        }
                        //7本方固定端交收日延期计息自然日数，字段FxEdPyDlayNval
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.FxEdPyDlayNval))
                        {
                            toolTip += string.Format("Payment Delay为:{0}{1}", ftIRPdBmPo.FxEdPyDlayNval, Environment.NewLine);
                        }
                        //8本方回溯计算方式(1起始日前2终止日前)
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.RclClMtdCmnt))
                        {
                            toolTip += string.Format("回溯计算方式为:{0}{1}", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("157716", ftIRPdBmPo.RclClMtdCmnt), Environment.NewLine);
                        }
                        //9本方利率确定(前移自然日天数)，字段IntrtRateDtermtion
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.IntrtRateDtermtion))
                        {
                            toolTip += string.Format("利率确定(前移自然日天数)为:{0}{1}", ftIRPdBmPo.IntrtRateDtermtion, Environment.NewLine);
                        }
                        //10最后XX天利率看倒数第XX个观察日的价格
                        if (!string.IsNullOrWhiteSpace(ftIRPdBmPo.LastXDyObsvDayNval))
                        {
                            // The first placeholder receives the field converted by ToInit minus
                            // one and the second the raw text, so a value that converts to 3
                            // produces 2 and 3.
                            toolTip += string.Format("最后 {0} 天利率看倒数第 {1} 个观察日的价格", ftIRPdBmPo.LastXDyObsvDayNval.ToInit() - 1, ftIRPdBmPo.LastXDyObsvDayNval) + Environment.NewLine;
                        } 
                    }

                     // The Bid/Ask explanation is appended last to every tooltip that gets past
                     // the earlier steps.
                     toolTip = $"{toolTip}Bid为本方收取固定利率 / 支付浮动利率价格；{Environment.NewLine}Ask为本方支付固定利率 / 收取浮动利率价格。";
                }
            }
            catch (Exception ex)
            {
                // Any failure while building is only logged; the text built so far is returned, so
                // a tooltip can be partial but is never missing.
                LogHelper.Error(ex);
            }
            
            return toolTip;
        }

        /// <summary>
        /// 获取客户报价Block 模板
        /// </summary>
        /// <returns></returns>
        public List<RateQuotationBlockTpl> GetCstRateQuotationBlockTpl()
        {
            // Stays empty if the call fails or returns nothing, because exceptions are swallowed
            // below.
            var retList = new List<RateQuotationBlockTpl>();
            try
            {
                // Template type "31" is the same value ModifyCstRateQuotationBlockTpl writes, and
                // the template is keyed by company and current user.
                var request = new RequestA0541K657()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TrdrID = Environments.Instance.CurUser.UserId,
                    TplTp = "31"
                };

                var biz = new RateQuotationBllService();
                var resp = biz.GetRateQuotationCstTpl(request);

                // The null-conditional comparison gives false when the list is null, so a missing
                // list is treated like an empty one.
                if (resp != null && resp.IntRttXntPlPO?.Count > 0 == true)
                {
                    foreach (var item in resp.IntRttXntPlPO)
                    {
                        // StckInd is converted to an integer for IsStick;
                        // ModifyCstRateQuotationBlockTpl turns it back into a string.
                        var ftIRPdBmPoVO = new RateQuotationBlockTpl()
                        {
                            FtIRNm = item.FtIRNm,
                            IsStick = Allemex.Core.Extension.DataConvert.Object2Int(item.StckInd)
                        };
                        retList.Add(ftIRPdBmPoVO);
                    }
                }
            }
            catch (Exception)
            {
            }

            return retList;
        }

        /// <summary>
        /// 修改客户报价Block模板
        /// </summary>
        /// <returns></returns>
        public bool ModifyCstRateQuotationBlockTpl(List<RateQuotationBlockTpl> blockTpls)
        {
            // A null blockTpls still sends a request, with an empty template list.
            var ftirPdBmPoVoList = new List<INTRTTXNTPLPO>();

            try
            {
                if (blockTpls != null)
                {
                    foreach (RateQuotationBlockTpl ftirPdBmPoVO in blockTpls)
                    {
                        // Only the name and the stick flag are sent back, which mirrors the two
                        // fields read in GetCstRateQuotationBlockTpl.
                        var item = new INTRTTXNTPLPO()
                        {
                            FtIRNm = ftirPdBmPoVO.FtIRNm,
                            StckInd = ftirPdBmPoVO.IsStick.ToString()
                        };
                        ftirPdBmPoVoList.Add(item);
                    }
                }

                // Operation type "02" and the party category derived from isSmBsn go with the same
                // customer, trader and template keys used by the read method.
                var request = new RequestA0541K658()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TrdrID = Environments.Instance.CurUser.UserId,
                    EntrstIttPartyCLCd = isSmBsn ? "02" : "01",
                    TplTp = "31",
                    IntRttXntPlPO = ftirPdBmPoVoList,
                    MntMnpltTpCd = "02"
                };

                var biz = new RateQuotationBllService();
                biz.ModifyRateQuotationCstTpl(request);

                // True only means the service call did not throw; the response itself is not
                // inspected.
                return true;
            }
            catch (Exception)
            {
                return false;//出错时不用处理，暂时也不需要提示
            }
        }

        /// <summary>
        /// 获取订阅提示信息
        /// </summary>
        /// <returns></returns>
        public List<ToCstPntDifDtl> GetToCstPntDifDtl()
        {
            // Returned unchanged as an empty list when the call fails or finds nothing.
            List<ToCstPntDifDtl> tips = new List<ToCstPntDifDtl>();
            try
            {
                // Unlike GetRateQuotationProducts, the group info is indexed directly, so an empty
                // group list throws here and the catch returns the empty list.
                var requestBody = new RequestA0551R427()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    FnMkTnTpCd = "00001008",
                    OrgInstRgonCd = SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd
                };
                var biz = new RateQuotationBllService();
                var resp = biz.GetToCstPntDifDtl(requestBody);
                // The response is dereferenced without a null check, so a null response also ends
                // in the catch with an empty result.
                if (resp.ToCstPntDifDtlVo != null && resp.ToCstPntDifDtlVo.Count > 0)
                {
                    // The service's own list object is returned rather than a copy.
                    tips = resp.ToCstPntDifDtlVo;
                }
            }
            catch (Exception)
            {
            }

            return tips;
        }

    }
}
