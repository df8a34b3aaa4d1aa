/*
 * Holds one A0591U301 record as plain string properties plus two nested lists, BigPicAddrGrp of
 * BigPicAddrVo and TagGrp of TagVo. Every property is a bare get/set over a private field, with no
 * validation, defaults or conversion, so callers fill and read it directly. The A0591U308 InfVo
 * reuses BigPicAddrVo from this namespace.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0591U301
{
    public class InfVo
    {
        /// <summary>
        /// All scalar fields are strings, including InfDt, RcrdCrtTm, RsrvtnCnt and FstUpLmVal.
        /// Code that reads them must do any parsing into dates or numbers, and each one stays null
        /// until it is assigned.
        /// </summary>
        private string infID;
        private string infTtlNm;
        private string infDt;
        private string ntcAncmStckInd;
        private string rcrdCrtTm;
        private string infPvdrNm;
        private string spSbjKeyWrd;
        private string num1;
        private string ntwAdrCntnt;
        private string parmLclWebst;
        /// <summary>
        /// Both list fields start as null, not empty, so readers must check for null before
        /// iterating. The setter stores the caller's list reference as given.
        /// </summary>
        private List<BigPicAddrVo> bigPicAddrGrp;
        private string parmSndFileAdr;
        private string acptFlNm;
        private string fstUpLmVal;
        private string rsrvtnCnt;
        private string vldIdr;
        private string verfInd01;
        private List<TagVo> tagGrp;
        public string InfID
        {
            get { return infID; }
            set { infID = value; }
        }
        public string InfTtlNm
        {
            get { return infTtlNm; }
            set { infTtlNm = value; }
        }
        public string InfDt
        {
            get { return infDt; }
            set { infDt = value; }
        }
        /// <summary>
        /// NtcAncmStckInd exists only on this InfVo; the A0591U308 variant has the same fields
        /// except this one.
        /// </summary>
        public string NtcAncmStckInd
        {
            get { return ntcAncmStckInd; }
            set { ntcAncmStckInd = value; }
        }
        public string RcrdCrtTm
        {
            get { return rcrdCrtTm; }
            set { rcrdCrtTm = value; }
        }
        public string InfPvdrNm
        {
            get { return infPvdrNm; }
            set { infPvdrNm = value; }
        }
        public string SpSbjKeyWrd
        {
            get { return spSbjKeyWrd; }
            set { spSbjKeyWrd = value; }
        }
        public string Num1
        {
            get { return num1; }
            set { num1 = value; }
        }
        public string NtwAdrCntnt
        {
            get { return ntwAdrCntnt; }
            set { ntwAdrCntnt = value; }
        }
        public string ParmLclWebst
        {
            get { return parmLclWebst; }
            set { parmLclWebst = value; }
        }
        public List<BigPicAddrVo> BigPicAddrGrp
        {
            get { return bigPicAddrGrp; }
            set { bigPicAddrGrp = value; }
        }
        public string ParmSndFileAdr
        {
            get { return parmSndFileAdr; }
            set { parmSndFileAdr = value; }
        }
        public string AcptFlNm
        {
            get { return acptFlNm; }
            set { acptFlNm = value; }
        }
        public string FstUpLmVal
        {
            get { return fstUpLmVal; }
            set { fstUpLmVal = value; }
        }
        public string RsrvtnCnt
        {
            get { return rsrvtnCnt; }
            set { rsrvtnCnt = value; }
        }
        public string VldIdr
        {
            get { return vldIdr; }
            set { vldIdr = value; }
        }
        public string VerfInd01
        {
            get { return verfInd01; }
            set { verfInd01 = value; }
        }
        public List<TagVo> TagGrp
        {
            get { return tagGrp; }
            set { tagGrp = value; }
        }
    }
}
