/*
 * Loads the cash flow page's reference data: currencies and currency pairs from the business
 * layer, fixed and parameter-driven code lists, and the customer's risk level. It builds a default
 * four-row summary frequency schedule from the trade date `fnMkTnDateDt`. Each row starts the day
 * after the previous row ends. When expired data is reported, it asks the user to confirm, then
 * removes the collected rows from the cash flow and three transaction lists and recomputes the
 * check-all and delete-button states. `InitDataList` must run before `InitSumFreqList`,
 * `SetComboxList` and `CustromSurvey`, because they read the lists it fills.
 */
using Allemex.Common;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551Z009;
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P1.P1030C005;
using Velritor.Plugin.Foreign.Bll;
using System.Linq;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0551Z001;
using Allemex.Communication.VO.P8.A0551Z002;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Communication.VO.P8.A0551Z005;
using Allemex.Communication.VO.P8.A0551Z008;
using Allemex.Communication.VO.P8.A0551Z010;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Communication.VO.P8.A0551Z011;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Frame.CommonControl;
using System.Windows;
using Velritor.Plugin.Foreign.View;
namespace Velritor.Plugin.Foreign.ViewModel
{    
    /// <summary>
    /// 现金流量
    /// </summary>
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region 私有方法


        /// <summary>
        /// 删除过期数据
        /// </summary>
        /// <param name="isExpiredData"></param>
        private void DeleteExpirdedData(bool isExpiredData)
        {
            // When the flag is false the method does nothing. When it is true, the state refresh
            // below runs even if the user cancels the dialog.
            if(isExpiredData)
            {
                // On OK, the rows already gathered in the four remove lists are taken out of the
                // matching page lists.
                if(ConfirmMessageBox.ShowConfirm("录入信息中含有过期数据，请确认是否需要系统自动删除？") == MessageBoxResult.OK)
                {
                    foreach(CFDtlGroupModel model in removeCFDtlGroupModel)
                    {
                        this.CashFlowList.Remove(model);
                    }
                    foreach(FwdTxnGrpModel model in removeFwdTxnGrpModel)
                    {
                        this.FwdTxnGrpList.Remove(model);
                    }
                    foreach(PdWtTxnGrpModel model in removePdWtTxnGrpModel)
                    {
                        this.PdWtTxnGrpList.Remove(model);
                    }
                    foreach(PdWtPrtflTxnGrpModel model in removePdWtPrtflTxnGrpModel)
                    {
                        this.PdWtPrtflTxnGrpList.Remove(model);
                    }
                    // Only the first frequency row is checked. If its start date is missing or
                    // earlier than the trade date, the whole schedule is rebuilt from the trade
                    // date.
                    if (this.SumFreqList != null && this.SumFreqList.Count() > 0)
                    {
                        CFFrqGroupModel model = this.SumFreqList[0];
                        if(!model.TxnSrtDt.HasValue || model.TxnSrtDt.Value < this.fnMkTnDateDt)
                        {
                            this.InitSumFreqList();
                        }
                    }
                }
                // This runs whatever the dialog answer was, whenever expired cash flow rows were
                // collected.
                if (this.removeCFDtlGroupModel.Count > 0)
                {
                    FreqAddColumnByCcy();
                }
                // In this branch the cash flow check-all ends disabled and unticked, and the
                // delete button is disabled.
                if (this.CashFlowList == null || this.CashFlowList.Count == 0)
                {
                    this.ChkAllCFIsEnable = this.CashFlowList == null ? false : (this.CashFlowList.Count() > 0);
                    this.IsCashFlowChkAll = false;
                    this.DeleteCashFlowBtnEnable = false;
                }else
                {
                    FreqAddColumnByCcy();
                    this.ChkAllCFIsEnable =  true;
                }
                // Same pattern for each transaction list: its check-all is enabled only while the
                // list has rows, and an empty list also clears its check-all tick.
                if(this.FwdTxnGrpList == null || this.FwdTxnGrpList.Count == 0)
                {
                    this.ChkAllFwdTxnIsEnable = false;
                    this.IsFwdTxnChkAll = false;
                }else
                {
                    this.ChkAllFwdTxnIsEnable = true;
                }
                if (this.PdWtTxnGrpList == null || this.PdWtTxnGrpList.Count == 0)
                {
                    this.ChkAllPdWtIsEnable = false;
                    this.IsPdWtChkAll = false;
                }else
                {
                    this.ChkAllPdWtIsEnable = true;
                }
                if (this.PdWtPrtflTxnGrpList == null || this.PdWtPrtflTxnGrpList.Count == 0)
                {
                    this.ChkAllPdWtPrtflIsEnable = false;
                    this.IsPdWtPrtflChkAll = false;
                }else
                {
                    this.ChkAllPdWtPrtflIsEnable = true;
                }
                // Delete-transaction is enabled only when at least one row is checked in the list
                // that matches `TransactionType`. Type "1" uses the forward list, "2" the PdWt
                // list and "3" the portfolio list. Any other value leaves the button state
                // unchanged.
                if (this.TransactionType == "1")
                {
                    this.DelTransBtnEnable = this.FwdTxnGrpList.Count(n => n.IsChecked) > 0;
                }
                else if (this.TransactionType == "2")
                {
                    this.DelTransBtnEnable = this.PdWtTxnGrpList.Count(n => n.IsChecked) > 0;
                }
                else if (this.TransactionType == "3")
                {
                    this.DelTransBtnEnable = this.PdWtPrtflTxnGrpList.Count(n => n.IsChecked) > 0;
                }
            }
        }


