/*
 * Response message body with three strings and a list of ToCstPntDifDtl rows, together with that
 * row class itself. The response exposes the list reference directly, so a reader iterates
 * ToCstPntDifDtlVo and reads TxnTrmCd, BuyPntDif and SellPntDif from each row. ToCstPntDifDtl does
 * not derive from ResponseMsgBodyEntity; it is a plain holder of three strings.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551R427
{
    /// <summary>
    /// 온라인예약대상고객포인트률상이내역조회응답
    /// </summary>
    public class ResponseA0551R427 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 고객명
        /// </summary>
        private string custNm;
        /// <summary>
        /// 외국환거래유형코드
        /// </summary>
        private string fnMkTnTpCd;
        /// <summary>
        /// 대고객포인트차이상세리스트
        /// </summary>
        private List<ToCstPntDifDtl> toCstPntDifDtlVo;

        public string CstID
        {
            get
            {
                return custID;
            }

            set
            {
                custID = value;
            }
        }

        public string CstNm
        {
            get
            {
                return custNm;
            }

            set
            {
                custNm = value;
            }
        }

        public string FnMkTnTpCd
        {
            get
            {
                return fnMkTnTpCd;
            }

            set
            {
                fnMkTnTpCd = value;
            }
        }

        /// <summary>
        /// Holds the list instance it was given, not a copy. It is null, not empty, until assigned,
        /// so callers should check before iterating.
        /// </summary>
        public List<ToCstPntDifDtl> ToCstPntDifDtlVo
        {
            get
            {
                return toCstPntDifDtlVo;
            }

            set
            {
                toCstPntDifDtlVo = value;
            }
        }
    }

    /// <summary>
    /// One row of the list. The point differences are kept as text, so any arithmetic on them needs
    /// parsing by the caller.
    /// </summary>
    public class ToCstPntDifDtl
    {
        /// <summary>
        /// 외환거래기준코드
        /// </summary>
    	private string txnTrmCd;
        /// <summary>
        /// 매입포인트차이
        /// </summary>
    	private string buyPntDif;
        /// <summary>
        /// 매도포인트차이
        /// </summary>
    	private string sellPntDif;
    	
    	public string TxnTrmCd
    	{
    		get 
    		{
    			return txnTrmCd;
    		}
    		set 
    		{
    			txnTrmCd = value;
    		}
    	}
        public string BuyPntDif
    	{
    		get 
    		{
    			return buyPntDif;
    		}
    		set 
    		{
    			buyPntDif = value;
    		}
    	}
        public string SellPntDif
    	{
    		get 
    		{
    			return sellPntDif;
    		}
    		set 
    		{
    			sellPntDif = value;
    		}
    	}
    }
}
