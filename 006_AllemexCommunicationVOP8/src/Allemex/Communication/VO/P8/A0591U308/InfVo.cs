/*
 * Holds one record returned in ResponseA0591U308.InfGrp, as string properties plus the
 * BigPicAddrGrp and TagGrp lists. It matches the A0591U301 InfVo field for field, except that it
 * has no NtcAncmStckInd. It takes BigPicAddrVo from that namespace through the using directive.
 * Each property only wraps its private field.
 */
using System.Collections.Generic;

using Allemex.Communication.VO.P8.A0591U301;

namespace Allemex.Communication.VO.P8.A0591U308
{
    public class InfVo
    {
        /// <summary>
        /// Scalar values such as InfDt, RcrdCrtTm and RsrvtnCnt are kept as raw strings with no
        /// conversion or checks, and remain null until set.
        /// </summary>
        private string infID;
        private string infTtlNm;
        private string infDt;
        private string rcrdCrtTm;
        private string infPvdrNm;
        private string spSbjKeyWrd;
        private string num1;
        private string ntwAdrCntnt;
        private string parmLclWebst;
        /// <summary>
        /// Both lists default to null. The setters keep whatever list reference is passed, so later
        /// changes to that list are seen through the property.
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
