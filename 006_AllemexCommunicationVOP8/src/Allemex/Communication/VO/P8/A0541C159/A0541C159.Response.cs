using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541C159
{
    /// <summary>
    /// 响应报文
    /// </summary>
    public class ResponseA0541C159:
        ResponseMsgBodyEntity
    {
        /// <summary>
        /// 质押披露信息
        /// </summary>
        public List<BondCdGroup> BondCdGroup { get; set; }
    }

    /// <summary>
    /// 质押披露信息
    /// </summary>
    public class BondCdGroup
    {
        /// <summary>
        /// 金融机构中文全称
        /// </summary>
        public string FnMkImtECD { get; set; }

        /// <summary>
        /// 金融机构中文简称
        /// </summary>
        public string FnMkImtShrtNm { get; set; }

        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd { get; set; }

        /// <summary>
        /// 证券市场代码
        /// </summary>
        public string MktCd { get; set; }

        /// <summary>
        /// 投资标的类型代码
        /// </summary>
        public string BondTpCd { get; set; }
    }
}
