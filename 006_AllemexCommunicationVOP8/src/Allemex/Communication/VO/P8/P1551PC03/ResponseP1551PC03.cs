using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.P1551PC03
{
    #region class CcyItem
    /// <summary>
    /// Currency settings returned per code; every field, including the bit and mode codes, arrives
    /// as a string with no conversion here.
    /// </summary>
    public class CcyItem
    {
        /// <summary>
        /// Ccycd
        /// </summary>
        public string Ccycd { get; set; } //--통화코드

        /// <summary>
        /// CcyEndCd
        /// </summary>
        public string CcyEndCd { get; set; } //--통화마감코드

        /// <summary>
        /// RsrvSnBit
        /// </summary>
        public string RsrvSnBit { get; set; } //--예약일련비트

        /// <summary>
        /// CrBtModCd
        /// </summary>
        public string CrBtModCd { get; set; } //--크로스빗모드코드

        /// <summary>
        /// AgrmRsrvSnBit
        /// </summary>
        public string AgrmRsrvSnBit { get; set; } //--약정예약일련비트

        /// <summary>
        /// AgrmDcmlCrBtModCd
        /// </summary>
        public string AgrmDcmlCrBtModCd { get; set; }
    }
    #endregion

    #region class ResponseP1551PC03
    /// <summary>
    /// CcyList is a field like the request list and may be null when the reply carries no
    /// currencies, so callers should check before iterating.
    /// </summary>
    public class ResponseP1551PC03 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// CcyList
        /// </summary>
        public List<CcyItem> CcyList;
    }
    #endregion
}
