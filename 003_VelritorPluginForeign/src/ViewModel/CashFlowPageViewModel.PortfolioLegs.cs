/*
 * Handles grid edits for combined foreign-exchange rows, where rows with the same PdWtPrtflID and
 * currency pair form a group told apart by PdWtPrtflSubID. The selection handlers rebuild a group
 * when its combination type changes, inserting new sub rows right after the edited row, and keep
 * the partners' business type and direction in step according to PdWtPrtflCtCd. Category "09"
 * groups hold three rows addressed by position, while the other categories hold a main row and one
 * partner. The date commands copy the trade or expiry date from SelectWtPrtflTxn to its partners,
 * and the amount helpers recompute price and amounts across the group. All of this works on the
 * shared PdWtPrtflTxnGrpList, and the selection handlers skip null rows and rows flagged
 * IsTeltevanData.
 */
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using Velritor.Plugin.Foreign.Model;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Data;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Runs when a row's currency pair changes. It clears the row's amounts, spot and execution
        /// prices and fee fields, then copies the new pair to every other row with the same
        /// PdWtPrtflID and clears their values too, so nothing priced for the old pair is kept.
        /// </summary>
        private void OnSelectCcyPair(PdWtPrtflTxnGrpModel selPdWtPrtflTxnGrpModel)
        {
            if (selPdWtPrtflTxnGrpModel == null || selPdWtPrtflTxnGrpModel.IsTeltevanData)
            {
                return;
            }

            selPdWtPrtflTxnGrpModel.FrCltFxTnCcy1Amt = "";
            selPdWtPrtflTxnGrpModel.FrCltFxTnCcy2Amt = "";
            selPdWtPrtflTxnGrpModel.SpotPrc = "";
            selPdWtPrtflTxnGrpModel.CstPdWtFeePnt = "";
            selPdWtPrtflTxnGrpModel.PdWtFeeAmt = "";
            selPdWtPrtflTxnGrpModel.ExecPrc = "";
            // Matching uses PdWtPrtflID only, not the currency pair, because the partners still
            // carry the old pair until the loop body overwrites it.
            foreach (var item in PdWtPrtflTxnGrpList.Where(n => n.PdWtPrtflSubID != selPdWtPrtflTxnGrpModel.PdWtPrtflSubID
                            && n.PdWtPrtflID == selPdWtPrtflTxnGrpModel.PdWtPrtflID))
            {
                item.CcyPairEngShtNm = selPdWtPrtflTxnGrpModel.CcyPairEngShtNm;

                item.FrCltFxTnCcy1Amt = "";
                item.FrCltFxTnCcy2Amt = "";
                item.SpotPrc = "";
                item.CstPdWtFeePnt = "";
                item.PdWtFeeAmt = "";
                item.ExecPrc = "";

            }
        }
        /// <summary>
        /// 改变外汇买入量/外汇卖出量(合并交易)
        /// </summary>
        public ICommand SelectCombinationCommand
        {
            get
            {
                // The command is created on first access and cached in the backing field, so every
                // binding gets the same instance.
                return selectCombinationCommand ?? (selectCombinationCommand = new RelayCommand<PdWtPrtflTxnGrpModel>(OnSelectCombination));
            }
        }

        /// <summary>
        /// 改变外汇买入量/外汇卖出量(合并交易)
        /// </summary>
        /// <param name="curSelPdWtPrtflTxn"></param>
        private void OnSelectCombination(PdWtPrtflTxnGrpModel curSelPdWtPrtflTxn)
        {
            // Rebuilds the selected row's group when its combination type changes. It clears the
            // entered values, removes the old partner rows and inserts fresh sub rows right after
            // the selected row.
            if (curSelPdWtPrtflTxn == null || curSelPdWtPrtflTxn.IsTeltevanData)
            {
                return;
            }

            // Makes the direction editable on the selected row; the "07" branch below turns it off
            // again.
            curSelPdWtPrtflTxn.IsFnMkTnDrcCd = true;

            curSelPdWtPrtflTxn.FrCltFxTnCcy1Amt = "";
            curSelPdWtPrtflTxn.FrCltFxTnCcy2Amt = "";
            curSelPdWtPrtflTxn.SpotPrc = "";
            curSelPdWtPrtflTxn.CstPdWtFeePnt = "";
            curSelPdWtPrtflTxn.PdWtFeeAmt = "";
            curSelPdWtPrtflTxn.ExecPrc = "";
            //如果为掉期，先删除掉一组合并数据，然后在当前行之后增加否则状态会出现差错
            if (curSelPdWtPrtflTxn.PdWtPrtflCtCd == "09")
            {
                // In the "09" branch only the first other row with the same ID and pair is
                // removed. If there is none, the method stops here, after the values above have
                // already been cleared.
                var cllTxnGrp = PdWtPrtflTxnGrpList.FirstOrDefault(n => n.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID
                                && n.CcyPairEngShtNm == curSelPdWtPrtflTxn.CcyPairEngShtNm
                                && n.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID);
                if (cllTxnGrp == null)
                {
                    return;
                }
                PdWtPrtflTxnGrpList.Remove(cllTxnGrp);

                // The position is taken after the removal because removing a row above the
                // selected one shifts it up. If the selected row is not in the list, IndexOf gives
                // -1, index becomes 0 and the new rows go to the top.
                int index = PdWtPrtflTxnGrpList.ToList().IndexOf(curSelPdWtPrtflTxn) + 1;

                // The selected row becomes row "1" of the trio, fixed to business type "11" and
                // direction "01", with its business type locked.
                curSelPdWtPrtflTxn.PdWtBsnTpCd = "11";

                curSelPdWtPrtflTxn.IsBsnTpCd = false;
                curSelPdWtPrtflTxn.FnMkTnDrcCd = "01";


                // Sub row "2" gets business type "10", left editable. Its direction is the first
                // FnMkTnDrcCdList value that differs from the selected row's "01".
                var nearWtPrtflTxn1 = new PdWtPrtflTxnGrpModel()
                {
                    IsChecked = curSelPdWtPrtflTxn.IsChecked,
                    IsSubData = true,//合并的子数据
                    CstID = this.CstID,//客户ID
                    PdWtPrtflInd = "1",//合并交易
                    CcyPairEngShtNm = curSelPdWtPrtflTxn.CcyPairEngShtNm,
                    PdWtPrtflCtCd = curSelPdWtPrtflTxn.PdWtPrtflCtCd,
                    PdWtPrtflID = curSelPdWtPrtflTxn.PdWtPrtflID,
                    PdWtPrtflSubID = "2",
                    PdWtBsnTpCd = "10",
                    FnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.FnMkTnDrcCd)?.ParVal,
                    IsBsnTpCd = true,
                    TXNDT = curSelPdWtPrtflTxn.TXNDT,
                    PrdWgtExpDt = curSelPdWtPrtflTxn.PrdWgtExpDt,
                    FrCltFxTnCcy1Amt = "",//外汇买入/卖出
                    FrCltFxTnCcy2Amt = "",//外汇卖入/买出
                    SpotPrc = "",//即期价
                    ExecPrc = "",//交易价
                    CstPdWtFeePnt = "",//交易费率(基点)
                    PdWtFeeAmt = "",//交易费用
                };
                // Sub row "3" gets the first PdWtBsnTpCdList value that is not "11", locked, and
                // shares the selected row's direction. OnSelectFnMkTnDrcCd relies on rows "1", "2"
                // and "3" sitting next to each other in that order.
                var nearWtPrtflTxn2 = new PdWtPrtflTxnGrpModel()
                {
                    IsChecked = curSelPdWtPrtflTxn.IsChecked,
                    IsSubData = true,
                    CstID = this.CstID,
                    PdWtPrtflInd = "1",
                    CcyPairEngShtNm = curSelPdWtPrtflTxn.CcyPairEngShtNm,
                    PdWtPrtflCtCd = curSelPdWtPrtflTxn.PdWtPrtflCtCd,
                    PdWtPrtflID = curSelPdWtPrtflTxn.PdWtPrtflID,
                    PdWtPrtflSubID = "3",
                    PdWtBsnTpCd = PdWtBsnTpCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.PdWtBsnTpCd)?.ParVal,
                    FnMkTnDrcCd = curSelPdWtPrtflTxn.FnMkTnDrcCd,
                    IsBsnTpCd = false,
                    TXNDT = curSelPdWtPrtflTxn.TXNDT,
                    PrdWgtExpDt = curSelPdWtPrtflTxn.PrdWgtExpDt,
                    FrCltFxTnCcy1Amt = "",//外汇买入/卖出
                    FrCltFxTnCcy2Amt = "",//外汇卖入/买出
                    SpotPrc = "",//即期价
                    ExecPrc = "",//交易价
                    CstPdWtFeePnt = "",//交易费率(基点)
                    PdWtFeeAmt = "",//交易费用
                };
                // Each new row gets its combo box lists before it is added to the collection.
                SetComboxList(nearWtPrtflTxn1);
                SetComboxList(nearWtPrtflTxn2);
                // When the selected row is last, both rows are appended in order.
                if (index == PdWtPrtflTxnGrpList.Count)
                {
                    PdWtPrtflTxnGrpList.Add(nearWtPrtflTxn1);
                    PdWtPrtflTxnGrpList.Add(nearWtPrtflTxn2);
                }
                else
                {
                    // Both inserts use the same index, so row "3" goes in first and row "2" lands
                    // ahead of it. For example, with the selected row at 4, row "2" ends at 5 and
                    // row "3" at 6.
                    PdWtPrtflTxnGrpList.Insert(index, nearWtPrtflTxn2);
                    PdWtPrtflTxnGrpList.Insert(index, nearWtPrtflTxn1);
                }
                return;
            }

            // For the other categories, every other row with the same ID and pair is removed, not
            // just one. The group is then rebuilt as the selected row plus a single sub row "2".
            var item = PdWtPrtflTxnGrpList.Where(n => n.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID
                            && n.CcyPairEngShtNm == curSelPdWtPrtflTxn.CcyPairEngShtNm
                            && n.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID).ToList();
            // ToList never returns null, so only the empty check matters. With no partner the
            // method stops after the clearing above.
            if (item == null || item.Count == 0)
            {
                return;
            }
            foreach (var nGrp in item)
            {
                PdWtPrtflTxnGrpList.Remove(nGrp);
            }
          
            // As in the "09" branch, the index is recomputed after the removals so the new row
            // follows the selected one.
            int idx = PdWtPrtflTxnGrpList.ToList().IndexOf(curSelPdWtPrtflTxn) + 1;

            // The business type is locked by default; the category branches below may reopen it.
            curSelPdWtPrtflTxn.IsBsnTpCd = false;

            var nearWtPrtflTxn = new PdWtPrtflTxnGrpModel()
            {
                IsChecked = curSelPdWtPrtflTxn.IsChecked,
                IsSubData = true,//合并的子数据
                CstID = this.CstID,//客户ID
                PdWtPrtflInd = "1",//合并交易
                CcyPairEngShtNm = curSelPdWtPrtflTxn.CcyPairEngShtNm,
                PdWtPrtflCtCd = curSelPdWtPrtflTxn.PdWtPrtflCtCd,
                PdWtPrtflID = curSelPdWtPrtflTxn.PdWtPrtflID,
                PdWtPrtflSubID = "2",
                TXNDT = curSelPdWtPrtflTxn.TXNDT,
                PrdWgtExpDt = curSelPdWtPrtflTxn.PrdWgtExpDt,
                FrCltFxTnCcy1Amt = "",//外汇买入/卖出
                FrCltFxTnCcy2Amt = "",//外汇卖入/买出
                SpotPrc = "",//即期价
                ExecPrc = "",//交易价
                CstPdWtFeePnt = "",//交易费率(基点)
                PdWtFeeAmt = "",//交易费用
            };

            // For "07", the selected row gets direction "02" and the partner "01". The partner
            // takes the first business type that differs from the selected row's. Both rows may
            // change business type, and neither may change direction.
            if (nearWtPrtflTxn.PdWtPrtflCtCd == "07")
            {
                curSelPdWtPrtflTxn.FnMkTnDrcCd = "02";
                nearWtPrtflTxn.FnMkTnDrcCd = "01";

                nearWtPrtflTxn.PdWtBsnTpCd = PdWtBsnTpCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.PdWtBsnTpCd)?.ParVal;
                curSelPdWtPrtflTxn.IsBsnTpCd = true;
                nearWtPrtflTxn.IsBsnTpCd = true;
                nearWtPrtflTxn.IsFnMkTnDrcCd = false;//禁用方向
                curSelPdWtPrtflTxn.IsFnMkTnDrcCd = false;

            }
            else if (nearWtPrtflTxn.PdWtPrtflCtCd == "05")
            {
                // For "05", the directions are "01" and "02", both rows share the selected row's
                // business type, and both keep it editable.
                curSelPdWtPrtflTxn.FnMkTnDrcCd = "01";
                nearWtPrtflTxn.FnMkTnDrcCd = "02";

                nearWtPrtflTxn.PdWtBsnTpCd = curSelPdWtPrtflTxn.PdWtBsnTpCd;
                curSelPdWtPrtflTxn.IsBsnTpCd = true;
                nearWtPrtflTxn.IsBsnTpCd = true;

            }
            else if (nearWtPrtflTxn.PdWtPrtflCtCd == "01")
            {
                // For "01", the directions are fixed to "01"/"02" and the business types to
                // "11"/"10", both locked. Any other category leaves the new row's direction and
                // business type unset here.
                curSelPdWtPrtflTxn.FnMkTnDrcCd = "01";
                nearWtPrtflTxn.FnMkTnDrcCd = "02";

                curSelPdWtPrtflTxn.PdWtBsnTpCd = "11";
                nearWtPrtflTxn.PdWtBsnTpCd = "10";

                curSelPdWtPrtflTxn.IsBsnTpCd = false;
                nearWtPrtflTxn.IsBsnTpCd = false;

            }
            SetComboxList(nearWtPrtflTxn);
            // If the selected row is last, the new row is appended; otherwise it is inserted
            // directly after it.
            if (idx == PdWtPrtflTxnGrpList.Count)
            {
                PdWtPrtflTxnGrpList.Add(nearWtPrtflTxn);
            }
            else
            {
                PdWtPrtflTxnGrpList.Insert(idx, nearWtPrtflTxn);
            }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public ICommand SelectPdWtBsnTpCdCommand
        {
            get
            {
                // The command is created on first access and cached in its backing field.
                return selectPdWtBsnTpCdCommand ?? (selectPdWtBsnTpCdCommand = new RelayCommand<PdWtPrtflTxnGrpModel>(OnSelectPdWtBsnTpCd));
            }
        }

        /// <summary>
        /// 业务类型(因为不平所以可以编辑)
        /// </summary>
        /// <param name="curSelPdWtPrtflTxn"></param>
        private void OnSelectPdWtBsnTpCd(PdWtPrtflTxnGrpModel curSelPdWtPrtflTxn)
        {
            // Acts only when the row's business type is editable (IsBsnTpCd). OnSelectCombination
            // sets this for "07" and "05" rows and for "09" row "2".
            if (curSelPdWtPrtflTxn == null || curSelPdWtPrtflTxn.IsTeltevanData || !curSelPdWtPrtflTxn.IsBsnTpCd)
            {
                return;
            }

            // For "07", the first partner with the same ID and pair gets a business type different
            // from the selected one. For "05", the partner gets the same one. Other categories,
            // including "09", change nothing here.
            if (curSelPdWtPrtflTxn.PdWtPrtflCtCd == "07")
            {
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID &&
                        item.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID
                        && item.CcyPairEngShtNm == curSelPdWtPrtflTxn.CcyPairEngShtNm)
                    {
                        item.PdWtBsnTpCd = PdWtBsnTpCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.PdWtBsnTpCd)?.ParVal;
                        break;
                    }
                }
            }

            else if (curSelPdWtPrtflTxn.PdWtPrtflCtCd == "05")
            {
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID
                        && item.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID
                        && item.CcyPairEngShtNm == curSelPdWtPrtflTxn.CcyPairEngShtNm)
                    {
                        item.PdWtBsnTpCd = curSelPdWtPrtflTxn.PdWtBsnTpCd;
                        break;
                    }
                }

            }


        }

        /// <summary>
        /// 交易方向
        /// </summary>
        public ICommand SelectFnMkTnDrcCdCommand
        {
            get
            {
                // The command is created on first access and cached in its backing field.
                return selectFnMkTnDrcCdCommand ?? (selectFnMkTnDrcCdCommand = new RelayCommand<PdWtPrtflTxnGrpModel>(OnSelectFnMkTnDrcCd));
            }
        }

        /// <summary>
        ///  交易方向
        /// </summary>
        private void OnSelectFnMkTnDrcCd(PdWtPrtflTxnGrpModel curSelPdWtPrtflTxn)
        {
            // Acts only once the direction is editable; the trailing comment says true means the
            // direction has been clicked.
            if (curSelPdWtPrtflTxn == null || curSelPdWtPrtflTxn.IsTeltevanData || !curSelPdWtPrtflTxn.IsFnMkTnDrcCd)//此时为true表示已经点击交易方向
            {
                return;
            }

            // "09" groups are addressed by position, assuming rows "1", "2" and "3" are adjacent
            // in that order as OnSelectCombination inserts them. Each branch returns silently when
            // a neighbour would fall outside the list.
            if (curSelPdWtPrtflTxn.PdWtPrtflCtCd == "09")
            {
                int curIndex = PdWtPrtflTxnGrpList.ToList().IndexOf(curSelPdWtPrtflTxn);
                // When row "1" picks direction D, row "2" gets the first list value other than D
                // and row "3" gets D. For example, with a two-value list, setting row 1 to "02"
                // gives rows 2 and 3 "01" and "02".
                if (curSelPdWtPrtflTxn.PdWtPrtflSubID == "1")
                {
                    if (curIndex + 2 >= PdWtPrtflTxnGrpList.Count)
                    {
                        return;
                    }
                    PdWtPrtflTxnGrpList[curIndex + 1].FnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.FnMkTnDrcCd)?.ParVal;//外汇交易方向
                    PdWtPrtflTxnGrpList[curIndex + 2].FnMkTnDrcCd = curSelPdWtPrtflTxn.FnMkTnDrcCd;//外汇交易方向
                }
                else if (curSelPdWtPrtflTxn.PdWtPrtflSubID == "2")
                {
                    // When row "2" picks D, row "1" gets the first value other than D and row "3"
                    // copies row "1", so rows 1 and 3 always match.
                    if (curIndex - 1 < 0 || curIndex + 1 >= PdWtPrtflTxnGrpList.Count)
                    {
                        return;
                    }
                    PdWtPrtflTxnGrpList[curIndex - 1].FnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.FnMkTnDrcCd)?.ParVal;//外汇交易方向
                    PdWtPrtflTxnGrpList[curIndex + 1].FnMkTnDrcCd = PdWtPrtflTxnGrpList[curIndex - 1].FnMkTnDrcCd;//外汇交易方向
                }
                // When row "3" picks D, row "2" gets the other value and row "1" gets D.
                if (curSelPdWtPrtflTxn.PdWtPrtflSubID == "3")
                {
                    if (curIndex - 2 < 0)
                    {
                        return;
                    }
                    PdWtPrtflTxnGrpList[curIndex - 1].FnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.FnMkTnDrcCd)?.ParVal;//外汇交易方向
                    PdWtPrtflTxnGrpList[curIndex - 2].FnMkTnDrcCd = curSelPdWtPrtflTxn.FnMkTnDrcCd;//外汇交易方向

                }
            }
            else
            {
                // For other categories, the first partner with the same ID and pair gets the first
                // direction that differs from the selected one. For "07", both rows' currency
                // amounts are also cleared.
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID
                        && item.CcyPairEngShtNm == curSelPdWtPrtflTxn.CcyPairEngShtNm
                        && item.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID)
                    {
                        item.FnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal != curSelPdWtPrtflTxn.FnMkTnDrcCd)?.ParVal;//外汇交易方向
                        if (curSelPdWtPrtflTxn.PdWtPrtflCtCd == "07")
                        {
                            curSelPdWtPrtflTxn.FrCltFxTnCcy1Amt = "";//外汇买入/卖出
                            curSelPdWtPrtflTxn.FrCltFxTnCcy2Amt = "";//外汇卖入/买出
                            item.FrCltFxTnCcy1Amt = "";//外汇买入/卖出
                            item.FrCltFxTnCcy2Amt = "";//外汇卖入/买出
                        }
                        break;

                    }
                }
            }



        }

        /// <summary>
        /// 合并加载
        /// </summary>
        public ICommand UpdataCombineStrtCommand
        {
            get
            {
                return updataCombineStrtCommand ?? (updataCombineStrtCommand = new RelayCommand(OnUpdataCombineStrt));
            }
        }

        /// <summary>
        ///  合并加载
        /// </summary>
        private void OnUpdataCombineStrt()
        {

            // Argument "0" selects the trade date.
            OnUpdataCombineTime("0");
        }

        /// <summary>
        /// Copies one date from SelectWtPrtflTxn to partner rows with the same category and
        /// PdWtPrtflID. "0" copies TXNDT, and any other value copies PrdWgtExpDt. Matching ignores
        /// the currency pair.
        /// </summary>
        private void OnUpdataCombineTime(string changeType)
        {
            if (SelectWtPrtflTxn == null || PdWtPrtflTxnGrpList.Count == 0)
            {
                return;
            }
            else
            {
                int i = 0;
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflCtCd == SelectWtPrtflTxn.PdWtPrtflCtCd
                      && item.PdWtPrtflID == SelectWtPrtflTxn.PdWtPrtflID
                      && item.PdWtPrtflSubID != SelectWtPrtflTxn.PdWtPrtflSubID)
                    {
                         
                        if (changeType == "0")
                        {
                            item.TXNDT = SelectWtPrtflTxn.TXNDT;
                        }
                        else
                        {
                            item.PrdWgtExpDt = SelectWtPrtflTxn.PrdWgtExpDt;
                        }
                        // Non-"09" groups stop after the first partner. "09" groups stop after the
                        // second, using counter i (0 on the first match, 1 on the second) to cover
                        // rows "2" and "3".
                        if (SelectWtPrtflTxn.PdWtPrtflCtCd != "09")
                        {
                            return;
                        }
                        if (i == 1)
                        {
                            return;
                        }
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 合并加载
        /// </summary>
        public ICommand UpdataCombineEndCommand
        {
            get
            {
                return updataCombineEndCommand ?? (updataCombineEndCommand = new RelayCommand(OnUpdataCombineEnd));
            }
        }

        /// <summary>
        /// 合并加载
        /// </summary>
        private void OnUpdataCombineEnd()
        {
            // Argument "1" selects the expiry date.
            OnUpdataCombineTime("1");
        }

        public ICommand CombineLostFocusCommand
        {
            get
            {

                // This command passes a string parameter to OnCombineLostFocusAction.
                return combineLostFocusCommand ?? (combineLostFocusCommand = new RelayCommand<string>(OnCombineLostFocusAction));
            }
        }

        /// <summary>
        /// Pushes SelectWtPrtflTxn's first-currency amount to partner rows with the same category
        /// and ID, then recalculates each through the two CalByCombine helpers. "07" rows are
        /// skipped entirely. SelectWtPrtflTxn must be set before this is called.
        /// </summary>
        private void UpdateOtherDataByFrCltFxTnCcy1Amt(decimal? FrCltFxTnCcy1Amt)
        {
            if (SelectWtPrtflTxn.PdWtPrtflCtCd != "07")
            {
                int i = 0;
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflCtCd == SelectWtPrtflTxn.PdWtPrtflCtCd
                      && item.PdWtPrtflID == SelectWtPrtflTxn.PdWtPrtflID
                      && item.PdWtPrtflSubID != SelectWtPrtflTxn.PdWtPrtflSubID)
                    {
                        item.FrCltFxTnCcy1Amt = SelectWtPrtflTxn.FrCltFxTnCcy1Amt;//外汇买入/卖出
                        // The parsed amount argument drives the recalculation, while the string
                        // copied on the line above is what the row displays.
                        CalByCombineFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt, item);
                        CalByCombineFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt, item);

                        // Uses the same stopping rule as OnUpdataCombineTime: one partner for
                        // non-"09" groups, two for "09".
                        if (SelectWtPrtflTxn.PdWtPrtflCtCd != "09")
                        {
                            return;
                        }
                        if (i == 1)
                        {
                            return;
                        }
                        i++;
                        ;
                    }
                }
            }
        }

        /// <summary>
        /// Acts for "07" only. It copies SelectWtPrtflTxn's execution price to the first partner
        /// with the same category and ID, then rederives one of the partner's amounts from the
        /// other.
        /// </summary>
        private void UpdateOtherDataByExecPrc()
        {
            decimal? ExecPrc = SelectWtPrtflTxn.ExecPrc.ToNullableDecimal(); ;
            if (SelectWtPrtflTxn.PdWtPrtflCtCd == "07")
            {
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    if (item.PdWtPrtflCtCd == SelectWtPrtflTxn.PdWtPrtflCtCd
                      && item.PdWtPrtflID == SelectWtPrtflTxn.PdWtPrtflID
                      && item.PdWtPrtflSubID != SelectWtPrtflTxn.PdWtPrtflSubID)
                    {
                        item.ExecPrc = SelectWtPrtflTxn.ExecPrc;

                        // A filled first amount takes priority: second = first × price, for
                        // example 1000 × 6.52345 = 6523.45. JPY pairs round to whole units, others
                        // to 2 decimals, with halves rounded away from zero. If either operand is
                        // null, the lifted product is null and nothing is written.
                        if (!string.IsNullOrEmpty(item.FrCltFxTnCcy1Amt))
                        {
                            decimal? temFrCltFxTnCcy2Amt = item.FrCltFxTnCcy1Amt.ToNullableDecimal() * ExecPrc;
                            if (temFrCltFxTnCcy2Amt != null)
                            {
                                int decimalCount = item.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                                item.FrCltFxTnCcy2Amt = Math.Round(temFrCltFxTnCcy2Amt.Value, decimalCount, MidpointRounding.AwayFromZero).ToString();
                            }
                        }
                        else if (!string.IsNullOrEmpty(item.FrCltFxTnCcy2Amt))
                        {
                            // Otherwise the first amount is rebuilt as second ÷ price, for example
                            // 6523.45 ÷ 6.52345 = 1000. A null or zero price leaves it unchanged.
                            decimal? temFrCltFxTnCcy2Amt = item.FrCltFxTnCcy2Amt.ToNullableDecimal();

                            if (ExecPrc != null && ExecPrc != 0 && temFrCltFxTnCcy2Amt != null)
                            {
                                decimal? temFrCltFxTnCcy1Amt = temFrCltFxTnCcy2Amt / ExecPrc;
                                int decimalCount = item.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                                item.FrCltFxTnCcy1Amt = Math.Round(temFrCltFxTnCcy1Amt.Value, decimalCount, MidpointRounding.AwayFromZero).ToString();
                            }
                        }
                        // Only the first matching partner is updated.
                        break;

                    }
                }
            }
        }
        /// <summary>
        /// Works from the new first amount passed in for updateWtPrtflTxn. If the row has a second
        /// amount, the price is derived as second ÷ first; otherwise an existing price yields a new
        /// second amount.
        /// </summary>
        private void CalByCombineFrCltFxTnCcy1Amt_1(decimal? FrCltFxTnCcy1Amt, PdWtPrtflTxnGrpModel updateWtPrtflTxn)
        {
            if (!string.IsNullOrEmpty(updateWtPrtflTxn.FrCltFxTnCcy2Amt))
            {
                // For example, 6523.45 ÷ 1000 = 6.52345, rounded to 6 decimals, or 8 for JPY
                // pairs. FrCltFxTnCcy1Amt must be non-null and non-zero here, because .Value on a
                // null quotient and decimal division by zero both throw.
                var  temFrCltFxTnCcy1Amt = updateWtPrtflTxn.FrCltFxTnCcy2Amt.ToNullableDecimal() / FrCltFxTnCcy1Amt;
                int decimalCount = updateWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                updateWtPrtflTxn.ExecPrc = Math.Round(temFrCltFxTnCcy1Amt.Value, decimalCount, MidpointRounding.AwayFromZero).ToString();
                // UpdateOtherDataByExecPrc reads the price of SelectWtPrtflTxn, not the one just
                // written, and acts only for "07" groups.
                UpdateOtherDataByExecPrc();
            }
            else if (!string.IsNullOrEmpty(updateWtPrtflTxn.ExecPrc))
            {
                // Second amount = first × price, always rounded to 2 decimals here whatever the
                // pair. Both operands must parse to a value for the cast to succeed.
                var temFrCltFxTnCcy2Amt = FrCltFxTnCcy1Amt * updateWtPrtflTxn.ExecPrc.ToNullableDecimal();
                updateWtPrtflTxn.FrCltFxTnCcy2Amt = Math.Round((decimal)temFrCltFxTnCcy2Amt, 2, MidpointRounding.AwayFromZero).ToString();
            }
        }
    }





}
