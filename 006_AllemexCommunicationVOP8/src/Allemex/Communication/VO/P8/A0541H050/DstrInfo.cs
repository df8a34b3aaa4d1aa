/*
 * A plain data holder of string fields that serves as the element type of the lists in
 * ResponseA0541H050 and RequestA0541H051. Only CstEntrstOrdrRcrdID has getter logic: it turns a
 * null field into an empty string. Every other property returns exactly what was last set,
 * including null. Nothing checks, parses or converts any value.
 */
using System;

namespace Allemex.Communication.VO.P8.A0541H050
{
    public class DstrInfo
    {
        /// <summary>
        /// Can hold null until the getter first runs, because the getter writes string.Empty back
        /// into this field.
        /// </summary>
        private string cstEntrstOrdrRcrdID;

        public String CstEntrstOrdrRcrdID
        {
            get
            {
                // Setting null and then reading gives "" and overwrites the field, so later reads
                // also return "" and never null.
                if (cstEntrstOrdrRcrdID == null)
                {
                    cstEntrstOrdrRcrdID = string.Empty;
                }
                return cstEntrstOrdrRcrdID;
            }
            set { cstEntrstOrdrRcrdID = value; }
        }

        private string dstrMtdCd;

        public String DstrMtdCd
        {
            // Unlike CstEntrstOrdrRcrdID, this property and all those after it have no default, so
            // a field that was never set reads as null.
            get { return dstrMtdCd; }
            set { dstrMtdCd = value; }
        }
        private string ordrTotWinBidNum;

        public String OrdrTotWinBidNum
        {
            get { return ordrTotWinBidNum; }
            set { ordrTotWinBidNum = value; }
        }
        private string alrdySpltInd;

        public String AlrdySpltInd
        {
            get { return alrdySpltInd; }
            set { alrdySpltInd = value; }
        }
        private string spltInd;

        public String SpltInd
        {
            get { return spltInd; }
            set { spltInd = value; }
        }
        private string cptlCtRt;

        public String CptlCtRt
        {
            get { return cptlCtRt; }
            set { cptlCtRt = value; }
        }
        private string fnMkTnVrtyCd;

        public String FnMkTnVrtyCd
        {
            get { return fnMkTnVrtyCd; }
            set { fnMkTnVrtyCd = value; }
        }
        private string winBidCfmStInd;

        public String WinBidCfmStInd
        {
            get { return winBidCfmStInd; }
            set { winBidCfmStInd = value; }
        }
        private string mtSlReHpnInd;

        public String MtSlReHpnInd
        {
            get { return mtSlReHpnInd; }
            set { mtSlReHpnInd = value; }
        }
        private string opntClrAcInfID;

        public String OpntClrAcInfID
        {
            get { return opntClrAcInfID; }
            set { opntClrAcInfID = value; }
        }
        private string opntTsAccInfID;

        public String OpntTsAccInfID
        {
            get { return opntTsAccInfID; }
            set { opntTsAccInfID = value; }
        }
        private string primAgrmID;

        public String PrimAgrmID
        {
            get { return primAgrmID; }
            set { primAgrmID = value; }
        }
        private string cstEntrstDstrDlRcrdID;

        public String CstEntrstDstrDlRcrdID
        {
            get { return cstEntrstDstrDlRcrdID; }
            set { cstEntrstDstrDlRcrdID = value; }
        }
        private string tsInstCd;

        public String TsInstCd
        {
            get { return tsInstCd; }
            set { tsInstCd = value; }
        }
        /// <summary>
        /// BuyFullPrc and BuyNetPrc are kept as raw strings, so any conversion to a number and any
        /// format check is left to the caller.
        /// </summary>
        private string buyFullPrc;

        public String BuyFullPrc
        {
            get { return buyFullPrc; }
            set { buyFullPrc = value; }
        }

        private string buyNetPrc;

        public String BuyNetPrc
        {
            get { return buyNetPrc; }
            set { buyNetPrc = value; }
        }
        private string dstrEpsRetMtdCd;

        public String DstrEpsRetMtdCd
        {
            get { return dstrEpsRetMtdCd; }
            set { dstrEpsRetMtdCd = value; }
        }


        /// <summary>
        /// Leaves every field null, yet the first read of CstEntrstOrdrRcrdID still returns an
        /// empty string.
        /// </summary>
        public DstrInfo()
        {
        }
    }
}