        /// <summary>
        /// 设置下拉列表
        /// </summary>
        /// <param name="itemUi"></param>
        private void SetComboxList(PdWtPrtflTxnGrpModel itemUi)
        {
            // Each row gets new `Param` objects copying four fields, so a row's drop-downs never
            // share instances with the page-level lists or with other rows.
            itemUi.CombinationTypeList = new ObservableCollection<Param>();
            foreach (var item in this.CombinationTypeList)
            {
                itemUi.CombinationTypeList.Add(new Param { ParVal = item.ParVal, SeqNo = item.SeqNo, ParmNm = item.ParmNm, ParmEngNm = item.ParmEngNm });
            }

            itemUi.PdWtBsnTpCdList = new ObservableCollection<Param>();
            foreach (var item in this.PdWtBsnTpCdList)
            {
                itemUi.PdWtBsnTpCdList.Add(new Param { ParVal = item.ParVal, SeqNo = item.SeqNo, ParmNm = item.ParmNm, ParmEngNm = item.ParmEngNm });
            }

            //交易方向
            itemUi.FnMkTnDrcCdList = new ObservableCollection<Param>();
            foreach (var item in this.FnMkTnDrcCdList)
            {
                itemUi.FnMkTnDrcCdList.Add(new Param { ParVal = item.ParVal, SeqNo = item.SeqNo, ParmNm = item.ParmNm, ParmEngNm = item.ParmEngNm });
            }
        }
        /// <summary>
        /// 初始化币种
        /// </summary>
        void InitCurrency()
        {
            //获取初始化的币种信息
            var response = cashFlowBiz.GetCashFlowCcyPair();
            // A null response leaves both lists as they were. A non-null response always replaces
            // both, with empty collections when its groups are null or empty.
            if(response != null)
            {
                //币种
                this.CurrencyList = new ObservableCollection<CcyVo>();
                if(response.CCYGUP != null && response.CCYGUP.Count >0)
                {
                    foreach(var item in response.CCYGUP)
                    {
                        // Field values are copied into the view model's own `CcyVo`, so the
                        // response objects are not kept.
                        var ccyVo = new CcyVo
                        {
                            CcyCd = item.CcyCd,
                            CcyEngCd = item.CcyEngCd,
                            RsrvSnBit = item.RsrvSnBit,
                            CrBtModCd = item.CrBtModCd,
                            Dsc = item.Dsc,
                        };
                        this.CurrencyList.Add(ccyVo);
                    }
                }
                //币种对列表
                this.CurrencyPairList = new ObservableCollection<CcyPairVo>();
                if (response.CCYPAIRGUP != null && response.CCYPAIRGUP.Count > 0)
                {
                    foreach (var item in response.CCYPAIRGUP)
                    {
                        // Currency pair fields are copied one by one into a new `CcyPairVo` for
                        // the same reason.
                        var ccyPairVo = new CcyPairVo
                        {
                            FXPrcDetrModCd = item.FXPrcDetrModCd,
                            FnMkTnTpCd = item.FnMkTnTpCd,
                            CcyPairEngShtNm = item.CcyPairEngShtNm,
                            Dsc = item.Dsc,
                            CmdtyCcyCd = item.CmdtyCcyCd,
                            ValCcyCd = item.ValCcyCd,
                            SpotExrtSnbit = item.SpotExrtSnbit,
                            FwdPrcDecdgtVal = item.FwdPrcDecdgtVal,
                            CashSnBit = item.CashSnBit,
                            RsrvSnBit = item.RsrvSnBit,
                            CrBtModCd = item.CrBtModCd,
                            AgrmdcmlCrBtModCd = item.AgrmdcmlCrBtModCd,
                            OfrdCcyEngCd = item.OfrdCcyEngCd,
                            OfrCcyEngCd = item.OfrCcyEngCd,
                            CndVal1Dsc = item.CndVal1Dsc,
                            CndVal2Dsc = item.CndVal2Dsc
                        };
                        this.CurrencyPairList.Add(ccyPairVo);
                    }
                }

            }
        }

