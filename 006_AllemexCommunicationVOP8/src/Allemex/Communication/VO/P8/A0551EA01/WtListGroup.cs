/*
 * Describes one row of the A0551EA01 response list as seven string fields, each behind a get/set
 * property that stores and returns the value as given. It does not derive from the message body
 * base classes and is used here as the element type of ResponseA0551EA01's list.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA01
{
    /// <summary>
    /// 위탁_리스트_Group
    /// </summary>
    public class WtListGroup
    {	
        // 고객ID
        private string cstID;
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            // CstID, OrgInstRgonCd and AprvStCd share their names with RequestA0551EA01's
            // properties. IPNm, FnMktCstCLCd, ExpDt and HdlInsID exist only on the row.
            get { return this.cstID; }
            set { this.cstID = value; }
        }
        // 고객IP명
        private string ipNm;
        /// <summary>
        /// 고객IP명
        /// </summary>
        public string IPNm
        {
            get { return this.ipNm; }
            set { this.ipNm = value; }
        }
        // 통합은행지역코드
        private string orgInstRgonCd;
        /// <summary>
        /// 통합은행지역코드
        /// </summary>
        public string OrgInstRgonCd
        {
            get { return this.orgInstRgonCd; }
            set { this.orgInstRgonCd = value; }
        }
        // 외국환영업시장고객구분코드
        private string fnMktCstCLCd;
        /// <summary>
        /// 외국환영업시장고객구분코드
        /// </summary>
        public string FnMktCstCLCd
        {
            get { return this.fnMktCstCLCd; }
            set { this.fnMktCstCLCd = value; }
        }
        // 만기일자
        private string expDt;
        /// <summary>
        /// 만기일자
        /// </summary>
        public string ExpDt
        {
            // ExpDt is kept as a plain string with no date parsing or format check, so a malformed
            // or empty value passes through untouched to whoever reads the row.
            get { return this.expDt; }
            set { this.expDt = value; }
        }
        // 승인상태코드
        private string aprvStCd;
        /// <summary>
        /// 승인상태코드
        /// </summary>
        public string AprvStCd
        {
            get { return this.aprvStCd; }
            set { this.aprvStCd = value; }
        }
        // 취급점ID
        private string hdlInsID;
        /// <summary>
        /// 취급점ID
        /// </summary>
        public string HdlInsID
        {
            get { return this.hdlInsID; }
            set { this.hdlInsID = value; }
        }
    }
}
