namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// <para>타행 예금계좌 집합그룹</para>
    /// </summary>
    public class FXStlAccGrpInfo 
    {
        #region property
        /// <summary>
        /// <para>계좌성명</para>
        /// </summary>
        public string AccNm { get; set; }
        /// <summary>
        /// <para>계좌번호</para>
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// <para>통화코드</para>
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// <para>현금교환코드</para>
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// <para>예치계좌구분코드</para>
        /// </summary>
        public string DepAcCharCd { get; set; }
        /// <summary>
        /// <para>개설점번호</para>
        /// </summary>
        public string OpInChnFlNm { get; set; }
        /// <summary>
        /// <para>예금은행번호</para>
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// <para>결제계좌유형코드</para>
        /// </summary>
        public string SetlAccTpCd { get; set; }
        #endregion
    }
}