        /// <summary>
        /// 初始化各类型数据列表
        /// </summary>
        void InitDataList()
        {
            //资金流向
            this.CaptialDirectionList = new ObservableCollection<Param>();
            // Fixed two-entry lists with hard-coded codes "01" and "02".
            this.CaptialDirectionList.Add(new Param { ParVal = "01", SeqNo = "1", ParmNm = "流入" });
            this.CaptialDirectionList.Add(new Param { ParVal = "02", SeqNo = "2", ParmNm = "流出" });
            //交易方向
            this.FnMkTnDrcCdList = new ObservableCollection<Param>();
            this.FnMkTnDrcCdList.Add(new Param { ParVal = "01", SeqNo = "1", ParmNm = "买入" });
            this.FnMkTnDrcCdList.Add(new Param { ParVal = "02", SeqNo = "2", ParmNm = "卖出" });
            //结售汇代码
            this.FnMktBsnTpCdList = new ObservableCollection<Param>();
            this.FnMktBsnTpCdList.Add(new Param { ParVal = "01", SeqNo = "1", ParmNm = "结汇" });
            this.FnMktBsnTpCdList.Add(new Param { ParVal = "02", SeqNo = "2", ParmNm = "售汇" });

            //交易因子代码：现金流量表--收支信息
            var dataList = ParamHandler.Instance.GetParamBySrcEntId("103208");
            // The parameter rows for this source id are turned into an observable collection for
            // binding.
            this.ExStDtlRmrkList = ParamHelper.ToObservableCollectionWithClone(dataList,true);

            //分期频率
            this.ExchangeFreqList = new ObservableCollection<Param>();
            // Order matters: `InitSumFreqList` reads entries 0 to 3 by index as day, month,
            // quarter and year, and builds each row's option set from index ranges.
            this.ExchangeFreqList.Add(new Param { ParVal = "01", SeqNo = "1", ParmNm = "日",ParmEngNm="Day" });
            this.ExchangeFreqList.Add(new Param { ParVal = "02", SeqNo = "2", ParmNm = "月",ParmEngNm="Mo" });
            this.ExchangeFreqList.Add(new Param { ParVal = "03", SeqNo = "3", ParmNm = "季",ParmEngNm="Ssn" });
            this.ExchangeFreqList.Add(new Param { ParVal = "04", SeqNo = "4", ParmNm = "年",ParmEngNm="Yr" });

            //互换业务类型
            var pdWtBsnTpCdList = ParamHandler.Instance.GetParamBySrcEntId("128804");
            this.PdWtBsnTpCdList = ParamHelper.ToObservableCollectionWithClone(pdWtBsnTpCdList, true);

            //组合类型
            var combinationTypeList = ParamHandler.Instance.GetParamBySrcEntId("156698");
            this.CombinationTypeList = ParamHelper.ToObservableCollectionWithClone(combinationTypeList, true);
            //客户风险等级
            this.cstRskTlrncCpyParam = ParamHandler.Instance.GetParamBySrcEntId("114593");
        }

