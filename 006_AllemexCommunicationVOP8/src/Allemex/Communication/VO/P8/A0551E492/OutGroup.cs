using System;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E492
{   /// <summary>
    /// 出力情報
    /// </summary>
    [DataContract]
    public class OutGroup
    {
        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String SpotMdlCnvrCcyCd { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String FnMkCnCcy1Amt { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String CshExStCd { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String FwdMdlCnvrCcyCd { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String CnrtExRt { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String UsedInd { get; set; }

        /// <summary>
        /// フィールド名
        /// </summary>
        [DataMember]
        public String FnMkCnCcy2Amt { get; set; }
    }
}
