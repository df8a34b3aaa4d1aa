namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// <para>CD 정보 그룹</para>
    /// </summary>
    public class IbncdGrp 
    {
        #region property
        /// <summary>
        /// <para>채널전자서명배열ID</para>
        /// </summary>
        public string PdSignArId { get; set; }
        /// <summary>
        /// <para>채널전자서명계층ID</para>
        /// </summary>
        public string PdHierId { get; set; }
        /// <summary>
        /// <para>토큰채널서명구분코드</para>
        /// </summary>
        public string SmbsnInd { get; set; }
        /// <summary>
        /// <para>채널전자서명PD′ (채널전자서명 Up 배열요소관리자ID)</para>
        /// </summary>
        public string PdId { get; set; }
        /// <summary>
        /// <para>채널전자서명대표값</para>
        /// </summary>
        public string CntprId { get; set; }
        /// <summary>
        /// <para>금융결제원참가자명</para>
        /// </summary>
        public string FnmktnOpntNm { get; set; }
        /// <summary>
        /// <para>기관 지역 코드</para>
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// <para>핸들사회원ID</para>
        /// </summary>
        public string HdlInsId { get; set; }
        /// <summary>
        /// <para>RSP신청서담당자ID</para>
        /// </summary>
        public string RspbpsnEmpid { get; set; }
        /// <summary>
        /// <para>RSP신청서담당자성명</para>
        /// </summary>
        public string RspbpsnEmpeNm { get; set; }
        #endregion
    }
}
