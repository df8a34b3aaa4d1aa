using Allemex.Communication.Msg;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551C521
{
    /// <summary>
    /// 现手交易接口类
    /// </summary>
    public class RequestA0551C521 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            // Json.NET writes each property under its own name here, since no attribute renames
            // any of them. Renaming or re-casing a property therefore changes the field name in
            // the message body.
            get;
            set;
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm
        {
            get;
            set;
        }

        /// <summary>
        /// 资产交易方式代码
        /// </summary>
        public string ASPDTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 大宗商品交易性质方式码
        /// </summary>
        public string BulkCmdtyBsnSPrcMtdCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string TxnVrtyECD
        {
            get;
            set;
        }

        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string TxnVrtyNm
        {
            get;
            set;
        }

        /// <summary>
        /// 标的物品种代码
        /// </summary>
        public string CmdtyARVrtyID
        {
            get;
            set;
        }

        /// <summary>
        /// 标的物品种名称
        /// </summary>
        public string VrtyNm
        {
            get;
            set;
        }

        /// <summary>
        /// 标的物品代码
        /// </summary>
        public string CmdtyARID
        {
            get;
            set;
        }

        /// <summary>
        /// 标的物名称
        /// </summary>
        public string ArNm
        {
            get;
            set;
        }

        /// <summary>
        /// 期货交易所代码
        /// </summary>
        public string FtrsExOCd
        {
            get;
            set;
        }

        /// <summary>
        /// 货币代码
        /// </summary>
        public string CcyCd
        {
            get;
            set;
        }

        /// <summary>
        /// 实付货物交收金额币种代码
        /// </summary>
        public string ActSetAmtCcyCd
        {
            get;
            set;
        }

        /// <summary>
        /// 重量单位代码
        /// </summary>
        public string WghtUnCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易手数量
        /// </summary>
        public string BulkCmdtyEtrsTxNum
        {
            // The lot count is carried as text, like every value in this class. Nothing here
            // checks that it is numeric, positive or within range, so any string is accepted and
            // sent.
            get;
            set;
        }

        /// <summary>
        /// 每手交易单位数量
        /// </summary>
        public string PerHndNum
        {
            // The number of units per lot is also text. Any total quantity, such as 5 lots of 10
            // units giving 50 units, has to be computed elsewhere after parsing both strings.
            get;
            set;
        }

        /// <summary>
        /// 交易发生日期
        /// </summary>
        public string PrcDt
        {
            // Dates are plain strings with no format check here. The sender and the trading system
            // must agree on the layout.
            get;
            set;
        }

        /// <summary>
        /// 资金账户操作代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易付款方式代码
        /// </summary>
        public string TxnPpsCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易申请类别代码
        /// </summary>
        public string PdOrdTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易到期日期
        /// </summary>
        public string InsnExDat
        {
            get;
            set;
        }

        /// <summary>
        /// 成交条件类型代码
        /// </summary>
        public string FormPrcCndTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 比较方式代码
        /// </summary>
        public string CmprTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 反向平仓方式代码
        /// </summary>
        public string RvsClPstModTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 反向平仓交易类型代码
        /// </summary>
        public string RvsClPstTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 可反向平仓申请使用数量
        /// </summary>
        public string CanRvsClPstTxnNum
        {
            // This quantity is text, like the lot count. Nothing here compares it against the
            // number of lots requested.
            get;
            set;
        }

        /// <summary>
        /// 非自行成交标志
        /// </summary>
        public string nfrcClsposInd
        {
            // The lowercase name is part of the wire format, so it must stay as written even
            // though it differs from the casing of the other properties.
            get;
            set;
        }

        /// <summary>
        /// 交易员代码
        /// </summary>
        public string TrdrID
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员组ID
        /// </summary>
        public string TrdrGrpID
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员确认标志
        /// </summary>
        public string WthrStd3MARInd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExOCd
        {
            get;
            set;
        }

        /// <summary>
        /// 现货交易标的物确认渠道代码
        /// </summary>
        public string SDMtdCd
        {
            get;
            set;
        }

        /// <summary>
        /// 资金账户操作模式类型代码
        /// </summary>
        public string FnMkTnModeCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易录入日期
        /// </summary>
        public string EntrstDt
        {
            get;
            set;
        }

        /// <summary>
        /// 交易录入时间
        /// </summary>
        public string EntrstTm
        {
            // The entry time is stored separately from the entry date on the line above. Both must
            // be set together to describe a single moment.
            get;
            set;
        }

        /// <summary>
        /// 现货市场详表查询结果代码
        /// </summary>
        public string MdrLqtRsCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TxnNum
        {
            get;
            set;
        }

        /// <summary>
        /// 市场详表查询
        /// </summary>
        public List<MdrLqtGRP> MdrLqtGRP
        {
            // The property shares its name with its element type, which C# allows. Inside this
            // class, a bare MdrLqtGRP can refer to either the property or the type. The list
            // starts as null, so callers must assign it before adding entries. Whether a null list
            // is sent as null or left out depends on the serializer settings used by the sender.
            get;
            set;
        }

        /// <summary>
        /// 价格单位代码
        /// </summary>
        public string PrcUnCd
        {
            get;
            set;
        }

        /// <summary>
        /// 大宗商品交易现货成交价格
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc
        {
            // The price is kept as a string, so it keeps whatever decimal places and format the
            // caller supplies. No rounding or culture conversion happens in this class.
            get;
            set;
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Rmrk
        {
            get;
            set;
        }

        /// <summary>
        /// 多空每日开闭仓标志
        /// </summary>
        public string BIOInd
        {
            get;
            set;
        }

        /// <summary>
        /// 场外交易类型代码
        /// </summary>
        public string FlrOTCIndCd
        {
            get;
            set;
        }

        /// <summary>
        /// 场内交易标志
        /// </summary>
        public string FlrInsnInd
        {
            get;
            set;
        }

        /// <summary>
        /// 报单有效期
        /// </summary>
        public string PdOrdVldDtTm
        {
            get;
            set;
        }

        /// <summary>
        /// 时区代码
        /// </summary>
        public string TmzonCd
        {
            get;
            set;
        }

        /// <summary>
        /// 期货交易所交易编码
        /// </summary>
        public string FutrsExgARID
        {
            get;
            set;
        }

        /// <summary>
        /// 交易延期交易点数
        /// </summary>
        public string EntrstSwpPtNum
        {
            get;
            set;
        }

        /// <summary>
        /// 上一交易日收盘价格
        /// </summary>
        public string BfrDayClsQtPrc
        {
            get;
            set;
        }
    }
}
