using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R412
{
    /// <summary>
    /// P8_P9-貸款还款计划表信息生成查询|存款利息计划表信息生成确定 
    /// </summary>
    public class RequestA0551R412: RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 金融机构交易码
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 金融机构交易代码
        /// </summary>
        public string FrCltFnMkTnARID { get; set; }
    }
}
