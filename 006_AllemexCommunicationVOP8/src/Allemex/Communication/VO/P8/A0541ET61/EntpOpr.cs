namespace Allemex.Communication.VO.P8.A0541ET61
{
    /// <summary>
    /// Operator with contact details and approval unit; the casing of its names differs from the
    /// matching classes of the other messages.
    /// </summary>
    public class EntpOpr
    {
        /// <summary>
        /// 통행자원
        /// </summary>
        public string EntpOprID { get; set; }

        /// <summary>
        /// 통행권명
        /// </summary>
        public string EntpOprNm { get; set; }

        /// <summary>
        /// 담당자명
        /// </summary>
        public string EMPEIDLANDNM { get; set; }

        /// <summary>
        /// 전화번호
        /// </summary>
        public string MoveTelNo { get; set; }

        public string AprsUnitID { get; set; }

        public string ArgNval { get; set; }
    }
}
