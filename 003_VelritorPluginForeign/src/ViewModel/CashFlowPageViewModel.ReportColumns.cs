/*
 * Builds the column definitions for three transaction grids, one for each row type: FwdTxnGroup,
 * PdWtTxnGroup and PdWtPrtflTxnGroup. Each method creates its own ArrColumnGenarator and registers
 * every column as a string key plus a getter and a setter lambda bound to one property of the row
 * type. It then returns the generator's Columns list. The three methods share no fields, so they
 * can be called in any order.
 */
using System.Collections.Generic;

using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Common.Utils;
using Velritor.Plugin.Foreign.View;
using Allemex.Common;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 创建外汇交易列表Column
        /// </summary>
        private List<Column<FwdTxnGroup>> CreateFwdTxnLoadColumn()
        {
            // The generator is local to this call and is dropped once its Columns are returned.
            ArrColumnGenarator<FwdTxnGroup> arrColumnGen = new ArrColumnGenarator<FwdTxnGroup>();

            // Each key spells the property name with underscores, so FrClt_FnMkTn_AR_ID pairs with
            // FrCltFnMkTnARID. When adding a column, point both lambdas at the same property, or
            // values will be read from one field and written to another.
            arrColumnGen.AddColumn("FrClt_FnMkTn_AR_ID", p => p.FrCltFnMkTnARID, (p, value) => p.FrCltFnMkTnARID = value);
            arrColumnGen.AddColumn("CcyPair_EngShtNm", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            arrColumnGen.AddColumn("FnMkt_Bsn_TpCd", p => p.FnMktBsnTpCd, (p, value) => p.FnMktBsnTpCd = value);
            arrColumnGen.AddColumn("FnMkTn_Drc_Cd", p => p.FnMkTnDrcCd, (p, value) => p.FnMkTnDrcCd = value);
            // TXN_DT, CcyPair_EngShtNm, FnMkTn_Drc_Cd and Spot_Prc appear with the same spelling
            // in all three methods.
            arrColumnGen.AddColumn("TXN_DT", p => p.TXNDT, (p, value) => p.TXNDT = value);
            arrColumnGen.AddColumn("NrEnd_Dlv_Dt", p => p.NrEndDlvDt, (p, value) => p.NrEndDlvDt = value);
            arrColumnGen.AddColumn("Dstl_Dlv_Dt", p => p.DstlDlvDt, (p, value) => p.DstlDlvDt = value);
            arrColumnGen.AddColumn("ExgSetl_FrnCy_Amt", p => p.ExgSetlFrnCyAmt, (p, value) => p.ExgSetlFrnCyAmt = value);
            arrColumnGen.AddColumn("Spot_Prc", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            arrColumnGen.AddColumn("FrCltFxTnCstSwpPt_Num", p => p.FrCltFxTnCstSwpPtNum, (p, value) => p.FrCltFxTnCstSwpPtNum = value);
            arrColumnGen.AddColumn("Fwd_Prc", p => p.FwdPrc, (p, value) => p.FwdPrc = value);

            // Eleven columns are registered here, against sixteen in each of the two methods
            // below.
            return arrColumnGen.Columns;
        }


        /// <summary>凭证交易创建Column</summary>
        private List<Column<PdWtTxnGroup>> CreatePdWtTxnLoadColumn()
        {
            ArrColumnGenarator<PdWtTxnGroup> arrColumnGen = new ArrColumnGenarator<PdWtTxnGroup>();

            // PdWtTxnGroup and PdWtPrtflTxnGroup get the same sixteen keys; only the order of the
            // first seven differs.
            arrColumnGen.AddColumn("OTCPrWgtAR_ID", p => p.OTCPrWgtARID, (p, value) => p.OTCPrWgtARID = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_CtCd", p => p.PdWtPrtflCtCd, (p, value) => p.PdWtPrtflCtCd = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_ID", p => p.PdWtPrtflID, (p, value) => p.PdWtPrtflID = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_Ind", p => p.PdWtPrtflInd, (p, value) => p.PdWtPrtflInd = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_Sub_ID", p => p.PdWtPrtflSubID, (p, value) => p.PdWtPrtflSubID = value);
            // In this list CcyPair_EngShtNm follows the portfolio columns. The portfolio-trade
            // list puts it second and registers PdWt_Prtfl_Ind before PdWt_Prtfl_ID.
            arrColumnGen.AddColumn("CcyPair_EngShtNm", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            arrColumnGen.AddColumn("PdWt_Bsn_TpCd", p => p.PdWtBsnTpCd, (p, value) => p.PdWtBsnTpCd = value);
            arrColumnGen.AddColumn("FnMkTn_Drc_Cd", p => p.FnMkTnDrcCd, (p, value) => p.FnMkTnDrcCd = value);
            arrColumnGen.AddColumn("TXN_DT", p => p.TXNDT, (p, value) => p.TXNDT = value);
            arrColumnGen.AddColumn("PrdWgtExp_Dt", p => p.PrdWgtExpDt, (p, value) => p.PrdWgtExpDt = value);
            // The two currency amounts are separate columns, each bound to its own property.
            arrColumnGen.AddColumn("FrClt_FxTn_Ccy_1_Amt", p => p.FrCltFxTnCcy1Amt, (p, value) => p.FrCltFxTnCcy1Amt = value);
            arrColumnGen.AddColumn("FrClt_FxTn_Ccy_2_Amt", p => p.FrCltFxTnCcy2Amt, (p, value) => p.FrCltFxTnCcy2Amt = value);
            arrColumnGen.AddColumn("Spot_Prc", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            arrColumnGen.AddColumn("Exec_Prc", p => p.ExecPrc, (p, value) => p.ExecPrc = value);
            arrColumnGen.AddColumn("Cst_PdWt_Fee_Pnt", p => p.CstPdWtFeePnt, (p, value) => p.CstPdWtFeePnt = value);
            arrColumnGen.AddColumn("PdWt_Fee_Amt", p => p.PdWtFeeAmt, (p, value) => p.PdWtFeeAmt = value);
            return arrColumnGen.Columns;
        }

        /// <summary>凭证产品交易创建Column</summary>
        private List<Column<PdWtPrtflTxnGroup>> CreatePdWtPrtflTxnLoadColumn()
        {
            ArrColumnGenarator<PdWtPrtflTxnGroup> arrColumnGen = new ArrColumnGenarator<PdWtPrtflTxnGroup>();

            // This method uses the same key set as CreatePdWtTxnLoadColumn, so a key added to one
            // list is absent from the other unless it is added there too.
            arrColumnGen.AddColumn("OTCPrWgtAR_ID", p => p.OTCPrWgtARID, (p, value) => p.OTCPrWgtARID = value);
            arrColumnGen.AddColumn("CcyPair_EngShtNm", p => p.CcyPairEngShtNm, (p, value) => p.CcyPairEngShtNm = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_CtCd", p => p.PdWtPrtflCtCd, (p, value) => p.PdWtPrtflCtCd = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_Ind", p => p.PdWtPrtflInd, (p, value) => p.PdWtPrtflInd = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_ID", p => p.PdWtPrtflID, (p, value) => p.PdWtPrtflID = value);
            arrColumnGen.AddColumn("PdWt_Prtfl_Sub_ID", p => p.PdWtPrtflSubID, (p, value) => p.PdWtPrtflSubID = value);
            arrColumnGen.AddColumn("PdWt_Bsn_TpCd", p => p.PdWtBsnTpCd, (p, value) => p.PdWtBsnTpCd = value);
            arrColumnGen.AddColumn("FnMkTn_Drc_Cd", p => p.FnMkTnDrcCd, (p, value) => p.FnMkTnDrcCd = value);
            arrColumnGen.AddColumn("TXN_DT", p => p.TXNDT, (p, value) => p.TXNDT = value);
            arrColumnGen.AddColumn("PrdWgtExp_Dt", p => p.PrdWgtExpDt, (p, value) => p.PrdWgtExpDt = value);
            arrColumnGen.AddColumn("FrClt_FxTn_Ccy_1_Amt", p => p.FrCltFxTnCcy1Amt, (p, value) => p.FrCltFxTnCcy1Amt = value);
            arrColumnGen.AddColumn("FrClt_FxTn_Ccy_2_Amt", p => p.FrCltFxTnCcy2Amt, (p, value) => p.FrCltFxTnCcy2Amt = value);
            // From here on the two lists match: spot price, execution price, fee points and fee
            // amount appear in the same order in both.
            arrColumnGen.AddColumn("Spot_Prc", p => p.SpotPrc, (p, value) => p.SpotPrc = value);
            arrColumnGen.AddColumn("Exec_Prc", p => p.ExecPrc, (p, value) => p.ExecPrc = value);
            arrColumnGen.AddColumn("Cst_PdWt_Fee_Pnt", p => p.CstPdWtFeePnt, (p, value) => p.CstPdWtFeePnt = value);
            arrColumnGen.AddColumn("PdWt_Fee_Amt", p => p.PdWtFeeAmt, (p, value) => p.PdWtFeeAmt = value);
            return arrColumnGen.Columns;
        }
    }
}