        /// <summary>
        /// 查询客户分级
        /// </summary>
        void CustromSurvey()
        {
            // The query is made for the current customer id, with the operation type code set as
            // shown.
            var requst = new RequestA0052IQ01 { MnpltTpCd = "02", CstID = this.CstID };
            var resulst = cashFlowBiz.GetCustomSurvery(requst);
            // A null result leaves the level code and description unchanged.
            if(resulst != null)
            {
                this.CstLevelCd = resulst.CstRskTlrncCpyCd;
                // The level code is also stored on the shared listener instance, so code reading
                // it there sees the same value.
                InvestReportSaveMsgListener.Instance.CstLevelCd = resulst.CstRskTlrncCpyCd;
                // The placeholder stays when the code is empty or the parameter list is
                // unavailable. If the code is present but not found, `FirstOrDefault` returns null
                // and the description becomes null rather than the placeholder.
                this.CstLevelDes = "- -/- - ";
                if(!string.IsNullOrEmpty(this.CstLevelCd) && this.cstRskTlrncCpyParam != null && this.cstRskTlrncCpyParam.Count > 0)
                {
                    var riskLevel = this.cstRskTlrncCpyParam.FirstOrDefault(n => n.ParVal == this.CstLevelCd);
                    this.CstLevelDes = riskLevel?.ParmNm;
                }
            }
        }
        /// <summary>
        /// 初始化飞期列表
        /// </summary>
        private void InitSumFreqList()
        {
            // Previous rows are discarded. The overload below appends four rows to this fresh
            // collection.
            this.SumFreqList = new ObservableCollection<CFFrqGroupModel>();
            // The four branches cover every month/day combination, so exactly one runs. For
            // example, month 10 and day 25 give (false, false).
            if (fnMkTnDateDt.Month <= 9  && fnMkTnDateDt.Day <= 20)//当前月份小于等于9且当前日期小于等于20
            {
                InitSumFreqList(true, true);
            }
            else if (fnMkTnDateDt.Month > 9 && fnMkTnDateDt.Day <= 20)//当前月份大于9且当前日期小于等于20
            {
                InitSumFreqList(false, true);
            }
            else if (fnMkTnDateDt.Month <= 9  && fnMkTnDateDt.Day > 20)//当前月份小于等于9且当前日期大于20
            {
                InitSumFreqList(true, false);
            }
            else if (fnMkTnDateDt.Month > 9 && fnMkTnDateDt.Day > 20)//当前月份大于9且当前日期大于20
            {
                InitSumFreqList(false, false);
            }
        }



