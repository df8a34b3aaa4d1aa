using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R408
{
    /// <summary>
    /// One customer-reply entry in the sell-side group. Rates, spreads and reference-rate values
    /// are kept as strings, so any arithmetic needs an explicit parse first. The nested rate list
    /// is null until set.
    /// </summary>
    public class ToCstReplyGRP
    {
        /// <summary>
        /// 표준금표준금융중개매수회의적의적용이율유형코드
        /// <summary>
        public string DrwSdIntRtTpCd { get; set; }
        /// <summary>
        /// 표준금표준금표준금융중개응답회의적의적용이율유형코드
        /// <summary>
        public string PySdIntRtTpCd { get; set; }
        /// <summary>
        /// 표준금표준금융중개매수회의적이율(%)
        /// <summary>
        public string DrwSdFixIR { get; set; }
        /// <summary>
        /// 표준금표준금표준금융중개응답회의적이율(%)
        /// <summary>
        public string PySdFixIR { get; set; }
        /// <summary>
        /// 표준금표준금융중개매수측측가산매도이율(%)
        /// <summary>
        public string DrwSdAcMns { get; set; }
        /// <summary>
        /// 표준금표준금표준금융중개응답측가산매수이율(%)
        /// <summary>
        public string PySdAcMns { get; set; }
        /// <summary>
        /// 표준금표준금표준금융중개매수측기준금리
        /// <summary>
        public string DrwSdFtIRFctrCeft { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금융중개응답측기준금리
        /// <summary>
        public string PySdFtIRFctrCeft { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금융중개매수측기준금리명
        /// <summary>
        public string DrwSdFtIRNm { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금표준금융중개응답측 기준금리명
        /// <summary>
        public string PySdFtIRNm { get; set; }
        /// <summary>
        /// 표준금표준금표준금표준금표준금표준금표준금융중개투자/프로그램투자거래Instance
        /// <summary>
        public List<FrCltintRtEpsInsnGRP> FrCltintRtEpsInsnGRP { get; set; }
        /// <summary>
        /// No list is created here, so FrCltintRtEpsInsnGRP stays null when the message omits it.
        /// Code that adds to it must create the list first.
        /// </summary>
        public ToCstReplyGRP()
        {
            
        }
    }
}
