/*
 * Carries reply data as a flat set of nullable decimals and strings, derived from
 * ResponseMsgBodyEntity, and holds no logic, so each value is exactly what the code filling it
 * assigned. Each property wraps one private backing field with no validation, conversion or link
 * to any other field. Every get and set is marked NoInlining, so the JIT makes a real call for
 * each access instead of copying the field read or write into the caller.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;


namespace Allemex.Communication.VO.P8.A0551E322
{
    /// <summary>
    /// 基础数据查询_直销外汇价格报价查询_新起点（直销账户实时报价查询）
    /// </summary>
    public  class ResponseA0551E322:ResponseMsgBodyEntity
    {
        /// <summary>
        /// Nullable decimal, so an unset value reads as null rather than 0; callers doing
        /// arithmetic must handle null, since lifted decimal? operators give null if either side is
        /// null, for example null + 5 gives null.
        /// </summary>
        private decimal? _frCltFxTCIASDSwpPtNum;
        
        public decimal? FrCltFxTCIASDSwpPtNum
        {
            // NoInlining is what separates these accessors from plain auto-properties at run time;
            // dropping the attribute lets the JIT inline the field access again.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTCIASDSwpPtNum; }
            // The setter is not inlined either and stores the value as given, with no range or
            // scale check, so a negative or high-precision decimal is kept unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTCIASDSwpPtNum = value; }
        }
        
        private decimal? _inAdvSDSwpPtNum;
        
        public decimal? InAdvSDSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _inAdvSDSwpPtNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _inAdvSDSwpPtNum = value; }
        }
        
        private decimal? _frCltFxTnCstNrEndPrc;
        
        public decimal? FrCltFxTnCstNrEndPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCstNrEndPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCstNrEndPrc = value; }
        }
        
        private decimal? _frCltFxTnCstSwpPtNum;
        
        public decimal? FrCltFxTnCstSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCstSwpPtNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCstSwpPtNum = value; }
        }
        
        private decimal? _frCltFxTnCstDstlPrc;
        
        public decimal? FrCltFxTnCstDstlPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCstDstlPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCstDstlPrc = value; }
        }
        
        /// <summary>
        /// No total, difference or other value is computed in this class from the decimal fields
        /// around it, so any consistency between them rests entirely on whoever fills the object.
        /// </summary>
        private decimal? _costNrEndPrc;
        
        public decimal? CostNrEndPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _costNrEndPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _costNrEndPrc = value; }
        }
        
        private decimal? _costSwpPtNum;
        
        public decimal? CostSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _costSwpPtNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _costSwpPtNum = value; }
        }
        
        private decimal? _costDstlPrc;
        
        public decimal? CostDstlPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _costDstlPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _costDstlPrc = value; }
        }
        
        /// <summary>
        /// A set value of 0 and null are distinct states here; null is also the default until
        /// something is assigned.
        /// </summary>
        private decimal? _costFltPntDif;
        
        public decimal? CostFltPntDif
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _costFltPntDif; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _costFltPntDif = value; }
        }
        
        private decimal? _lstPrFltPntDif;
        
        public decimal? LstPrFltPntDif
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _lstPrFltPntDif; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _lstPrFltPntDif = value; }
        }
        
        private decimal? _frCltFxTnCstIAdvSDPrc;
        
        public decimal? FrCltFxTnCstIAdvSDPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCstIAdvSDPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCstIAdvSDPrc = value; }
        }
        
        private decimal? _frCltFxTnInASDCostPrc;
        
        public decimal? FrCltFxTnInASDCostPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnInASDCostPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnInASDCostPrc = value; }
        }
        
        ///<summary>
        ///提醒直销客户在指定的报价有效时间点到下一页面下单确认，否则报价将失效
        ///</summary>
        private string _ofrVldTm;
        
        ///<summary>
        ///提醒直销客户在指定的报价有效时间点到下一页面下单确认，否则报价将失效
        ///</summary>
        public string OfrVldTm
        {
            // Kept as a string, so no time format is enforced or parsed; any check against the
            // current time must parse the text first, and malformed text fails there, not here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _ofrVldTm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _ofrVldTm = value; }
        }
        
        ///<summary>
        ///报价（询价）时间
        ///</summary>
        private string _ofrTm;
        
        ///<summary>
        ///报价（询价）时间
        ///</summary>
        public string OfrTm
        {
            // Also raw text; ordering two such values by string comparison is only correct if both
            // use the same fixed-width format, which this class does not check.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _ofrTm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _ofrTm = value; }
        }
        
        /// <summary>
        /// String with no default, so it stays null until assigned.
        /// </summary>
        private string _hqAhnTrID;
        
        public string HqAhnTrID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _hqAhnTrID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _hqAhnTrID = value; }
        }
        
        ///<summary>
        ///成交价格盈亏币种
        ///</summary>
        private string _cstPftAndLossCcyCd;
        
        ///<summary>
        ///成交价格盈亏币种
        ///</summary>
        public string CstPftAndLossCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _cstPftAndLossCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _cstPftAndLossCcyCd = value; }
        }
        
        ///<summary>
        ///成交价格盈亏金额
        ///</summary>
        private decimal? _frCltFxTnDPAndLossAmt;
        
        ///<summary>
        ///成交价格盈亏金额
        ///</summary>
        public decimal? FrCltFxTnDPAndLossAmt
        {
            // The currency for this amount is held separately in CstPftAndLossCcyCd; the two
            // fields are independent, so setting one leaves the other unchanged and either can be
            // null while the other is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnDPAndLossAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnDPAndLossAmt = value; }
        }
        
        /// <summary>
        /// Stored as free text; no set of allowed codes is checked here.
        /// </summary>
        private string _fnMktOfrTpCd;
        
        public string FnMktOfrTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _fnMktOfrTpCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _fnMktOfrTpCd = value; }
        }
        
        /// <summary>
        /// Null until set, and assigning it updates no other property.
        /// </summary>
        private decimal? _srcTxCstPrc;
        
        public decimal? SrcTxCstPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _srcTxCstPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _srcTxCstPrc = value; }
        }
        
        private decimal? _nrEndCostFltPntDif;
        
        public decimal? NrEndCostFltPntDif
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _nrEndCostFltPntDif; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _nrEndCostFltPntDif = value; }
        }
        
        ///<summary>
        ///tns_fx_tradeamount_cost.ccy1_stl_amt
        ///</summary>
        private string _frCltFxTnCcy1DstlAmt;
        
        ///<summary>
        ///tns_fx_tradeamount_cost.ccy1_stl_amt
        ///</summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            // Unlike the decimal? fields above, this is a string, so it holds whatever text is
            // assigned; reading it as a number needs parsing, and text that is not a number fails
            // at that point.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCcy1DstlAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCcy1DstlAmt = value; }
        }
        
        ///<summary>
        ///tns_fx_tradeamount_cost.ccy2_stl_amt
        ///</summary>
        private string _frCltFxTnCcy2DstlAmt;
        
        ///<summary>
        ///tns_fx_tradeamount_cost.ccy2_stl_amt
        ///</summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            // Same string typing as the field above; the two are not cross-checked, so one may be
            // null while the other is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _frCltFxTnCcy2DstlAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ _frCltFxTnCcy2DstlAmt = value; }
        }
        
    }
}
