using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0052IQ01
{
    /*
     * 抬头信息（GRP）
     */
    public class TtlInfGRP
    {
        //风险测评抬头ID（标识对应问题，用于区分）
        public string RskEvalTtlID { get; set; }
        //风险测评抬头标题
        public string RskEvalTtlTtl { get; set; }
        //所选单个权重值
        public string SelIdxWgtVal { get; set; }
        //风险偏好选择类型代码
        public string RskEvalSelTpCd { get; set; }
        //投资风险偏好问题描述信息
        public string RskEvalPrblmDsc { get; set; }
        //投资风险问题序号
        public string RskEvalTtlSeqNo { get; set; }
        /*
         * OPT_INF
          选项信息
         */
        public List<OptInfGRP> OptInfGRP { get; set; }

    }
}