        /// <summary>
        /// 初始化飞期列表
        /// </summary>
        /// <param name="less9M">是否小于等于9月</param>
        /// <param name="less20D">是否小于等于20号</param>
        private void InitSumFreqList(bool less9M, bool less20D)
        {
            // Row 0 starts on the trade date itself.
            var tmpDt = fnMkTnDateDt;
            //1）第1条频率记录按月算则，成交日往后顺延两个月再计算到指定的业务月底。
            //如果是按A计算，则在延续上月底的基础上多增加1个月；如果是按B计算，则成交日延续到两个月后的月底。
            //2）如果成交日为当月20号及以前则选择第一种方式，如果是20号以后则选择第二种方式。
            var tmpDtEnd = CalculateTxnTmDt("02", tmpDt, 1);
            // When the trade day is after the 20th, the end moves one month later and snaps to
            // that month's last day via `DaysInMonth`. For example, an end in month 5 becomes day
            // 30 of month 6.
            if (!less20D)
            {
                tmpDtEnd = tmpDtEnd.AddMonths(1);
                int days = DateTime.DaysInMonth(tmpDtEnd.Year, tmpDtEnd.Month);
                tmpDtEnd = new DateTime(tmpDtEnd.Year, tmpDtEnd.Month, days);
            }

            // Row 0 takes its default code from index 0 and is offered all four frequencies.
            AddData2FreqList(0, tmpDt, tmpDtEnd, this.ExchangeFreqList[0].ParVal, this.ExchangeFreqList);



            //2）第2条频率记录按半年计算，其成交日为第1条频率记录的结束日。成交日往后顺延1天，
            //如果成交日为3月31日（含），则期限为到当年九月底；如果成交日为10月1日及以后，则为期限为次年3月底。
            var freqCollection2 = new ObservableCollection<Param>();
            // Row 1 starts the day after row 0 ends, so the rows chain without gaps.
            tmpDt = tmpDtEnd.AddDays(1);
            freqCollection2.Add(this.ExchangeFreqList[0]);
            // Options: day is always offered. Month is added only when the start falls on the 1st.
            // Quarter is also added when that month is 1, 4, 7 or 10 (`Month % 3 == 1`), and year
            // when it is 1. A start on day 1 of month 7 gives day, month and quarter.
            if (tmpDt.Day == 1)
            {
                freqCollection2.Add(this.ExchangeFreqList[1]);
                if (tmpDt.Month % 3 == 1)
                {
                    freqCollection2.Add(this.ExchangeFreqList[2]);
                }
                if (tmpDt.Month == 1)
                {
                    freqCollection2.Add(this.ExchangeFreqList[3]);
                }
            }
            // This branch handles trade months after September.
            if (!less9M)//当前月份大于9月,取下一年3月31日
            {
                // If row 1 still starts in the trade year, its end is the "04" result moved three
                // months on. If it has rolled into the next year, the end is 31 March of that
                // year.
                if (tmpDt.Year == fnMkTnDateDt.Year)
                {
                    tmpDtEnd = CalculateTxnTmDt("04", tmpDt, 1);
                    tmpDtEnd = tmpDtEnd.AddMonths(3);
                }
                else
                {
                    tmpDtEnd = new DateTime(tmpDt.Year, 3, 31);
                }
                // This snaps the end to its month's last day, since `AddMonths` can land earlier.
                // For example, day 30 of month 9 plus three months gives day 30 of month 12, which
                // becomes day 31.
                int days = DateTime.DaysInMonth(tmpDtEnd.Year, tmpDtEnd.Month);
                tmpDtEnd = new DateTime(tmpDtEnd.Year, tmpDtEnd.Month, days);
            }
            else
            {
                tmpDtEnd = CalculateTxnTmDt("04", tmpDt, 1);
            }

            // Row 1 defaults to the code at index 1.
            AddData2FreqList(1, tmpDt, tmpDtEnd, this.ExchangeFreqList[1].ParVal, freqCollection2);

            //3）第3条频率记录按季度计算，其成交日为第2条频率记录的结束日。成交日往后顺延1天。
            var freqCollection3 = new ObservableCollection<Param>();
            // Row 2 is offered month, quarter and year (indices 1 to 3). These are the same
            // `Param` instances as `ExchangeFreqList`, not copies.
            for (int i = 1; i < this.ExchangeFreqList.Count; i++)
            {
                freqCollection3.Add(this.ExchangeFreqList[i]);
            }
            // Row 2 starts one day after row 1 ends and uses the same "04" call with a count of 1.
            tmpDt = tmpDtEnd.AddDays(1);
            tmpDtEnd = CalculateTxnTmDt("04", tmpDt, 1);
            AddData2FreqList(2, tmpDt, tmpDtEnd, this.ExchangeFreqList[2].ParVal, freqCollection3);

            //4）第4条频率记录按年计算，其成交日为第3条频率记录的结束日。成交日往后顺延1天。
            var freqCollection4 = new ObservableCollection<Param>();
            // Row 3 is offered only quarter and year (indices 2 and 3).
            for (int i = 2; i < this.ExchangeFreqList.Count; i++)
            {
                freqCollection4.Add(this.ExchangeFreqList[i]);
            }
            tmpDt = tmpDtEnd.AddDays(1);
            // Row 3 passes a count of 2 where the earlier rows pass 1.
            tmpDtEnd = CalculateTxnTmDt("04", tmpDt, 2);
            AddData2FreqList(3, tmpDt, tmpDtEnd, this.ExchangeFreqList[3].ParVal, freqCollection4);
        }

