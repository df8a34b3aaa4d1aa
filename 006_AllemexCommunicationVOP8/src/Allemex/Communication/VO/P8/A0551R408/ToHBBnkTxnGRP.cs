using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R408
{
    /// <summary>
    /// One interbank entry in the buy-side group. It has the same rate fields as the customer-reply
    /// entry plus its own instrument ID. Nothing here ties that ID to the top-level FnMktInsnID, so
    /// a mismatch is not detected.
    /// </summary>
    public class ToHBBnkTxnGRP
    {
        /// <summary>
        /// 금융투자업체투자상품ID
        /// <summary>
        public string FnMktInsnID { get; set; }
        /// <summary>
        /// 표준금매수회의적중개의적의적용이율유형코드
        /// <summary>
        public string DrwSdIntRtTpCd { get; set; }
        /// <summary>
        /// 표준금매수회의적중개로부터응담의적의적용이율유형코드
        /// <summary>
        public string PySdIntRtTpCd { get; set; }
        /// <summary>
        /// 표준금매수회의적중개의적호가이율(%)
        /// <summary>
        public string DrwSdFixIR { get; set; }
        /// <summary>
        /// 표준금매수회의적로로부터 응답의적관리이율(%)
        /// <summary>
        public string PySdFixIR { get; set; }
        /// <summary>
        /// 표준금매수회의적중개의적의측가산매도이율(%)
        /// <summary>
        public string DrwSdAcMns { get; set; }
        /// <summary>
        /// 표준금매수회의적로로부터응답의적의측가산매수이율(%)
        /// <summary>
        public string PySdAcMns { get; set; }
        /// <summary>
        /// 표준금매수회의적중개의적의기준금리
        /// <summary>
        public string DrwSdFtIRFctrCeft { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금매수회의적로로부터응담의적의기준금리
        /// <summary>
        public string PySdFtIRFctrCeft { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금표준금표준금매수회의적중개의적기준금리명
        /// <summary>
        public string DrwSdFtIRNm { get; set; }
        /// <summary>
        /// 표준금재무매수회의적중개로부터응담의기준금리명
        /// <summary>
        public string PySdFtIRNm { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금 표준금표준금재무투자/프로그램투자거래Instance
        /// <summary>
        public List<FrCltintRtEpsInsnGRP> FrCltintRtEpsInsnGRP { get; set; }
        
        /// <summary>
        /// FrCltintRtEpsInsnGRP is left null by this constructor. An empty list and a missing list
        /// are therefore different states, and readers should treat null as no entries.
        /// </summary>
        public ToHBBnkTxnGRP()
        {
            
        }
    }
}
