/*
 * Carries one option entry as five string properties; TtlInfGRP keeps a list of these, one per
 * option under a title.
 */
namespace Allemex.Communication.VO.P8.A0052IQ01
{
    /// <summary>
    /// CpctyIdxWghtVal is a string, so callers must parse it before any arithmetic.
    /// </summary>
    public class OptInfGRP
    {
        //投资风险评估选项ID
        public string RskEvalOptID { get; set; }
        //投资风险评估选项标题
        public string RskEvalOptTtl { get; set; }
        //投资风险评估选项内容
        public string RskEvalOptCntnt { get; set; }
        //能力指标加权值
        public string CpctyIdxWghtVal { get; set; }
        //客户确认状态代码
        public string CfmStCd { get; set; }
    }
}