        /// <summary>
        /// 添加一条记录到分期频率列表中
        /// </summary>
        /// <param name="rowid"></param>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <param name="parVal"></param>
        /// <param name="freq"></param>
        private void AddData2FreqList(int rowid, DateTime dtstart, DateTime dtend, string parVal, ObservableCollection<Param> freq)
        {
            // `RowID` records the row's position, 0 to 3. `SumFreqList` must already exist, and
            // only the parameterless `InitSumFreqList` creates it.
            var model = new CFFrqGroupModel
            {
                RowID = rowid,
                CFSmyFrqCd = parVal,
                FreqList = freq,
                TxnSrtDt= dtstart,
                TxnTmDt= dtend,
            };
            this.SumFreqList.Add(model);
        }
        #endregion




        /// <summary>
        /// 属性变化处理
        /// </summary>
        /// <param name="propertyName">变量名</param>
        protected override void PropertyChangedEx(string propertyName)
        {
            //处理属性变化事件
            if (propertyName == "SelectSumFreq")
            {
                // Delete-frequency stays enabled only while a frequency row is selected.
                this.DelFreqBtnEnable = this.SelectSumFreq != null ? true : false;
            } else if (propertyName == "TransactionType")
            {
                // This recomputes when the type switches, so the button follows the checked rows
                // of the list for the new type. The same mapping is used in `DeleteExpirdedData`.
                if (this.TransactionType == "1")
                {
                    this.DelTransBtnEnable = this.FwdTxnGrpList.Count(n => n.IsChecked) > 0;
                }
                else if (this.TransactionType == "2")
                {
                    this.DelTransBtnEnable = this.PdWtTxnGrpList.Count(n => n.IsChecked) > 0;
                }
                else if (this.TransactionType == "3")
                {
                    this.DelTransBtnEnable = this.PdWtPrtflTxnGrpList.Count(n => n.IsChecked) > 0;
                }
            }
        }

        #region //自定义报表
        /// <summary>
        /// 获取现金流量列表列名
        /// </summary>
        /// <returns></returns>
        private List<Column<CFDtlGrpVo>> CreateCFDtlLoadColumn()
        {
            // Each `AddColumn` pairs a column name with a getter and a setter lambda on
            // `CFDtlGrpVo`. The generator's `Columns` list is returned.
            var generator = new ArrColumnGenarator<CFDtlGrpVo>();
            generator.AddColumn("Orig_CcyCd", p => p.OrigCcyCd, (p, value) => { p.OrigCcyCd = value; });
            generator.AddColumn("FnMkTn_Drc_Cd", p => p.FnMkTnDrcCd, (p, value) => { p.FnMkTnDrcCd = value; });
            generator.AddColumn("Each_CF_Amt", p => p.EachCFAmt, (p, value) => { p.EachCFAmt = value; });
            generator.AddColumn("CF_Dt", p => p.CFDt, (p, value) => { p.CFDt = value; });
            generator.AddColumn("ExSt_Dtl_Use_Dsc", p => p.ExStDtlUseDsc, (p, value) => { p.ExStDtlUseDsc = value; });
            return generator.Columns;
        }

        /// <summary>
        /// 获取现金流分组飞期交易列表列名
        /// </summary>
        /// <returns></returns>
        private List<Column<CFFrqLoadModel>> CreateCFFrqLoadColumn()
        {
            // Same mapping for frequency rows, on `CFFrqLoadModel`, covering agreement number,
            // frequency code, start and end dates, currency pair and target price.
            var generator = new ArrColumnGenarator<CFFrqLoadModel>();
            generator.AddColumn("AR_MdSN", p => p.ARMdSN, (p, value) => { p.ARMdSN = value; });
            generator.AddColumn("CF_Smy_Frq_Cd", p => p.CFSmyFrqCd, (p, value) => { p.CFSmyFrqCd = value; });
            generator.AddColumn("Txn_SrtDt", p => p.TxnSrtDt, (p, value) => { p.TxnSrtDt = value; });
            generator.AddColumn("Txn_TmDt", p => p.TxnTmDt, (p, value) => { p.TxnTmDt = value; });
            generator.AddColumn("CcyPair_EngShtNm", p => p.CcyPairEngShtNm, (p, value) => { p.CcyPairEngShtNm = value; });
            generator.AddColumn("Trgt_Prc", p => p.TrgtPrc, (p, value) => { p.TrgtPrc = value; });
            return generator.Columns;
        }

        #endregion
    }
}
