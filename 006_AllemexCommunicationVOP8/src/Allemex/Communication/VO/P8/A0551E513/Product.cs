using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551E513
{

    /// <summary>
    /// Response message holding paging details and the returned account transactions. All paging
    /// values are strings, so callers must parse them before any arithmetic; TransactionListGroup
    /// may be null when no list is set.
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 查询方式
        /// </summary>
        public string FrCltFxTnPDTpCd { get; set; }


        /// <summary>
        /// 每页记录数
        /// </summary>
        public string RECINPAGE { get; set; }

        /// <summary>
        /// 跳转页数
        /// </summary>
        public string PAGEJUMP { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public string TOTALPAGE { get; set; }
        
        /// <summary>
        /// 总笔数
        /// </summary>
        public string TOTALREC { get; set; }

        /// <summary>
        /// 交易返回账号管理信息
        /// </summary>
        public List<Transaction> TransactionListGroup { get; set; }
    }
}
