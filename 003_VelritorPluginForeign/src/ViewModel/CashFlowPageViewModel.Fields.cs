/*
 * Holds the state of a panel view model with four query areas: cash flow, forward transactions, FX
 * options and FX option portfolios. Each area keeps option lists of Param or currency items for
 * its filters, an observable result collection, and a plain list of group models kept apart from
 * the results. The three builder methods at the end turn an export model type into an ordered list
 * of columns. Each column pairs a header text with a getter and a setter for one property of that
 * model.
 */
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using GalaSoft.MvvmLight.Command;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        //data
        private CashFlowBiz cashFlowBiz = new CashFlowBiz();

        //------------------------
        // ui component
        //------------------------
        private DateTime fnMkTnDateDt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        
        /// <summary>
        /// Starts as an empty string, unlike the two texts below, which start as dash patterns.
        /// </summary>
        private string cstLevelCd = "";
        private string cstLevelDes = "- -/- -";
        private string reportTime = " --/--/--/--:--";
        /// <summary>
        /// A plain List, so adding to it raises no change notice for the UI, unlike the
        /// ObservableCollection fields below.
        /// </summary>
        private List<Param> cstRskTlrncCpyParam=new List<Param>();
        
        /// <summary>
        /// Filled with Param items and exposed as an ObservableCollection, so a bound view
        /// refreshes when items are added or removed.
        /// </summary>
        private ObservableCollection<Param> captialDirectionList = new ObservableCollection<Param>(); //collection
        private ObservableCollection<CcyVo> currencylist = new ObservableCollection<CcyVo>();   //row
        private ObservableCollection<CcyPairVo> currencypairlist = new ObservableCollection<CcyPairVo>();   //row
        private ObservableCollection<Param> exStDtlRmrkList = new ObservableCollection<Param>();   //row
        
        //--------------------------
        //现金流
        //--------------------------
        private Boolean? isCashFlowChkAll = false;                      //状态
        /// <summary>
        /// Cash flow result rows; each item is a CFDtlGroupModel group, not a single detail row.
        /// </summary>
        private ObservableCollection<CFDtlGroupModel> cashFlowList = new ObservableCollection<CFDtlGroupModel>();//表格
        /// <summary>
        /// Kept apart from cashFlowList as a plain List, so its contents never show in the bound
        /// grid.
        /// </summary>
        private List<CFDtlGroupModel> removeCFDtlGroupModel = new List<CFDtlGroupModel>();
        /// <summary>
        /// Starts as a new empty model rather than null, so it has a value before any row is
        /// chosen.
        /// </summary>
        private CFDtlGroupModel selectCashFlow = new CFDtlGroupModel();//显示selected

        /// <summary>
        /// Summary rows grouped by frequency, held separately from the detail groups in
        /// cashFlowList.
        /// </summary>
        private ObservableCollection<CFFrqGroupModel> sumFreqList = new ObservableCollection<CFFrqGroupModel>();//rows
        private ObservableCollection<Param> exchangeFreqList = new ObservableCollection<Param>();//rows


        //--------------------------
        //远期交易查询
        //--------------------------
        private string transactionType="1";

        /// <summary>
        /// Option list for the forward query area, kept beside the business type list below.
        /// </summary>
        private  ObservableCollection<Param> fnMkTnDrcCdList = new ObservableCollection<Param>();
        private  ObservableCollection<Param> fnMktBsnTpCdList = new ObservableCollection<Param>();

        /// <summary>
        /// Nullable, so besides true and false it can hold null, the third state a WPF three-state
        /// check box uses.
        /// </summary>
        private Boolean? isFwdTxnChkAll = false;    //全选
        /// <summary>
        /// Same pattern as removeCFDtlGroupModel, but for forward transaction groups.
        /// </summary>
        private List<FwdTxnGrpModel> removeFwdTxnGrpModel = new List<FwdTxnGrpModel>();

        /// <summary>
        /// Forward query results; the export columns for this area come from
        /// CreateFwdTxnPortColumn.
        /// </summary>
        private ObservableCollection<FwdTxnGrpModel> fwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>(); //查询结果

        //--------------------------
        //外汇期权查询
        //--------------------------
        private Boolean? isPdWtChkAll = false;  //全选
        /// <summary>
        /// The FX option area has this business type list as its only option list.
        /// </summary>
        private  ObservableCollection<Param> pdWtBsnTpCdList = new ObservableCollection<Param>();

        /// <summary>
        /// Same pattern as the other remove lists, for FX option groups.
        /// </summary>
        private List<PdWtTxnGrpModel> removePdWtTxnGrpModel = new List<PdWtTxnGrpModel>();

        /// <summary>
        /// FX option query results; CreatePdWtTxnPortColumn builds the export layout for this area.
        /// </summary>
        private ObservableCollection<PdWtTxnGrpModel> pdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>();  //查询结果

        //--------------------------
        //外汇期权组合查询
        //--------------------------
        private Boolean? isPdWtPrtflChkAll = false;     //全选
        /// <summary>
        /// Option list for portfolio types, used only by the option portfolio area.
        /// </summary>
        private ObservableCollection<Param> combinationTypeList = new ObservableCollection<Param>();

        /// <summary>
        /// Same pattern as the other remove lists, for option portfolio groups.
        /// </summary>
        private List<PdWtPrtflTxnGrpModel> removePdWtPrtflTxnGrpModel = new List<PdWtPrtflTxnGrpModel>();

        /// <summary>
        /// Option portfolio query results; CreatePdWtPrtflTxnPortColumn builds the export layout.
        /// </summary>
        private ObservableCollection<PdWtPrtflTxnGrpModel> pdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>();  //查询结果
        
        /// <summary>
        /// Builds eight columns for forward transaction export, in the order of the AddColumn
        /// calls.
        /// </summary>
        private List<Column<FwdTxnExportModel>> CreateFwdTxnPortColumn()
        {
            // A new generator is made on each call, so every call returns a separate column list.
            ArrColumnGenarator<FwdTxnExportModel> columnGenarator = new ArrColumnGenarator<FwdTxnExportModel>();
            // Each call passes the header, a getter that reads the property and a setter that
            // writes the same property back.
            columnGenarator.AddColumn("货币对", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            columnGenarator.AddColumn("交易方向", p => p.FnMkTnDrc, (p, value) => p.FnMkTnDrc = value);
            columnGenarator.AddColumn("交易日(近端)", p => p.TXNDT, (p, value) => p.TXNDT = value);
            columnGenarator.AddColumn("到期日(远端)", p => p.NrEndDlvDt, (p, value) => p.NrEndDlvDt = value);
            columnGenarator.AddColumn("远端货币1金额", p => p.ExgSetlFrnCyAmt, (p, value) => p.ExgSetlFrnCyAmt = value);
            columnGenarator.AddColumn("即期价格", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            columnGenarator.AddColumn("掉期点", p => p.FrCltFxTnCstSwpPtNum, (p, value) => p.FrCltFxTnCstSwpPtNum = value);
            columnGenarator.AddColumn("远期价格", p => p.FwdPrc, (p, value) => p.FwdPrc = value);
            return columnGenarator.Columns;
        }
        /// <summary>
        /// Builds eleven columns for FX option export, in call order.
        /// </summary>
        private List<Column<PdWtTxnExportModel>> CreatePdWtTxnPortColumn()
        {
            ArrColumnGenarator<PdWtTxnExportModel> columnGenarator = new ArrColumnGenarator<PdWtTxnExportModel>();
            columnGenarator.AddColumn("货币对", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            columnGenarator.AddColumn("期权类型", p => p.PdWtBsnTp, (p, value) => p.PdWtBsnTp = value);
            columnGenarator.AddColumn("交易方向", p => p.FnMkTnDrc, (p, value) => p.FnMkTnDrc = value);
            columnGenarator.AddColumn("交易日", p => p.TXNDT, (p, value) => p.TXNDT = value);
            columnGenarator.AddColumn("到期日", p => p.PrdWgtExpDt, (p, value) => p.PrdWgtExpDt = value);
            columnGenarator.AddColumn("外币名义本金", p => p.FrCltFxTnCcy1Amt, (p, value) => p.FrCltFxTnCcy1Amt = value);
            columnGenarator.AddColumn("人民币名义本金", p => p.FrCltFxTnCcys2Amt, (p, value) => p.FrCltFxTnCcys2Amt = value);
            columnGenarator.AddColumn("即期价格", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            columnGenarator.AddColumn("行权价", p => p.ExecPrc, (p, value) => p.ExecPrc = value);
            columnGenarator.AddColumn("期权费", p => p.PdWtFeeAmt, (p, value) => p.PdWtFeeAmt = value);
            columnGenarator.AddColumn("点数", p => p.CstPdWtFeePnt, (p, value) => p.CstPdWtFeePnt = value);
            return columnGenarator.Columns;
        }
        /// <summary>
        /// Builds thirteen columns: the eleven FX option columns, plus portfolio type and sequence
        /// number placed right after the currency pair.
        /// </summary>
        private List<Column<PdWtPrtflTxnExportModel>> CreatePdWtPrtflTxnPortColumn()
        {
            ArrColumnGenarator<PdWtPrtflTxnExportModel> columnGenarator = new ArrColumnGenarator<PdWtPrtflTxnExportModel>();
            columnGenarator.AddColumn("货币对", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            columnGenarator.AddColumn("组合类型", p => p.PdWtPrtflCt, (p, value) => p.PdWtPrtflCt = value);
            // The sequence column reads and writes RowID, which tells apart the rows within one
            // portfolio.
            columnGenarator.AddColumn("序号", p => p.RowID, (p, value) => p.RowID=value);
            columnGenarator.AddColumn("期权类型", p => p.PdWtBsnTp, (p, value) => p.PdWtBsnTp = value);
            columnGenarator.AddColumn("交易方向", p => p.FnMkTnDrc, (p, value) => p.FnMkTnDrc = value);
            columnGenarator.AddColumn("交易日", p => p.TXNDT, (p, value) => p.TXNDT = value);
            columnGenarator.AddColumn("到期日", p => p.PrdWgtExpDt, (p, value) => p.PrdWgtExpDt = value);
            columnGenarator.AddColumn("外币名义本金", p => p.FrCltFxTnCcy1Amt, (p, value) => p.FrCltFxTnCcy1Amt = value);
            columnGenarator.AddColumn("人民币名义本金", p => p.FrCltFxTnCcys2Amt, (p, value) => p.FrCltFxTnCcys2Amt = value);
            columnGenarator.AddColumn("即期价格", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            columnGenarator.AddColumn("行权价", p => p.ExecPrc, (p, value) => p.ExecPrc = value);
            columnGenarator.AddColumn("期权费", p => p.PdWtFeeAmt, (p, value) => p.PdWtFeeAmt = value);
            columnGenarator.AddColumn("点数", p => p.CstPdWtFeePnt, (p, value) => p.CstPdWtFeePnt = value);
            // Returns the generator's own Columns list, not a copy.
            return columnGenarator.Columns;
        }
    }
}
