/*
 * Fills the rate-trade entry form in two steps. InitData builds the dropdown lists from three
 * sources: parameter tables fetched through handler.GetParamBySrcEntId, fixed literal entries, and
 * enum values. It also sets several defaults. Skip then copies a quote held in BlockSkipData into
 * the form by matching the quote's codes against those lists. Skip reads lists that InitData
 * creates, such as TradeDirectLst, DateUnitLst and IntClMtdCdLst, so InitData has to run first.
 */
using Allemex.Communication.VO.P1.P1030C005;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Rate.Bll.Business;
using Allemex.Communication.VO.P1;
using Allemex.Communication.VO.P8.A0541MR47;
using Velritor.Plugin.Rate.Model;
using Allemex.Core.Extension;
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.Enums;
using System.Windows.Controls;
using System.Windows;

namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        #region Method

        /// <summary>
        /// 根据跳转报价数据填充交易要素
        /// </summary>
        private void Skip()
        {
            // Without a quote there is nothing to fill. Any exception later in the method is
            // swallowed, so fields assigned before the failing step keep their new values and
            // IsBlockSkip stays unset.
            if (BlockSkipData == null) return;
            try
            {
                BlockSkipModel nSkipData = BlockSkipData;

                // Ask selects "PySd" (本方支付, our side pays) and takes the quote's Ask rate as the
                // fixed rate. Bid selects "DrwSd" (本方收取, our side receives) with the Bid rate. Any
                // other direction leaves TradeDirectLeft and FixIR untouched.
                if (nSkipData.TradeDirect == "Ask")
                {
                    TradeDirectLeft = TradeDirectLst.FirstOrDefault(n => n.ParVal == "PySd");
                    FixIR = nSkipData.Ask;
                }
                else if (nSkipData.TradeDirect == "Bid")
                {
                    TradeDirectLeft = TradeDirectLst.FirstOrDefault(n => n.ParVal == "DrwSd");
                    FixIR = nSkipData.Bid;
                }
                
                NmlPnpCcyCd = NmlPnpCcyCdLst.FirstOrDefault(n => n.ParmEngNm == nSkipData.CcyEngCd);
                // The quote volume is multiplied by one million and formatted with the currency's
                // AgrmRsrvSnBit decimals. For example, RefVolume "5" with 2 decimals gives
                // 5,000,000.00, with the group separator set by the current culture. A non-numeric
                // volume throws and ends the fill.
                BOPNmlPnAmt = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", Convert.ToDecimal(nSkipData.RefVolume) * 1000000);
                if (!string.IsNullOrEmpty(nSkipData.ValueDay))
                {
                    // ValueDay is read as yyyyMMdd. If the conversion gives null, .Value throws
                    // and the catch stops the fill.
                    ValDt = nSkipData.ValueDay.ToNullableDateTime("yyyyMMdd").Value;
                }

                // The tenor is looked up in parameter table 106483. If no entry matches, p1 is
                // null and the next line throws. A name containing M is checked first: "6M" gives
                // ExDatX "6" with unit M, and "5Y" gives "5" with unit Y. Any other name gives "0"
                // and keeps the current ExDatXUnit.
                Param p1 = handler.GetParamBySrcEntId("106483").FirstOrDefault(n => n.ParVal == nSkipData.Tensor);
                string num1 = p1.ParmNm;
                if (p1.ParmNm.Contains("M"))
                {
                    num1 = num1.TrimEnd('M');
                    ExDatXUnit = DateUnitLst.FirstOrDefault(n => n.ParmNm == "M");
                }
                else if (p1.ParmNm.Contains("Y"))
                {
                    num1 = num1.TrimEnd('Y');
                    ExDatXUnit = DateUnitLst.FirstOrDefault(n => n.ParmNm == "Y");
                }
                else
                {
                    num1 = "0";
                }
                ExDatX = num1;
                FnMktClntEndTxnModCd = FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParVal == nSkipData.EntrstIttParyCLCd);
                FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == nSkipData.FtIRNm);
                // Both legs get the same interest calculation method from the quote.
                IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == nSkipData.DrvtIntClMtdCd);
                IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == nSkipData.DrvtIntClMtdCd);
                // The day-count rule differs per leg: the pay side and the draw side are read from
                // separate quote fields.
                IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(n => n.ParVal == nSkipData.PySdIntArRlCd);
                IntArRlCdRight = IntArRlCdLst.FirstOrDefault(n => n.ParVal == nSkipData.DrwSdIntArRlCd);
                RsetFrqCd = RsetFrqCdLst.FirstOrDefault(n => n.ParVal == nSkipData.RsetFrqCd);
                // Both legs use the same business-day adjustment indicator.
                IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == nSkipData.ExDyAdjIn);
                IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == nSkipData.ExDyAdjIn);
                RsetDlayDys = nSkipData.DrvtWkCldUseTpCd;
                // Both calendar selections are emptied first, so running Skip again does not add
                // to the previous selection.
                SelectedDrvtWkCldIDLst.Clear(); SelFtIRDrvtWkCldIDLst.Clear();
                if (nSkipData.DrvtWkCldIDGrp != null)
                {
                    foreach (FrCltIntRtWkCldInsnGRP temp in nSkipData.DrvtWkCldIDGrp)
                    {
                        // Calendars with use type "01" go to the floating-rate calendar list
                        // without a duplicate check. All other calendars go to the general list,
                        // and only if their ParVal is not already there. If a calendar ID is
                        // missing from DrvtWkCldIDLst, FirstOrDefault adds null.
                        if (temp.DrvtWkCldUseTpCd == "01")
                        {
                            SelFtIRDrvtWkCldIDLst.Add(DrvtWkCldIDLst.FirstOrDefault(n => n.ParVal == temp.DrvtWkCldID));
                        }
                        else
                        {
                            bool curExists = false;
                            foreach (Param item in SelectedDrvtWkCldIDLst)
                            {
                                if (temp.DrvtWkCldID == item.ParVal) { curExists = true; break; }
                            }
                            if (!curExists)
                            {
                                SelectedDrvtWkCldIDLst.Add(DrvtWkCldIDLst.FirstOrDefault(n => n.ParVal == temp.DrvtWkCldID));
                            }
                        }
                    }
                }
                PyHolRlCd = PyHolRlCdLst.FirstOrDefault(n => n.ParVal == nSkipData.PyHolRlCd);
                PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParVal == nSkipData.PySdIntPyFrqCd);
                // If the quote's draw-side payment frequency has no match, the first entry is used
                // instead. An empty PyFrqCdRightLst throws here, and the catch ends the fill.
                Param _PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n => n.ParVal == nSkipData.DrwSdIntPyFrqCd);
                if (_PyFrqCdRight == null)
                {
                    PyFrqCdRight = PyFrqCdRightLst[0];
                }
                else
                {
                    PyFrqCdRight = _PyFrqCdRight;
                }

                //设置浮动利率设置按钮是否可见，如果是新指数利率则显示，否则隐藏
                RateSetBtnVisibility = Constants.NewIndexRateList.Contains(FtIRNm.ParmNm) ? Visibility.Visible : Visibility.Collapsed;
                // Only rates named in Constants.NewIndexRateList get the detailed setting models.
                // Existing model instances are reused and overwritten field by field.
                if (Constants.NewIndexRateList.Contains(FtIRNm.ParmNm))
                {
                    //浮动利率设置对象
                    if (FloatRateSettingMdl == null)
                        FloatRateSettingMdl = new InSNDRVTINTSET();

                    // The floating leg is Receive for Ask and Pay otherwise. The fixed leg below
                    // is Receive for Bid and Pay otherwise. So Ask and Bid give the two legs
                    // opposite directions, while any other direction gives Pay to both.
                    FloatRateSettingMdl.ZonGrdTpCd = nSkipData.TradeDirect == "Ask" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
                    FloatRateSettingMdl.IntIntArMtdCd = nSkipData.WthrCmpdIntCmnt;
                    //单复利频率代码
                    FloatRateSettingMdl.CmpdIntFrqCd = nSkipData.IntRtClcFrqCd;
                    FloatRateSettingMdl.CmpdIntClMtdCd = nSkipData.IntRtClMtdCd;
                    FloatRateSettingMdl.IntArRlCd = nSkipData.IntArRlCd;
                    FloatRateSettingMdl.IntDPNBt = nSkipData.IntRtClcAcuryNval;
                    FloatRateSettingMdl.NewBsIRtRsetDrcCd = nSkipData.RsetLoCmnt;
                    FloatRateSettingMdl.FnMktDlayMchsmCd = nSkipData.RclClMtdCmnt;
                    FloatRateSettingMdl.IntRtLockDys = nSkipData.LastXDyObsvDayNval;
                    FloatRateSettingMdl.IdxSpclPcsgRefDys = nSkipData.RclYDayPrcNval;
                    FloatRateSettingMdl.ObsvDlayDys = nSkipData.IntrtRateDtermtion;
                    FloatRateSettingMdl.PyDayDlayDys = nSkipData.FxEdPyDlayNval;
                    // The reset holiday is the first calendar with use type "01". It is null when
                    // the quote has no calendar group or no such calendar.
                    FloatRateSettingMdl.ResetHoliday = nSkipData.DrvtWkCldIDGrp?.FirstOrDefault(p => p.DrvtWkCldUseTpCd == "01")?.DrvtWkCldID;

                    //固定利率设置对象
                    if (FixedRateSettingMdl == null)
                        FixedRateSettingMdl = new InSNDRVTINTSET();

                    FixedRateSettingMdl.ZonGrdTpCd = nSkipData.TradeDirect == "Bid" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
                    // The fixed leg reuses the payment delay days just set on the floating leg.
                    FixedRateSettingMdl.PyDayDlayDys = FloatRateSettingMdl.PyDayDlayDys;
                }

                StubLoCd = StubLoCdLst.FirstOrDefault(n => n.ParVal == nSkipData.StubLoCd);

                // Reached only when every step above succeeded.
                IsBlockSkip = true;
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// 初始化下拉选项数据
        /// </summary>
        private void InitData()
        {            
            // The go-back flag is cleared each time the lists are rebuilt.
            IsGoBackTrade = false;

            // These ParVal codes are the ones Skip looks up for Ask ("PySd") and Bid ("DrwSd").
            TradeDirectLst = new System.Collections.ObjectModel.ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>();
            TradeDirectLst.Add(new Param() { SeqNo = "1", ParVal = "DrwSd", ParmNm = "本方收取" });
            TradeDirectLst.Add(new Param() { SeqNo = "2", ParVal = "PySd", ParmNm = "本方支付" });

            //名义本金货币
            NmlPnpCcyCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106784"));
            // Small-business clients see the currency's English name in place of ParmNm. Other
            // clients instead load the customer point-difference details through a new
            // RateQuotationBiz.
            if (IsSmBsn)  //小微客户端  
            {
                foreach (Param item in NmlPnpCcyCdLst)
                {
                    item.ParmNm = item.ParmEngNm;
                }
            }
            else
            {
                rateQuotationBiz = new RateQuotationBiz();
                CstPntDifLst = rateQuotationBiz.GetToCstPntDifDtl();
            }

            AmrzIndLst = new System.Collections.ObjectModel.ObservableCollection<Param>();
            AmrzIndLst.Add(new Param() { SeqNo = "1", ParVal = "0", ParmNm = "否" });
            AmrzIndLst.Add(new Param() { SeqNo = "2", ParVal = "1", ParmNm = "是" });

            AmrzTpCdLst = new System.Collections.ObjectModel.ObservableCollection<Param>(handler.GetParamBySrcEntId("109699"));
            // Amortization types "01" and "04" are taken out of the loaded list.
            AmrzTpCdLst.Remove(n => n.ParVal == "01" || n.ParVal == "04");

            DateUnitLst = new System.Collections.ObjectModel.ObservableCollection<Param>();
            DateUnitLst.Add(new Param() { SeqNo = "1", ParVal = "0", ParmNm = "D" });
            DateUnitLst.Add(new Param() { SeqNo = "2", ParVal = "1", ParmNm = "M" });
            DateUnitLst.Add(new Param() { SeqNo = "3", ParVal = "2", ParmNm = "Y" });
            // Defaults are day units for the value date and year units for expiry. Skip changes
            // ExDatXUnit only for M or Y tenors.
            ValDtXUnit = DateUnitLst.FirstOrDefault(n => n.ParmNm == "D");
            ExDatXUnit = DateUnitLst.FirstOrDefault(n => n.ParmNm == "Y");
            // num is a running SeqNo counter and is reset before each enum-built list. ParVal is
            // the enum's integer padded to two digits, so value 1 becomes "01".
            int num = 0;
            StubLoCdLst = new System.Collections.ObjectModel.ObservableCollection<Param>();
            foreach (StubLoCdEnum item in Enum.GetValues(typeof(StubLoCdEnum)))
            {
                num += 1;
                StubLoCdLst.Add(new Param() { SeqNo = num.ToString(), ParVal = ((int)item).ToString("00"), ParmNm = item.GetDescription() });
            }
            num = 0;
            FnMkTnEnqyMtdCdLst = new System.Collections.ObjectModel.ObservableCollection<Param>();
            foreach (FnMkTnEnqyMtdCdEnum item in Enum.GetValues(typeof(FnMkTnEnqyMtdCdEnum)))
            {
                num += 1;
                FnMkTnEnqyMtdCdLst.Add(new Param() { SeqNo = num.ToString(), ParVal = ((int)item).ToString("00"), ParmNm = item.GetDescription() });
            }
            FnMktClntEndTxnModCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156406"));
            FnMktClntEdEBADtMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156407"));

            // Each new index rate is appended after the loaded entries. seqId is pre-incremented
            // twice per item, so SeqNo and ParVal differ: with 10 loaded entries the first
            // addition gets SeqNo "11" and ParVal "12", and the next gets "13" and "14". ParmNm
            // holds the index name, which Skip compares with Constants.NewIndexRateList.
            FtIRNmAllLst = handler.GetParamBySrcEntId("133442");
            int seqId = FtIRNmAllLst.Count;
            foreach (var item in Constants.NewIndexRateList)
            {
                FtIRNmAllLst.Add(new Param() { SeqNo = (++seqId).ToString(), ParVal = (++seqId).ToString(), ParmNm = item, ParmEngNm = item });
            }

            IntArRlCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("125837"));
            num = 0;
            IntArDyExDyAdjInLst = new System.Collections.ObjectModel.ObservableCollection<Param>();
            IntArDyExDyAdjInLst.Add(new Param() { SeqNo = "1", ParVal = "0", ParmNm = "否" });
            IntArDyExDyAdjInLst.Add(new Param() { SeqNo = "2", ParVal = "1", ParmNm = "是" });

            IntClMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("121105"));
            num = 0;

            RsetFrqCdLst = new ObservableCollection<Param>();
            // ParmEngNm keeps the enum member's name, while ParmNm holds its description.
            foreach (DrwSdRsetFrqCdEnum item in Enum.GetValues(typeof(DrwSdRsetFrqCdEnum)))
            {
                num += 1;
                RsetFrqCdLst.Add(new Param() { SeqNo = num.ToString(), ParVal = ((int)item).ToString("00"), ParmNm = item.GetDescription(), ParmEngNm = item.ToString() });
            }
            // The floating-rate calendar selection holds plain objects. Skip clears this
            // collection and refills it.
            SelFtIRDrvtWkCldIDLst = new System.Collections.ObjectModel.ObservableCollection<object>();
            // The reset delay defaults to 2. Skip overwrites it from the quote.
            RsetDlayDys = "2";
            num = 0;
            PyFrqCdLst = new ObservableCollection<Param>();
            foreach (DrwSdIntPyFrqCdEnum item in Enum.GetValues(typeof(DrwSdIntPyFrqCdEnum)))
            {
                num += 1;
                PyFrqCdLst.Add(new Param() { SeqNo = num.ToString(), ParVal = ((int)item).ToString("00"), ParmNm = item.GetDescription(), ParmEngNm = item.ToString() });
            }

            // PyFrqCdRightLst starts empty here. Skip's fallback to its first item needs at least
            // one entry.
            PyFrqCdRightLst = new ObservableCollection<Param>();
            DrvtWkCldIDLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("124679"));
            PyHolRlCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("125863"));

            CostDrcCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("114296"));

            // Submission is enabled once the lists are built.
            IsCanSubmit = true;
            MrgnTypeLst = new ObservableCollection<Param>();
            // Only the Current (活期) margin type is offered.
            MrgnTypeLst.Add(new Param() { SeqNo = "1", ParVal = "Current", ParmNm = "活期" });

            // The margin accounts are copied into a new collection, so later changes to one
            // collection do not add or remove items in the other. A null MarginAccountLst throws
            // here and is not caught.
            CstAccNoLst = new System.Collections.ObjectModel.ObservableCollection<CurrencyAccountModel>(MarginAccountLst);
            // Expiry counting starts from the current business date.
            ExDatStart = CurBusinessDate;
        }        
        #endregion
    }
}
